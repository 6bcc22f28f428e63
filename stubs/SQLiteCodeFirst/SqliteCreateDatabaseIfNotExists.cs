// Stand-in for SQLite.CodeFirst: SqliteCreateDatabaseIfNotExists<TContext>, an Entity Framework 6
// initializer that creates the tables of the context's model in a SQLite database.
// Small working replacement, written from its caller in 005_M4 (InstrumentPanelDBSQLite): it
// builds the store model from the model builder it is given, creates each table (with its primary
// key and foreign keys) that the database does not have yet, and calls Seed when it had none.
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Text;

namespace SQLite.CodeFirst
{
    public class SqliteCreateDatabaseIfNotExists<TContext> : IDatabaseInitializer<TContext> where TContext : DbContext
    {
        public SqliteCreateDatabaseIfNotExists(DbModelBuilder modelBuilder)
        {
            ModelBuilder = modelBuilder;
        }

        protected DbModelBuilder ModelBuilder { get; }

        public virtual void InitializeDatabase(TContext context)
        {
            DbModel model = ModelBuilder.Build(context.Database.Connection);
            EntityContainer container = model.StoreModel.Container;

            var existing = new HashSet<string>(context.Database
                .SqlQuery<string>("SELECT name FROM sqlite_master WHERE type = 'table'").ToList());
            bool hadTables = container.EntitySets.Any(s => existing.Contains(s.Table));

            foreach (EntitySet set in container.EntitySets)
            {
                if (existing.Contains(set.Table))
                    continue;
                context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, CreateTableSql(set, container));
            }

            if (!hadTables)
            {
                Seed(context);
                context.SaveChanges();
            }
        }

        /// <summary>Adds the first rows of a new database.</summary>
        protected virtual void Seed(TContext context)
        {
        }

        private static string Quote(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";

        private static string CreateTableSql(EntitySet set, EntityContainer container)
        {
            EntityType type = set.ElementType;
            var keys = type.KeyProperties.ToList();
            // A single generated integer key is SQLite's row id, which numbers new rows itself.
            bool rowIdKey = keys.Count == 1 && keys[0].IsStoreGeneratedIdentity;

            var lines = new List<string>();
            foreach (EdmProperty p in type.Properties)
            {
                if (rowIdKey && p == keys[0])
                {
                    lines.Add(Quote(p.Name) + " INTEGER PRIMARY KEY");
                    continue;
                }
                lines.Add(Quote(p.Name) + " " + p.TypeName + (p.Nullable ? "" : " NOT NULL"));
            }
            if (!rowIdKey && keys.Count > 0)
                lines.Add("PRIMARY KEY (" + string.Join(", ", keys.Select(k => Quote(k.Name))) + ")");

            foreach (AssociationSet association in container.AssociationSets)
            {
                ReferentialConstraint constraint = association.ElementType.Constraint;
                if (constraint == null)
                    continue;
                EntitySet dependent = association.AssociationSetEnds[constraint.ToRole.Name].EntitySet;
                if (dependent != set)
                    continue;
                EntitySet principal = association.AssociationSetEnds[constraint.FromRole.Name].EntitySet;
                var sql = new StringBuilder();
                sql.Append("FOREIGN KEY (").Append(string.Join(", ", constraint.ToProperties.Select(p => Quote(p.Name))))
                   .Append(") REFERENCES ").Append(Quote(principal.Table))
                   .Append(" (").Append(string.Join(", ", constraint.FromProperties.Select(p => Quote(p.Name)))).Append(")");
                if (constraint.FromRole.DeleteBehavior == OperationAction.Cascade)
                    sql.Append(" ON DELETE CASCADE");
                lines.Add(sql.ToString());
            }

            return "CREATE TABLE " + Quote(set.Table) + " (" + string.Join(", ", lines) + ")";
        }
    }
}
