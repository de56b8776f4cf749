/*
 * Tests AITester's own SiLAReturnValue, built from any object: the proxy's value with lowercase
 * members, another type with ReturnCode and a TimeSpan Duration, or null. It also tests how
 * ReturnCodes.GetReplyString formats known and unknown codes.
 */
using System;
using Xunit;

namespace AITester.Tests
{
    public class SiLAReturnValueTests
    {
        [Fact]
        public void GetReplyStringNamesKnownAndUnknownCodes()
        {
            // The format is the code, two spaces, then the quoted text. An unknown code such as 99
            // gets "Invalid return code".
            Assert.Equal("2  (\"Async command accepted\")", ReturnCodes.GetReplyString(ReturnCodes.AsyncCmdAccepted));
            Assert.Equal("99  (\"Invalid return code\")", ReturnCodes.GetReplyString(99));
        }

        [Fact]
        public void CopiesTheProxyGeneratedReturnValue()
        {
            var generated = new ReaderAIServices.SiLAReturnValue { returnCode = 3, message = "Reset(): Completed", duration = "PT2S", deviceClass = 7 };

            var rv = new SiLAReturnValue(generated);

            Assert.Equal(3, rv.ReturnCode);
            Assert.Equal("Reset(): Completed", rv.Message);
            Assert.Equal("PT2S", rv.Duration);
            Assert.Equal(7, rv.DeviceClass);
        }

        /// <summary>
        /// Has a TimeSpan Duration, which must land in DurationSpan while the string Duration stays
        /// null.
        /// </summary>
        private class TimedReturnValue
        {
            public int ReturnCode { get; set; }
            public TimeSpan Duration { get; set; }
        }

        [Fact]
        public void TakesATimeSpanDurationAsDurationSpan()
        {
            var rv = new SiLAReturnValue(new TimedReturnValue { ReturnCode = 1, Duration = TimeSpan.FromSeconds(5) });

            Assert.Equal(1, rv.ReturnCode);
            Assert.Equal(TimeSpan.FromSeconds(5), rv.DurationSpan);
            Assert.Null(rv.Duration);
        }

        [Fact]
        public void NullGivesTheDefaultValue()
        {
            // Null must give default values, not an exception.
            var rv = new SiLAReturnValue(null);

            Assert.Equal(0, rv.ReturnCode);
            Assert.Null(rv.Message);
        }
    }
}
