// Stand-in for the Leafing ORM library: the entry point and the provider, storing models in SQLite
// through Mono.Data.Sqlite.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using Leafing.Data.Builder.Clause;
using Leafing.Data.Model.Handler;
using Leafing.Data.SqlEntry;
using Mono.Data.Sqlite;

namespace Leafing.Data
{
    public static class DbEntry
    {
        public static readonly DataProvider Provider = new DataProvider();

        public static DataProvider Context
        {
            get { return Provider; }
        }

        public static void DropAndCreate(Type dbObjectType)
        {
            Provider.DropAndCreate(dbObjectType);
        }
    }

    /// <summary>
    /// appSettings key DataBase holds the SQLite connection string; absent, Data.db in the
    /// program's folder is used.
    /// </summary>
    public class DataProvider
    {
        internal DataProvider()
        {
        }

        public DataSet ExecuteDataset(SqlStatement sql)
        {
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = Command(connection, sql.SqlCommandText, sql.Parameters))
            {
                var ds = new DataSet();
                new SqliteDataAdapter(command).Fill(ds);
                return ds;
            }
        }

        public List<T> ExecuteList<T>(SqlStatement sql)
        {
            EmitObjectHandlerBase handler = ObjectInfo.GetHandler(typeof(T));
            var list = new List<T>();
            using (SqliteConnection connection = Open(handler))
            using (SqliteCommand command = Command(connection, sql.SqlCommandText, sql.Parameters))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    list.Add((T)handler.Load(reader, true));
                }
            }
            return list;
        }

        public void Insert(object obj)
        {
            EmitObjectHandlerBase handler = ObjectInfo.GetHandler(obj.GetType());
            List<KeyOpValue> values = handler.InsertValues(obj);
            string sql = values.Count == 0
                ? "INSERT INTO [" + handler.TableName + "] DEFAULT VALUES"
                : "INSERT INTO [" + handler.TableName + "] (" + string.Join(",", values.Select(v => "[" + v.Key + "]"))
                  + ") VALUES (" + string.Join(",", values.Select((v, i) => "@p" + i)) + ")";
            using (SqliteConnection connection = Open(handler))
            {
                Execute(connection, sql, Parameters(values));
                if (handler.KeyColumn != null)
                {
                    using (SqliteCommand command = Command(connection, "SELECT last_insert_rowid()"))
                    {
                        handler.SetKey(obj, command.ExecuteScalar());
                    }
                }
            }
            EmitObjectHandlerBase.ClearMarks(obj);
        }

        internal void Update(object obj)
        {
            EmitObjectHandlerBase handler = ObjectInfo.GetHandler(obj.GetType());
            List<KeyOpValue> values = handler.UpdateValues(obj);
            if (values.Count > 0)
            {
                string sql = "UPDATE [" + handler.TableName + "] SET " + string.Join(",", values.Select((v, i) => "[" + v.Key + "]=@p" + i))
                    + " WHERE [" + handler.KeyColumn + "]=@key";
                using (SqliteConnection connection = Open(handler))
                {
                    Execute(connection, sql, Parameters(values).Concat(new[] { new DataParameter("@key", handler.GetKey(obj)) }).ToArray());
                }
            }
            EmitObjectHandlerBase.ClearMarks(obj);
        }

        internal void Delete(object obj)
        {
            EmitObjectHandlerBase handler = ObjectInfo.GetHandler(obj.GetType());
            using (SqliteConnection connection = Open(handler))
            {
                Execute(connection, "DELETE FROM [" + handler.TableName + "] WHERE [" + handler.KeyColumn + "]=@key",
                    new DataParameter("@key", handler.GetKey(obj)));
            }
        }

        internal T FindById<T>(long id)
        {
            EmitObjectHandlerBase handler = ObjectInfo.GetHandler(typeof(T));
            string sql = "SELECT " + string.Join(",", handler.Columns.Select(c => "[" + c.Key + "]")) + " FROM [" + handler.TableName
                + "] WHERE [" + handler.KeyColumn + "]=@key";
            using (SqliteConnection connection = Open(handler))
            using (SqliteCommand command = Command(connection, sql, new DataParameter("@key", id)))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                return reader.Read() ? (T)handler.Load(reader, false) : default(T);
            }
        }

        internal void DropAndCreate(Type dbObjectType)
        {
            EmitObjectHandlerBase handler = ObjectInfo.GetHandler(dbObjectType);
            using (SqliteConnection connection = Open())
            {
                Execute(connection, "DROP TABLE IF EXISTS [" + handler.TableName + "]");
                Execute(connection, CreateTable(handler, ""));
            }
        }

        private static string CreateTable(EmitObjectHandlerBase handler, string condition)
        {
            return "CREATE TABLE " + condition + "[" + handler.TableName + "] (" + handler.ColumnDefinitions + ")";
        }

        /// <summary>
        /// Every connection here goes to SQLite through Mono.Data.Sqlite; Leafing itself works with
        /// several databases, such as SQL Server, MySQL and SQLite, chosen by its configuration.
        /// </summary>
        private static SqliteConnection Open()
        {
            string connectionString = ConfigurationManager.AppSettings["DataBase"]
                ?? "Data Source=" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data.db");
            // Leafing keeps its own transactions: a connection never joins an ambient
            // System.Transactions one (Mono's WCF leaves such a transaction on a thread after a
            // failed connect, and joining it would roll back everything written on that thread).
            var connection = new SqliteConnection(connectionString + ";Enlist=N");
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Opens the database with the model's table there, creating it on first use.
        /// </summary>
        private static SqliteConnection Open(EmitObjectHandlerBase handler)
        {
            SqliteConnection connection = Open();
            Execute(connection, CreateTable(handler, "IF NOT EXISTS "));
            return connection;
        }

        private static DataParameter[] Parameters(List<KeyOpValue> values)
        {
            return values.Select((v, i) => new DataParameter("@p" + i, v.Value)).ToArray();
        }

        private static void Execute(SqliteConnection connection, string sql, params DataParameter[] parameters)
        {
            using (SqliteCommand command = Command(connection, sql, parameters))
            {
                command.ExecuteNonQuery();
            }
        }

        private static SqliteCommand Command(SqliteConnection connection, string sql, params DataParameter[] parameters)
        {
            var command = new SqliteCommand(sql, connection);
            foreach (DataParameter parameter in parameters)
            {
                command.Parameters.AddWithValue(parameter.Name, DbValue(parameter.Value));
            }
            return command;
        }

        private static object DbValue(object value)
        {
            if (value == null)
            {
                return DBNull.Value;
            }
            if (value is Enum)
            {
                return Convert.ToInt64(value);
            }
            if (value is Date)
            {
                return (DateTime)(Date)value;
            }
            if (value is Time)
            {
                return (DateTime)(Time)value;
            }
            return value;
        }
    }
}
