/*
 * Checks the typed parameters. Each parses its text into a value, bad text gives null for integers
 * but throws for timeouts and URIs, and ValueOrDefault falls back only when the parameter or its
 * value is missing.
 */
using System;
using Evolution.Platform.Core.Parameters;
using Xunit;

namespace Evolution.Tests.Types
{
    public class ParameterTests
    {
        /// <summary>
        /// TimeoutBase is generic over its own subclass, so one is declared here to call Parse on.
        /// </summary>
        public class CloseTimeout : TimeoutBase<CloseTimeout> { }

        [Fact]
        public void Typed_parameters_parse_their_text()
        {
            Assert.Equal("queue-a", GenericParameter.Parse("queue-a").Value);
            Assert.Equal(42, ParameterInteger.Parse("42").Value);
            Assert.Equal(TimeSpan.FromSeconds(90), CloseTimeout.Parse("00:01:30").Value);
            Assert.Equal(new Uri("http://127.0.0.1:8080/hub"), UriParameter.Parse("http://127.0.0.1:8080/hub").Value);
            Assert.Equal("parameter value: 42", ParameterInteger.Parse("42").ToString());
        }

        [Fact]
        public void Bad_text_gives_null_or_out_of_range()
        {
            Assert.Null(ParameterInteger.Parse("forty"));
            Assert.Throws<ArgumentOutOfRangeException>(() => CloseTimeout.Parse("soon"));
            Assert.Throws<ArgumentOutOfRangeException>(() => CloseTimeout.Parse(null));
            // A relative URI is rejected like unparseable text.
            Assert.Throws<ArgumentOutOfRangeException>(() => UriParameter.Parse("relative/path"));
        }

        [Fact]
        public void ValueOrDefault_falls_back_for_missing_parameter_or_value()
        {
            GenericParameter missing = null;

            // Calling it on a null parameter does not throw, so ValueOrDefault is an extension
            // method that checks its receiver for null.
            Assert.Equal("dflt", missing.ValueOrDefault("dflt"));
            Assert.Equal("dflt", GenericParameter.Parse(null).ValueOrDefault("dflt"));
            // An empty string counts as a present value and is kept, not replaced by the default.
            Assert.Equal("", GenericParameter.Parse("").ValueOrDefault("dflt"));
            Assert.Equal(5, ParameterInteger.Parse("5").ValueOrDefault(9));
            Assert.Equal("parameter value: empty", GenericParameter.Parse(null).ToString());
        }
    }
}
