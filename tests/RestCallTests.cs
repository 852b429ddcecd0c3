using System.Text.RegularExpressions;
using Xunit;

namespace 酒店叫醒系统.Tests
{
    /// <summary>
    /// All REST test classes share one RestServerFixture, so a test that changes the configuration
    /// must put it back in finally.
    /// </summary>
    [Collection("REST")]
    public class RestCallTests
    {
        private readonly RestServerFixture server;

        public RestCallTests(RestServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void WakeUpCallIsPlacedAndAnswered()
        {
            RestHttpAPI.instance.LandingCalls("13800000001", "wakeup.wav", 2);

            var info = (MarkingCallInfo)server.Next("onLandingCalls")[1];
            Assert.Equal(0, info.reason);
            Assert.Equal("13800000001", info.called);
            Assert.False(string.IsNullOrEmpty(info.callSid));
            Assert.Matches("^[0-9]{14}$", info.dateCreated);
            server.WaitForConsole(line => line.Contains("13800000001") && line.Contains("wakeup.wav"));
        }

        [Fact]
        public void WakeUpCallWithWrongTokenAnswersServerCode()
        {
            var config = CCPCall.instance.configInfo;
            string token = config.main_token;
            config.main_token = "wrongtoken";
            try
            {
                RestHttpAPI.instance.LandingCalls("13800000002", "wakeup.wav", 1);
                Assert.Equal(111105, ((MarkingCallInfo)server.Next("onLandingCalls")[1]).reason);
            }
            finally
            {
                config.main_token = token;
            }
        }

        [Fact]
        public void WakeUpCallToAClosedPortAnswersTransportReason()
        {
            var config = CCPCall.instance.configInfo;
            string port = config.port;
            config.port = RestServerFixture.FreePort().ToString();
            try
            {
                RestHttpAPI.instance.LandingCalls("13800000005", "wakeup.wav", 1);
                var info = (MarkingCallInfo)server.Next("onLandingCalls")[1];
                Assert.Equal(170000, info.reason);
                Assert.Equal("13800000005", info.called);
            }
            finally
            {
                config.port = port;
            }
        }

        [Fact]
        public void MediaNameWithMarkupIsPlayedAsWritten()
        {
            RestHttpAPI.instance.LandingCalls("13800000003", "a<b&c.wav", 1);

            Assert.Equal(0, ((MarkingCallInfo)server.Next("onLandingCalls")[1]).reason);
            server.WaitForConsole(line => line.Contains("13800000003") && line.Contains("a<b&c.wav"));
        }

        [Fact]
        public void VoiceVerifyCodeIsSixDigitsSentToTheNumber()
        {
            string code = RestHttpAPI.instance.VoiceVerifyCode("13800000004", 3);

            Assert.Matches("^[0-9]{6}$", code);
            server.WaitForConsole(line => line.Contains("13800000004") && line.Contains(code));
        }
    }
}
