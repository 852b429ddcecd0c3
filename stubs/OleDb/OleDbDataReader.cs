// Stand-in for System.Data.OleDb under Mono: see OleDbConnection.cs. Reads the rows of a SQLite query.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// 查询结果的只进读取器
    /// </summary>
    public class OleDbDataReader
    {
        private readonly SqliteDataReader reader;

        internal OleDbDataReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        public object this[string name]
        {
            get { return reader[name]; }
        }

        public object this[int ordinal]
        {
            get { return reader[ordinal]; }
        }

        public bool Read()
        {
            return reader.Read();
        }

        public void Close()
        {
            reader.Close();
        }
    }
}
