/*
 * Runs one wake-up call from the command line and records it. Main reads the number, media file
 * and optional play count, fills the shared CCPCall configuration for a local REST server, and
 * registers this Program as the callback target before asking RestHttpAPI to place the call. It
 * then blocks until onLandingCalls hands back the result, or gives up after 30 seconds. On success
 * it prints the result, appends it to the wakeup_calls table through MdbSQL, lists every stored
 * row, and saves the dialled number as the last number in the settings file.
 */
using System;
using System.Threading;
using 酒店叫醒系统.Interface;

namespace 酒店叫醒系统.Example
{
    /// <summary>
    /// 示例：像程序的窗口那样调用后端，拨打一个叫醒电话，记入数据库，并记住最后的号码
    /// </summary>
    class Program : IRestCommonInterface
    {
        /// <summary>
        /// Starts unset; onLandingCalls sets it, and Main waits on it.
        /// </summary>
        private readonly ManualResetEvent answered = new ManualResetEvent(false);
        /// <summary>
        /// Written by onLandingCalls before the event is set, so Main reads it only after WaitOne
        /// returns true.
        /// </summary>
        private MarkingCallInfo answer;

        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: mono 酒店叫醒系统.Example.exe <phone number> <media file> [play times]");
                return 1;
            }
            string to = args[0];
            string mediaName = args[1];
            // The play count defaults to 1. For arguments "8001 wake.wav 3" it is 3, and a
            // non-numeric third argument makes int.Parse throw.
            int playTimes = args.Length > 2 ? int.Parse(args[2]) : 1;

            // 本机的REST服务器替身（stubs/RestServer）及其默认账号
            var config = CCPCall.instance.configInfo;
            config.main_account = "mainaccount";
            config.main_token = "maintoken";
            config.sub_account = "subaccount";
            config.sub_token = "subtoken";
            config.app_id = "wakeupapp";
            config.rest_IP = "localhost";
            config.port = "8883";

            var program = new Program();
            // Must come before LandingCalls so the result reaches this instance and its event.
            RestHttpAPI.instance.commonInterface = program;
            RestHttpAPI.instance.LandingCalls(to, mediaName, playTimes);
            // 30000 ms is 30 seconds; on timeout answer is never read and the exit code is 1.
            if (!program.answered.WaitOne(30000))
            {
                Console.WriteLine("no answer from the REST server");
                return 1;
            }
            MarkingCallInfo info = program.answer;
            Console.WriteLine("wake-up call: reason={0} callSid={1} dateCreated={2} called={3}", info.reason, info.callSid, info.dateCreated, info.called);

            var db = new MdbSQL();
            // IF NOT EXISTS lets repeated runs reuse the table, so rows from earlier runs remain.
            db.exesqlCmd("CREATE TABLE IF NOT EXISTS wakeup_calls (called TEXT, mediaName TEXT, callSid TEXT, dateCreated TEXT)");
            // The four ? placeholders take the values in the order the AddWithValue calls below
            // add them.
            var insert = db.exeCmd("INSERT INTO wakeup_calls (called, mediaName, callSid, dateCreated) VALUES (?, ?, ?, ?)");
            insert.Parameters.AddWithValue("called", info.called);
            insert.Parameters.AddWithValue("mediaName", mediaName);
            insert.Parameters.AddWithValue("callSid", info.callSid);
            insert.Parameters.AddWithValue("dateCreated", info.dateCreated);
            insert.ExecuteNonQuery();
            Console.WriteLine("calls recorded:");
            // Lists every stored row, including those from earlier runs.
            var dr = db.exeDr("SELECT called, mediaName, callSid, dateCreated FROM wakeup_calls");
            while (dr.Read())
            {
                Console.WriteLine("  {0} {1} {2} {3}", dr["dateCreated"], dr["called"], dr["mediaName"], dr["callSid"]);
            }
            // The reader is closed before the connection it reads from.
            dr.Close();
            db.close();

            MyUntil.setXmlFileValue("wakeup", "lastNumber", to);
            Console.WriteLine("last number: " + MyUntil.getXmlFileValue("wakeup", "lastNumber"));
            return 0;
        }

        public void onLandingCalls(MarkingCallInfo data)
        {
            answer = data;
            answered.Set();
        }
    }
}
