/*
 * Checks that DurationTimespanConverter writes a TimeSpan as duration text and reads it back
 * unchanged. For example, 3,723,500 ms is 1 h (3,600,000) plus 2 m (120,000) plus 3.5 s, written
 * "1h2m3.5s".
 */
using System;
using Newtonsoft.Json;
using Xunit;
using ZALTEVAN.Core.Json;

namespace Evolution.Tests.Core
{
    public class DurationJsonTests
    {
        class Check
        {
            [JsonConverter(typeof(DurationTimespanConverter))]
            public TimeSpan Interval { get; set; }
        }

        [Theory]
        [InlineData(90_000, "1m30s")]
        [InlineData(3_723_500, "1h2m3.5s")]
        [InlineData(300, "300ms")]
        public void TimeSpan_travels_as_go_duration_text(int milliseconds, string text)
        {
            var value = new Check { Interval = TimeSpan.FromMilliseconds(milliseconds) };

            var json = JsonConvert.SerializeObject(value);

            Assert.Equal($"{{\"Interval\":\"{text}\"}}", json);
            Assert.Equal(value.Interval, JsonConvert.DeserializeObject<Check>(json).Interval);
        }
    }
}
