/*
 * Tests PLCcl against the in-process register memory: values of each type that are written read
 * back as the same text, bad input is reported rather than thrown, and after disconnecting, reads
 * and writes return error text. Each test connects to its own loopback address, so the tests don't
 * share registers.
 */
using System;
using MDLogger;
using Unitronics.ComDriver;
using Xunit;

namespace MDLogger.Tests
{
    // PLCcl holds one static connection, so its tests stay in one class, which xunit runs in turn.
    public class PLCclTests
    {
        [Fact]
        public void WrittenValueOfEachTypeReadsBack()
        {
            Assert.Equal(0, PLCcl.Connect("127.0.0.1"));
            string half = 1.5.ToString();

            Assert.Equal("", PLCcl.PerformWrite(699, OperandTypes.IntInputRegReadWrite, "25"));
            Assert.Equal("", PLCcl.PerformWrite(83, OperandTypes.BitRegisterRead, "1"));
            Assert.Equal("", PLCcl.PerformWrite(10, OperandTypes.Float10ReadWrite, half));

            Assert.Equal("25", PLCcl.PerformRead(699, OperandTypes.IntInputRegReadWrite));
            Assert.Equal("1", PLCcl.PerformRead(83, OperandTypes.BitRegisterRead));
            Assert.Equal(half, PLCcl.PerformRead(10, OperandTypes.Float10ReadWrite));
            // The same number under another type is another register.
            Assert.Equal("0", PLCcl.PerformRead(699, OperandTypes.Float10ReadWrite));
        }

        [Fact]
        public void ConnectToTextThatIsNoAddressReturnsOne()
        {
            Assert.Equal(1, PLCcl.Connect("abc"));
        }

        [Fact]
        public void TextThatDoesNotConvertLeavesTheRegister()
        {
            Assert.Equal(0, PLCcl.Connect("127.0.0.2"));
            PLCcl.PerformWrite(20, OperandTypes.IntInputRegReadWrite, "7");

            // Convert.ToInt32 rejects text with a decimal part, so the error text comes back
            // before anything is written.
            Assert.NotEqual("", PLCcl.PerformWrite(20, OperandTypes.IntInputRegReadWrite, 2.5.ToString()));
            Assert.Equal("7", PLCcl.PerformRead(20, OperandTypes.IntInputRegReadWrite));
        }

        [Fact]
        public void WithoutConnectionReadAndWriteReturnTheErrorText()
        {
            Assert.Equal(0, PLCcl.Connect("127.0.0.3"));
            // Disconnect drops the memory, so the stub's Read and Write throw and PLCcl returns
            // their message.
            PLCcl.Disconnect();

            string read = PLCcl.PerformRead(70, OperandTypes.IntInputRegReadWrite);
            Assert.NotEqual("", read);
            // CreateXls falls back to the raw text when a reading doesn't convert.
            Assert.Throws<FormatException>(() => Convert.ToDouble(read));
            Assert.NotEqual("", PLCcl.PerformWrite(70, OperandTypes.IntInputRegReadWrite, "1"));
        }
    }
}
