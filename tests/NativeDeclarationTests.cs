using System.Runtime.InteropServices;
using Xunit;

namespace 酒店叫醒系统.Tests
{
    public class NativeDeclarationTests
    {
        [Fact]
        public void MicroPhoneInfoMarshalsItsTwoInlineNames()
        {
            // index, then name and guid as 128 ANSI characters each
            Assert.Equal(4 + 128 + 128, Marshal.SizeOf(typeof(MicroPhoneInfo)));
        }
    }
}
