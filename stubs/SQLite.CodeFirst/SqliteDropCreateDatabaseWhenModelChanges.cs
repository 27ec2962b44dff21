// Stand-in for the SQLite.CodeFirst package, which is not served here: only the initializer that
// MeasurementContext registers. The System.Data.SQLite EF6 provider cannot script a database, so
// this writes the CREATE TABLE statements from the store model itself.
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Metadata.Edm;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace SQLite.CodeFirst
{
    /// <summary>
    /// Creates the model's tables on first use; when the model has changed since, drops every table
    /// and creates them anew, so stored rows are lost; otherwise leaves the database alone.
    /// </summary>
    public class SqliteDropCreateDatabaseWhenModelChanges<TContext> : IDatabaseInitializer<TContext>
        where TContext : DbContext
    {
        const string HashTable = "__ModelHash";
        readonly DbModelBuilder modelBuilder;

        public SqliteDropCreateDatabaseWhenModelChanges(DbModelBuilder modelBuilder)
        {
            this.modelBuilder = modelBuilder;
        }

        public void InitializeDatabase(TContext context)
        {
            var database = context.Database;
            var statements = CreateTableStatements(modelBuilder.Build(database.Connection).StoreModel);
            string hash;
            using (var sha = SHA256.Create())
                hash = Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(string.Join("\n", statements))));

            var tables = database.SqlQuery<string>(
                "SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%'").ToList();
            if (tables.Contains(HashTable) && database.SqlQuery<string>("SELECT Hash FROM " + HashTable).FirstOrDefault() == hash)
                return;
            foreach (var table in tables)
                database.ExecuteSqlCommand("DROP TABLE " + Quote(table));
            foreach (var statement in statements)
                database.ExecuteSqlCommand(statement);
            database.ExecuteSqlCommand("CREATE TABLE " + HashTable + " (Hash TEXT NOT NULL)");
            database.ExecuteSqlCommand("INSERT INTO " + HashTable + " (Hash) VALUES (@p0)", hash);
        }

        static List<string> CreateTableStatements(EdmModel storeModel)
        {
            return storeModel.Container.EntitySets.Select(set =>
            {
                var keys = set.ElementType.KeyProperties;
                // SQLite hands out ids only to a column declared exactly INTEGER PRIMARY KEY.
                var identity = keys.Count == 1 && keys[0].StoreGeneratedPattern == StoreGeneratedPattern.Identity;
                var columns = set.ElementType.Properties.Select(p => identity && p == keys[0]
                    ? Quote(p.Name) + " INTEGER PRIMARY KEY"
                    : Quote(p.Name) + " " + p.TypeName + (p.Nullable ? "" : " NOT NULL")).ToList();
                if (!identity)
                    columns.Add("PRIMARY KEY (" + string.Join(", ", keys.Select(k => Quote(k.Name))) + ")");
                return "CREATE TABLE " + Quote(set.Table) + " (" + string.Join(", ", columns) + ")";
            }).ToList();
        }

        static string Quote(string name)
        {
            return "\"" + name + "\"";
        }
    }
}
