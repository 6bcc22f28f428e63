/*
 * Entity Framework 6 context over the SQLite file InstrumentPanel.db in the user's documents
 * folder, holding the InstrumentPanelEntity rows of the instrument panel tree. Each context opens
 * its own connection from GetConnectionString and owns it. OnModelCreating registers a
 * SQLite.CodeFirst initializer that creates the schema when missing and seeds two root
 * directories. The insert helpers range from one tracked insert, through batches per context, to a
 * raw ADO.NET transaction that writes rows and copies the generated Ids back onto the entities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using System.IO;
using System.Data.SQLite;
using SQLite.CodeFirst;

namespace M4
{
    public class InstrumentPanelDBSQLite : DbContext
    {
        const string dbFileName = "InstrumentPanel.db";
        private static string _fileString { get { return Path.Combine(PathConstants.MyDocuments, dbFileName); } }

        /// <summary>
        /// WAL lets reads run alongside a write; with synchronous OFF, SQLite does not wait for
        /// data to reach disk, so a power loss can drop recent commits. FailIfMissing false lets
        /// opening create the file.
        /// </summary>
        private static string GetConnectionString(bool readOnly=false)
        {
            return new SQLiteConnectionStringBuilder
            {
                DataSource = _fileString,
                DefaultTimeout = 5000,
                SyncMode = SynchronizationModes.Off,
                JournalMode = SQLiteJournalModeEnum.Wal,
                PageSize = 64 * 1024, // 65536
                CacheSize = 16777216,   // ~ 16 MB
                FailIfMissing = false,
                ReadOnly = readOnly,
                ForeignKeys = true
            }.ConnectionString;
        }

        /// <summary>
        /// Deletes the file, then forces the initializer, which recreates the schema and calls
        /// Seed.
        /// </summary>
        public static void Recreate()
        {
            if (File.Exists(_fileString))
                File.Delete(_fileString);

            using (var context = new InstrumentPanelDBSQLite())
            {
                context.Database.Initialize(force: true);
            }
        }

        /// <summary>
        /// Any query triggers EF's initializer on first use, creating and seeding the database if
        /// needed; the result is discarded.
        /// </summary>
        public static void CreateIfNotExists()
        {
            using (var context = new InstrumentPanelDBSQLite())
            {
                var val = context.Entities.FirstOrDefault();
            }
        }

        /// <summary>
        /// The initializer gets the model builder because SQLite.CodeFirst builds the schema from
        /// it.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            Database.SetInitializer(new InstrumentPanelInitializerSQLite(modelBuilder));
        }

        /// <summary>
        /// Passing true makes the context own and dispose the connection.
        /// </summary>
        public InstrumentPanelDBSQLite(bool readOnly = false) : base(new SQLiteConnection(GetConnectionString(readOnly)), true)
        {
        }

        public DbSet<InstrumentPanelEntity> Entities { get; set; }

        public void Insert<TEntity>(TEntity entity) where TEntity : class
        {
            // A no-op sink discards EF's SQL log output.
            this.Database.Log = s => { _ = s; };
            this.Entry(entity).State = System.Data.Entity.EntityState.Added;
            this.SaveChanges();
        }

        /// <summary>
        /// Change detection and validation are switched off for the batch and back on after
        /// SaveChanges succeeds.
        /// </summary>
        public void Inserts<TEntity>(IEnumerable<TEntity> entities) where TEntity : class
        {
            this.Configuration.AutoDetectChangesEnabled = false;
            this.Configuration.ValidateOnSaveEnabled = false;
            this.Database.Log = s => { _ = s; };

            foreach (TEntity entity in entities)
                this.Entry(entity).State = System.Data.Entity.EntityState.Added;

            this.SaveChanges();
            this.Configuration.AutoDetectChangesEnabled = true;
            this.Configuration.ValidateOnSaveEnabled = true;
        }

        /// <summary>
        /// Trace: i becomes 1001 on the 1001st entity, so each context saves 1001 added entities
        /// before being replaced. The last ResetContext saves the remainder and opens one more
        /// empty context, which the final Dispose releases.
        /// </summary>
        public static void BulkInserts<TEntity>(IEnumerable<TEntity> entities) where TEntity : class
        {
            int i;
            InstrumentPanelDBSQLite context = null;

            void ResetContext()
            {
                if (context != null)
                {
                    context.SaveChanges();
                    context.Dispose();
                }

                i = 0;
                context = new InstrumentPanelDBSQLite();
                context.Configuration.AutoDetectChangesEnabled = false;
                context.Configuration.ValidateOnSaveEnabled = false;
            }

            ResetContext();

            i = 0;
            foreach (TEntity entity in entities)
            {
                context.Entry(entity).State = System.Data.Entity.EntityState.Added;
                if (++i > 1000)
                    ResetContext();
            }

            ResetContext();
            context.Dispose();
        }

        /// <summary>
        /// One transaction for all rows; a failure anywhere leaves it uncommitted, so it is rolled
        /// back when disposed. ParentId comes from entity.Parent.Id, so parents must come earlier
        /// in the sequence to have their Id set before their children.
        /// </summary>
        public static void RawBulkInserts(IEnumerable<InstrumentPanelEntity> entities)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(GetConnectionString()))
                {
                    using (SQLiteCommand command = conn.CreateCommand())
                    {
                        long insertedID;

                        conn.Open();
                        using (SQLiteTransaction transaction = conn.BeginTransaction())
                        {
                            string val;
                            string str;
                            string descr;

                            foreach (var entity in entities)
                            {
                                try
                                {
                                    val = "";
                                    str = entity.Name;
                                    descr = "";

                                    // Null Data and ToolTip are stored as empty strings, while a
                                    // null Name is stored as NULL.
                                    if (entity.Data != null)
                                        val = entity.Data;

                                    if(entity.ToolTip != null)
                                        descr = entity.ToolTip;

                                    command.Parameters.Clear();
                                    command.CommandText = "INSERT INTO InstrumentPanelEntities (Name, Type,UniqueTag,Data,ToolTip,ParentId) VALUES (@name, @type, @uniqueTag, @data, @toolTip, @parentId);";
                                    command.Parameters.AddWithValue("@name", (object)str ?? DBNull.Value);
                                    command.Parameters.AddWithValue("@type", (int)entity.Type);
                                    command.Parameters.AddWithValue("@uniqueTag", (int)entity.UniqueTag);
                                    command.Parameters.AddWithValue("@data", val);
                                    command.Parameters.AddWithValue("@toolTip", descr);
                                    command.Parameters.AddWithValue("@parentId", (object)entity.Parent?.Id ?? DBNull.Value);
                                    command.ExecuteNonQuery();
                                    command.Parameters.Clear();
                                    // last_insert_rowid is per connection, so it returns the row
                                    // just inserted by this command.
                                    command.CommandText = "select last_insert_rowid()";
                                    insertedID = (long)command.ExecuteScalar();

                                    entity.Id = (int)insertedID;
                                }
                                catch (Exception) { throw; }

                            }

                            transaction.Commit();
                        }
                    }
                }
            }
            catch (Exception) { throw; }
        }
    }

    /// <summary>
    /// Builds the schema only when the database file is missing and then runs Seed.
    /// </summary>
    public class InstrumentPanelInitializerSQLite : SqliteCreateDatabaseIfNotExists<InstrumentPanelDBSQLite>
    {
        public InstrumentPanelInitializerSQLite(DbModelBuilder modelBuilder) : base(modelBuilder)
        {
        }

        /// <summary>
        /// Seeds the two fixed root directories, told apart by UniqueTag; their names are stored
        /// with the trailing spaces shown.
        /// </summary>
        protected override void Seed(InstrumentPanelDBSQLite context)
        {
            var entities = new List<InstrumentPanelEntity>();
            entities.Add(new InstrumentPanelEntity
            {
                Name = "Default Lists         ",
                Type = InstrumentPanelEntityType.Directory | InstrumentPanelEntityType.ConstNode | InstrumentPanelEntityType.ServerSide,
                UniqueTag = InstrumentPanelEntityUniqueTag.LiveData_DefaultLists,
            });
            entities.Add(new InstrumentPanelEntity
            {
                Name = "Custom Lists         ",
                Type = InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Directory | InstrumentPanelEntityType.ConstNode,
                UniqueTag = InstrumentPanelEntityUniqueTag.LiveData_CustomLists,
            });

            foreach (var entity in entities)
                context.Entities.Add(entity);

            context.SaveChanges();

            base.Seed(context);
        }
    }
}
