/*
 * Async data-access contract for one entity type that has a parameterless constructor, built on
 * the SQLite async API. It reads all rows, by id, by predicate or with an optional ordering, and
 * exposes an AsyncTableQuery for composed queries. Writes, bulk writes, archiving and table
 * clearing each return an int.
 */
using NordeZa.Models.Culture;
using SQLite;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Xamarin.Essentials;
using static SQLite.SQLite3;

namespace NordeZa.Repository
{
    public interface IRepository<T> where T : class, new()
    {
        Task<List<T>> Get();
        /// <summary>
        /// Reads culture resources for a two-letter ISO language code, regardless of T.
        /// </summary>
        Task<List<AppResources>> GetAppResources(string twoLetterISO);
        Task<T> Get(string id);
        /// <summary>
        /// Both arguments default to null, but a caller that omits orderBy must still name TValue
        /// explicitly, since C# cannot infer it without that argument.
        /// </summary>
        Task<List<T>> Get<TValue>(Expression<Func<T, bool>> predicate = null, Expression<Func<T, TValue>> orderBy = null);
        Task<T> Get(Expression<Func<T, bool>> predicate);
        AsyncTableQuery<T> AsQueryable();
        Task<int> Insert(T entity);
        Task<int> InsertAll(IEnumerable<T> entityList);
        Task<int> Update(T entity);
        Task<int> UpdateAll(IEnumerable<T> entityList);
        Task<int> Archivar(T entity);
        Task<int> ClearTable();
    }
}
