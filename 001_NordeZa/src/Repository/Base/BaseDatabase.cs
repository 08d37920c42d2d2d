using System;
using System.Linq;
using System.Threading.Tasks;
using NordeZa.Models.Culture;
using NordeZa.Models.LogErrores;
using NordeZa.Models.ReportSlides;
using NordeZa.Models.Reports;
using NordeZa.Models.Usuarios;
using NordeZa.Utils;
using SQLite;

namespace NordeZa.Repository.Base
{
    /// <summary>
    /// Holds one shared connection to the main database and one to the culture database; each is
    /// opened lazily on first use and created when missing.
    /// </summary>
    public class BaseDatabase
    {
        /// <summary>
        /// Static and Lazy, so every BaseDatabase instance shares the same connection and it is
        /// opened only once, with thread safety.
        /// </summary>
        private static readonly Lazy<SQLiteAsyncConnection> lazyInitializer = new Lazy<SQLiteAsyncConnection>(() => new SQLiteAsyncConnection(Constants.DatabasePath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.SharedCache, true));
        private static readonly Lazy<SQLiteAsyncConnection> cultureLazyInitializer = new Lazy<SQLiteAsyncConnection>(() => new SQLiteAsyncConnection(Constants.CultureDatabasePath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.SharedCache, true));

        public SQLiteAsyncConnection Database => lazyInitializer.Value;
        public SQLiteAsyncConnection CultureDatabase => cultureLazyInitializer.Value;

        public BaseDatabase()
        {
        }

        /// <summary>
        /// Tables are created in this order; CreateTables adds new columns to existing tables but
        /// never removes columns or rows. An error on one table is logged and the remaining tables
        /// are still processed.
        /// </summary>
        public async Task InitializeAsync()
        {
            //Crear tablas si no existen, o actualizarlas por si se le han añadido nuevos campos
            await InicializaTabla(typeof(Usuario));
            await InicializaTabla(typeof(Report));
            await InicializaTabla(typeof(ReportDateRange));
            await InicializaTabla(typeof(ReportPermission));
            await InicializaTabla(typeof(ReportUser));
            await InicializaTabla(typeof(Slide));
            await InicializaTabla(typeof(SlideAttribute));
            await InicializaTabla(typeof(SlideMedia));
            await InicializaTabla(typeof(Models.BackWorks.BackWork));
            await InicializaTabla(typeof(LogError));

            // Translated texts live in a separate database file from user data.
            await CultureDatabase.CreateTablesAsync(CreateFlags.None, typeof(AppResourcesEN));
            await CultureDatabase.CreateTablesAsync(CreateFlags.None, typeof(AppResourcesES));
        }

        private async Task InicializaTabla(Type tipoTabla)
        {
            try
            {
                await Database.CreateTablesAsync(CreateFlags.None, tipoTabla).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                AuxTools.ErrMsgNotify(ex, tipoTabla.ToString(), true);
            }
        }

        /// <summary>
        /// Returns false when creation or migration fails, after rolling back any open transaction.
        /// </summary>
        private async Task<bool> EvaluarTabla(Type tipoTabla)
        {
            var db = Database.GetConnection();
            bool bResult = true;

            try
            {
                // Matches by simple type name, so a mapping with the same name but a different
                // Type triggers a migration of the structure.
                var mapping = Database.TableMappings.FirstOrDefault(x => x.MappedType.Name == tipoTabla.Name);

                if (mapping == null)
                {
                    //Crear la tabla si no existía
                    db.BeginTransaction();
                    await Database.CreateTableAsync(tipoTabla, CreateFlags.None).ConfigureAwait(false);
                    db.Commit();
                }
                else
                {
                    if (mapping.MappedType != tipoTabla)
                    {
                        db.BeginTransaction();
                        if (!await ActualizarEstructura(tipoTabla))
                            throw new Exception($"Fallo al actualizar la estructura de {tipoTabla.Name}");
                        db.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                AuxTools.ErrMsgNotify(ex, "NordeZa.BaseDatabase.EvaluarTabla");

                if (db.IsInTransaction)
                {
                    db.Rollback();
                }

                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Migrates by renaming the table to name_old, creating it anew, copying the common columns
        /// and dropping the old copy. Returns false on any error.
        /// </summary>
        private async Task<bool> ActualizarEstructura(Type tipoTabla)
        {
            var bResult = true;

            try
            {
                // The old mappings are taken before GetMappingAsync records the new mapping.
                var dbMappings = Database.TableMappings.ToList();
                var tablaBD_New = await Database.GetMappingAsync(tipoTabla, CreateFlags.None);
                TableMapping.Column[] matchingColumns;
                var tablaBD_Old = dbMappings.FirstOrDefault(x => x.TableName == tablaBD_New.TableName);

                if (tablaBD_Old != null)
                {
                    //Renombrar tabla actual a _old
                    await Database.ExecuteAsync($"ALTER TABLE {tablaBD_Old.TableName} RENAME TO {tablaBD_Old.TableName}_old ");

                    //Crear la tabla con la nueva estructura
                    await Database.CreateTableAsync(tipoTabla, CreateFlags.None).ConfigureAwait(false);

                    //Pasar los datos actuales a la nueva tabla pero que solo existan los campos actuales.
                    // Only the columns on both sides are copied, so every name in the INSERT exists
                    // in both tables.
                    matchingColumns = tablaBD_New.Columns.Where(x => tablaBD_Old.Columns.Any(y => y.Name == x.Name)).ToArray();

                    var nombreColumn = "";
                    foreach (var col in matchingColumns)
                    {
                        nombreColumn += col.Name + ",";
                    }

                    // Removes the trailing comma; an empty column list would make Substring throw,
                    // and the catch then returns false.
                    nombreColumn = nombreColumn.Substring(0, nombreColumn.Length - 1);

                    string sql = $"INSERT INTO {tablaBD_New.TableName} ({nombreColumn}) SELECT {nombreColumn} FROM {tablaBD_Old.TableName}_old";
                    var n = await Database.ExecuteAsync(sql);
                    if (n < 0)
                    {
                        // A failed copy throws before the drop, so the _old table with the data is
                        // kept.
                        throw new Exception($"Fallo al traspasar datos desde {tablaBD_Old.TableName}");
                    }

                    //Borrar la tabla antigua
                    await Database.ExecuteAsync($"DROP TABLE {tablaBD_Old.TableName}_old");
                }
            }
            catch (Exception ex)
            {
                AuxTools.ErrMsgNotify(ex, "NordeZa.BaseDatabase.ActualizarEstructura");
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Creates the table or adds any missing columns; the connection argument is not used.
        /// </summary>
        private async Task<bool> RecrearTabla(Type tipoTabla, SQLiteConnectionWithLock db)
        {
            bool bRes = true;

            try
            {
                await Database.CreateTableAsync(tipoTabla, CreateFlags.None).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                AuxTools.ErrMsgNotify(e, "NordeZa.BaseDatabase.RecrearTabla");
                bRes = false;
            }

            return bRes;
        }

        // Se usa este método como alternativa a la eliminación de la tabla
        // con DropTableAsync, para evitar que la continua creación y eliminación de
        // tablas pueda dañar la cache de consultas de la BD de cara a tolerar 
        // escrituras intensivas.
        // https://github.com/praeclarum/sqlite-net/issues/401
        // Actualmente no tenemos problemas de eliminar la tabla, ya que hay una sola instancia
        // de este repositorio. Pero podemos tener varias instancias de este en un futuro, 
        // sólo comentar que la clase SQLiteAsyncConnection y el método DropTablaAsync de esta es 
        // experimental
        public async Task<bool> BorrarTabla(Type tipoTabla)
        {
            // Empties a table with DELETE instead of dropping it; returns false on failure after
            // rolling back.
            var db = Database.GetConnection();
            bool bResult = true;

            try
            {
                //Borrar datos registros de la tabla
                db.BeginTransaction();

                // The mapping is registered first when the type has none yet.
                var mapping = await Database.GetMappingAsync(tipoTabla, CreateFlags.None);

                if (mapping != null)
                {
                    await Database.ExecuteAsync($"DELETE FROM {mapping.TableName}");
                }

                db.Commit();
            }
            catch (Exception e)
            {
                AuxTools.ErrMsgNotify(e, "NordeZa.BaseDatabase.BorrarTabla");
                db.Rollback();
                bResult = false;
            }

            return bResult;
        }
    }
}
