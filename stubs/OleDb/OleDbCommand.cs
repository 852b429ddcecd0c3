// Stand-in for System.Data.OleDb under Mono: see OleDbConnection.cs. Runs its SQL on SQLite, with
// the values of Parameters bound in order to the ? placeholders.
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// SQL命令
    /// </summary>
    public class OleDbCommand
    {
        public OleDbConnection Connection { get; set; }

        public CommandType CommandType { get; set; }

        public string CommandText { get; set; }

        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        internal SqliteCommand ToSqlite()
        {
            var command = new SqliteCommand(CommandText, Connection.sqlite);
            foreach (object value in Parameters.values)
                command.Parameters.Add(new SqliteParameter { Value = value });
            return command;
        }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(ToSqlite().ExecuteReader());
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = ToSqlite())
                return command.ExecuteNonQuery();
        }
    }

    /// <summary>
    /// 命令参数，按顺序对应SQL中的?
    /// </summary>
    public class OleDbParameterCollection
    {
        internal readonly List<object> values = new List<object>();

        public void AddWithValue(string parameterName, object value)
        {
            values.Add(value ?? DBNull.Value);
        }
    }
}
