// Stand-in for System.Data.OleDb under Mono, which does not implement OleDb (and Jet exists only on
// Windows): the members that MdbSQL and its callers use, over SQLite through Mono.Data.Sqlite.
// Compiled into the library only where the OS is not Windows.
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// 数据库连接：连接字符串中的Data Source是SQLite数据库文件，不存在时打开即创建
    /// </summary>
    public class OleDbConnection
    {
        internal readonly SqliteConnection sqlite = new SqliteConnection();

        public string ConnectionString { get; set; }

        public ConnectionState State
        {
            get { return sqlite.State; }
        }

        public void Open()
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
            string file = ((string)builder["Data Source"]).Replace('\\', Path.DirectorySeparatorChar);
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            sqlite.ConnectionString = "Data Source=" + file;
            sqlite.Open();
        }

        public void Close()
        {
            sqlite.Close();
        }
    }
}
