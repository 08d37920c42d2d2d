/*
 * Provides generic read and write access to one SQLite table per entity type over a shared async
 * connection. Rows that derive from Entity are marked unarchived on insert. They are archived by
 * an update that sets a flag and a timestamp, not by deleting them. Bulk insert, bulk update and
 * table clearing return -1 instead of a row count when they skip or fail.
 */
using NordeZa.Models.Base;
using NordeZa.Models.Culture;
using NordeZa.Utils;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace NordeZa.Repository
{
    public class Repository<T> : IRepository<T> where T : class, new()
    {
        private SQLiteAsyncConnection db;

        public Repository(SQLiteAsyncConnection db)
        {
            this.db = db;
        }

        public AsyncTableQuery<T> AsQueryable()
        {
            return db.Table<T>();
        }

        public async Task<List<T>> Get()
        {
            return await db.Table<T>().ToListAsync();
        }

        public async Task<List<AppResources>> GetAppResources(string twoLetterISO)
        {
            // Keeps only letters so the code can be appended to the table name; for example
            // "es-ES" becomes "esES" and queries AppResourcesesES, while null gives the bare
            // AppResources table.
            var isoCode = new string((twoLetterISO ?? string.Empty).Where(char.IsLetter).ToArray());
            return await db.QueryAsync<AppResources>(" SELECT * FROM AppResources" + isoCode);
        }

        public async Task<List<T>> Get<TValue>(Expression<Func<T, bool>> predicate = null, Expression<Func<T, TValue>> orderBy = null)
        {
            // Filter and order are both optional; with no orderBy the rows come back in whatever
            // order SQLite returns them.
            var query = db.Table<T>();

            if (predicate != null)
            {
                query = query.Where(predicate);
            }

            if (orderBy != null)
            {
                query = query.OrderBy(orderBy);
            }

            return await query.ToListAsync();
        }

        public async Task<T> Get(string id)
        {
            // Looks the row up by primary key and yields null when no row matches.
            return await db.FindAsync<T>(id);
        }

        public async Task<T> Get(Expression<Func<T, bool>> predicate)
        {
            return await db.FindAsync<T>(predicate);
        }

        public async Task<int> Insert(T entity)
        {
            // Any Entity, subclasses too, is inserted as not archived.
            if (entity is Entity)
            {
                var entityGeneric = entity as Entity;
                entityGeneric.Archivado = false;
                // Stamped with the current UTC time formatted by the default culture, whose format
                // can differ from the fixed one Archivar writes.
                entityGeneric.FechaArchivado = DateTime.UtcNow.ToString();
                return await db.InsertAsync(entityGeneric);
            }

            return await db.InsertAsync(entity);
        }

        public async Task<int> InsertAll(IEnumerable<T> entityList)
        {
            // Stays -1 for null or empty input and when the insert throws, since the exception is
            // reported and not rethrown.
            int iResult = -1;

            try
            {
                if (entityList != null && entityList.Any())
                {
                    iResult = await db.InsertAllAsync(entityList);
                }
            }
            catch (Exception ex)
            {
                ex.ErrMsgNotify("Repository.InsertAll");
            }

            return iResult;
        }

        public async Task<int> Update(T entity)
        {
            return await db.UpdateAsync(entity);
        }

        public async Task<int> UpdateAll(IEnumerable<T> entityList)
        {
            // -1 marks null or empty input; exceptions from the update are not caught here, unlike
            // in InsertAll.
            int result = -1;

            if (entityList != null && entityList.Any())
                result = await db.UpdateAllAsync(entityList);

            return result;
        }

        public async Task<int> Archivar(T entity)
        {
            // The entity must derive from Entity, since the cast otherwise yields null before the
            // flag is set.
            var entityGeneric = entity as Entity;

            entityGeneric.Archivado = true;
            // Written in a fixed day-first UTC format that does not depend on the device culture.
            entityGeneric.FechaArchivado = DateTime.Now.ToUniversalTime().ToString("dd/MM/yyyy HH:mm:ss");

            return await db.UpdateAsync(entityGeneric);
        }

        public async Task<int> ClearTable()
        {
            try 
            {
                return await db.DeleteAllAsync<T>();
            }
            catch (Exception ex)
            {
                // Any failure is reported, and returned as -1, which callers must tell apart from a
                // count of zero.
                ex.ErrMsgNotify("Repository.ClearTable");
                return -1;
            }
        }
    }
}
