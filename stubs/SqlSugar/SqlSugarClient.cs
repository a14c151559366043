// Stand-in for SqlSugar's client over SQLite (SqlSugar is not served by NuGet here): tables from
// the entity classes and the queries the project runs, through Microsoft.Data.Sqlite, values as
// SQL parameters. A table and its columns bear the names of the class and its properties.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Microsoft.Data.Sqlite;

namespace SqlSugar
{
    public class ConnectionConfig
    {
        public string ConnectionString { get; set; }
    }

    public class SqlSugarClient
    {
        /// <summary>
        /// This stub always opens SQLite with the given connection string, unlike SqlSugar, whose
        /// ConnectionConfig also names the database type.
        /// </summary>
        public SqlSugarClient(ConnectionConfig config)
        {
            ConnectionString = config.ConnectionString;
            CodeFirst = new CodeFirstProvider(this);
        }

        public string ConnectionString { get; }

        public CodeFirstProvider CodeFirst { get; }

        public ISugarQueryable<T> Queryable<T>() where T : class, new() => new SugarQueryable<T>(this);

        internal static IEnumerable<PropertyInfo> Columns(Type entityType) =>
            entityType.GetProperties().Where(p => !p.IsDefined(typeof(NavigateAttribute)));

        internal void Execute(string sql)
        {
            using SqliteConnection connection = Open();
            using SqliteCommand command = new SqliteCommand(sql, connection);
            command.ExecuteNonQuery();
        }

        internal long Scalar(string sql)
        {
            using SqliteConnection connection = Open();
            using SqliteCommand command = new SqliteCommand(sql, connection);
            return (long)command.ExecuteScalar();
        }

        /// <summary>Rows of entityType's table; each parameter named @pN takes parameters[N].</summary>
        internal List<object> Select(Type entityType, string tail, params object[] parameters)
        {
            List<PropertyInfo> columns = Columns(entityType).ToList();
            using SqliteConnection connection = Open();
            using SqliteCommand command = new SqliteCommand($"SELECT {string.Join(", ", columns.Select(c => c.Name))} FROM {entityType.Name} {tail}", connection);
            for (int i = 0; i < parameters.Length; i++)
                command.Parameters.AddWithValue($"@p{i}", parameters[i]);
            List<object> rows = new List<object>();
            using SqliteDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                object row = Activator.CreateInstance(entityType);
                for (int i = 0; i < columns.Count; i++)
                {
                    if (!reader.IsDBNull(i))
                        columns[i].SetValue(row, Convert.ChangeType(reader.GetValue(i), columns[i].PropertyType, CultureInfo.InvariantCulture));
                }
                rows.Add(row);
            }
            return rows;
        }

        private SqliteConnection Open()
        {
            SqliteConnection connection = new SqliteConnection(ConnectionString);
            connection.Open();
            return connection;
        }
    }

    public class CodeFirstProvider
    {
        private readonly SqlSugarClient _client;

        internal CodeFirstProvider(SqlSugarClient client) => _client = client;

        /// <summary>Creates each entity's table where it does not exist yet.</summary>
        public void InitTables(params Type[] entityTypes)
        {
            foreach (Type entityType in entityTypes)
            {
                IEnumerable<string> columns = SqlSugarClient.Columns(entityType).Select(p =>
                {
                    SugarColumnAttribute column = p.GetCustomAttribute<SugarColumnAttribute>();
                    Type type = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                    string sqlType = type == typeof(int) || type == typeof(long) || type == typeof(bool) ? "INTEGER" : type == typeof(double) ? "REAL" : "TEXT";
                    return $"{p.Name} {sqlType}" + (column?.IsPrimaryKey == true ? " PRIMARY KEY" : "") + (column?.IsIdentity == true ? " AUTOINCREMENT" : "");
                });
                // An existing table is left as it is in this stub, so a property added to a class
                // later never becomes a column, unlike SqlSugar's InitTables, which adds missing
                // columns to existing tables.
                _client.Execute($"CREATE TABLE IF NOT EXISTS {entityType.Name} ({string.Join(", ", columns)})");
            }
        }
    }
}
