// Stand-in for System.Data.OleDb under Mono: see OleDbConnection.cs. Fills a DataSet through
// Mono.Data.Sqlite's own adapter.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// 把查询结果填入DataSet
    /// </summary>
    public class OleDbDataAdapter
    {
        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public OleDbCommand SelectCommand { get; set; }

        public int Fill(DataSet dataSet, string srcTable)
        {
            using (var adapter = new SqliteDataAdapter(SelectCommand.ToSqlite()))
                return adapter.Fill(dataSet, srcTable);
        }
    }
}
