/*
 * Tests MdbSQL against a throwaway database. The constructor swaps MdbSQL's private static dbPath
 * for a unique temp folder through reflection, and Dispose restores it and deletes the folder. One
 * test writes rows with a parameterised command and with literal SQL, reads them back through the
 * reader and a DataSet, updates, deletes, closes, and reopens to check persistence. The other
 * checks that malformed SQL throws.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using Xunit;

namespace 酒店叫醒系统.Tests
{
    public class MdbSQLTests : IDisposable
    {
        /// <summary>
        /// A new GUID per test instance gives each test its own database folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "wakeup-db-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// If the field is renamed, GetField returns null and every test fails in the constructor.
        /// </summary>
        private readonly FieldInfo dbPath = typeof(MdbSQL).GetField("dbPath", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly string oldPath;

        public MdbSQLTests()
        {
            // Application.StartupPath is the test host's folder: point MdbSQL at a folder of this test's own,
            // written with backslashes as MdbSQL writes it.
            oldPath = (string)dbPath.GetValue(null);
            dbPath.SetValue(null, dir + @"\data\data.mdb");
        }

        public void Dispose()
        {
            // Restored before deleting, so later tests see the original path again.
            dbPath.SetValue(null, oldPath);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void RowsWrittenAreReadBackThroughEveryHelper()
        {
            var db = new MdbSQL();
            db.exesqlCmd("CREATE TABLE calls (room TEXT, phone TEXT, plays INTEGER)");
            var insert = db.exeCmd("INSERT INTO calls (room, phone, plays) VALUES (?, ?, ?)");
            insert.Parameters.AddWithValue("room", "0801");
            insert.Parameters.AddWithValue("phone", "13800000001");
            insert.Parameters.AddWithValue("plays", 2);
            // ExecuteNonQuery returns the number of affected rows: one inserted.
            Assert.Equal(1, insert.ExecuteNonQuery());
            Assert.Equal(1, db.exesqlCmd("INSERT INTO calls (room, phone, plays) VALUES ('0802', '13800000002', 1)"));

            var dr = db.exeDr("SELECT room, phone, plays FROM calls ORDER BY room");
            Assert.True(dr.Read());
            Assert.Equal("0801", dr["room"]);
            // Ordinal 1 is phone, the second column in the SELECT.
            Assert.Equal("13800000001", dr[1]);
            // Converted because the provider may return a wider integer type than int.
            Assert.Equal(2, Convert.ToInt32(dr["plays"]));
            Assert.True(dr.Read());
            Assert.Equal("0802", dr["room"]);
            Assert.False(dr.Read());
            dr.Close();

            DataSet ds = db.exeDs("SELECT * FROM calls", "calls");
            Assert.Equal(2, ds.Tables["calls"].Rows.Count);
            // With no WHERE, both rows are updated, so the count is 2.
            Assert.Equal(2, db.exesqlCmd("UPDATE calls SET plays = 3"));
            Assert.Equal(1, db.exesqlCmd("DELETE FROM calls WHERE room = '0801'"));
            db.close();
            Assert.Equal(ConnectionState.Closed, db.conn.State);

            // The backslash path from the constructor ends up as real data/data.mdb folders under
            // the temp folder.
            Assert.True(File.Exists(Path.Combine(dir, "data", "data.mdb")));
            var reopened = new MdbSQL();
            // Two rows inserted minus one deleted leaves one row after reopening.
            Assert.Equal(1, reopened.exeDs("SELECT * FROM calls", "calls").Tables["calls"].Rows.Count);
            reopened.close();
        }

        [Fact]
        public void BadSqlThrows()
        {
            var db = new MdbSQL();
            // ThrowsAny accepts any exception type, whatever the provider raises.
            Assert.ThrowsAny<Exception>(() => db.exesqlCmd("SELEC nothing FROM nowhere"));
            db.close();
        }
    }
}
