/*
 * Opens an OLE DB connection to an Access file in the data folder under the start directory as
 * soon as an instance is built, and runs SQL text over it. Every query method goes through exeCmd,
 * which points the one shared command at that connection with new text, so each call overwrites
 * the previous command. Callers read rows with exeDr, fill a DataSet with exeDs, or get an
 * affected-row count with exesqlCmd, then call close.
 */
using System;
using System.Data;
using System.Data.OleDb;

using System.Windows.Forms;

namespace 酒店叫醒系统
{
	/// <summary>
	/// 数据库连
	/// </summary>
	/// 
	public class MdbSQL
	{
        /// <summary>
        /// Resolved once when the type is first used, so every instance targets the same file.
        /// </summary>
        static string dbPath = Application.StartupPath+@"\data\data.mdb";
        string connstr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbPath + ";"
             + "User Id=;Password=;";
        /// <summary>
        ///连接对象 
        /// </summary>
        public OleDbConnection conn = new OleDbConnection();

        public OleDbCommand sqlCmd = new OleDbCommand();
        public MdbSQL()
        {
            conn.ConnectionString = connstr;
            // Opening here means a missing or locked file throws from the constructor itself.
            conn.Open();
        }
        //初始化SQL语名
        /// <summary>
        /// 创建一个用于更新数据库的OleDbCommand对象
        /// </summary>
        /// <param name="sql">用于更新数据库的sql语名</param>
        /// <returns>OleDbCommand</returns>
        public OleDbCommand exeCmd(string sql)
        {
            sqlCmd.Connection = conn;
            sqlCmd.CommandType = CommandType.Text;
            sqlCmd.CommandText = sql;
            return sqlCmd;
        }

        /// <summary>
        /// 返回OleDbDataReader对象
        /// </summary>
        /// <param name="sql">sql语句</param>
        /// <returns>OleDbDataReader</returns>
        public OleDbDataReader exeDr(string sql)
        {
            sqlCmd = exeCmd(sql);
            return sqlCmd.ExecuteReader();
        }
        /// <summary>
        /// 返回一个临时表
        /// </summary>
        /// <param name="sql">sql语名</param>
        /// <param name="tbl">临时表的名字</param>
        /// <returns></returns>
        public DataSet exeDs(string sql, string tbl)
        {
            sqlCmd = exeCmd(sql);
            OleDbDataAdapter objAdapter = new OleDbDataAdapter(sqlCmd);
            objAdapter.SelectCommand = sqlCmd;
            DataSet ds = new DataSet();
            // The connection is already open, so Fill leaves it open afterwards; the rows land in
            // a table named by tbl.
            objAdapter.Fill(ds, tbl);
            return ds;
        }
        /// <summary>
        /// 返回一个影响行
        /// </summary>
        /// <param name="sql">SQL语名</param>
        /// 
        public int exesqlCmd(string sql)//此方法仅返回更改的行数
        {
            sqlCmd = exeCmd(sql);
            return sqlCmd.ExecuteNonQuery();
        }
        /// <summary>
        /// 关闭连接
        /// </summary>
        public void close()
        {
            // Skipping a closed connection lets close be called repeatedly; a failure is shown in
            // a message box instead of thrown.
            if (conn.State != ConnectionState.Closed)
            {
                try
                {
                    conn.Close();
                }
                catch (Exception e)
                {
                    MyClass.Msgboxs(e.Message);
                }
            }
        }
	}
}
