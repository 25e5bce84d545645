// Stands in for the duration helpers of the outside library ZALTEVAN.Comun (not on any registry):
// TimeSpan <-> Go time.Duration text ("1h2m3.5s", "1m30s", "300ms", "0s"), as read and written by
// ZALTEVAN.Core.Json.DurationTimespanConverter. Only the members that the files call.
using System;
using System.Globalization;
using System.Text;

namespace ZALTEVAN.Comun
{
    // Class name not known from the callers (they use only the extension methods); plainest one taken.
    public static class GoDurationExtensions
    {
        private const decimal NsPerMicro = 1000m;
        private const decimal NsPerMilli = 1000000m;
        private const decimal NsPerSecond = 1000000000m;

        /// <summary>
        /// Go's Duration.String form: "0s"; under one second in ns, µs or ms; else h, m, s with
        /// the leading zero units left out ("1h0m0s", "1m30s", "3.5s").
        /// </summary>
        public static string ToGoDuration(this TimeSpan duration)
        {
            decimal ns = duration.Ticks * 100m;
            if (ns == 0) return "0s";

            var sb = new StringBuilder();
            if (ns < 0) { sb.Append('-'); ns = -ns; }

            if (ns < NsPerMicro) return sb.Append(Number(ns)).Append("ns").ToString();
            if (ns < NsPerMilli) return sb.Append(Number(ns / NsPerMicro)).Append("\u00B5s").ToString();
            if (ns < NsPerSecond) return sb.Append(Number(ns / NsPerMilli)).Append("ms").ToString();

            decimal seconds = ns / NsPerSecond;
            decimal hours = Math.Floor(seconds / 3600m);
            seconds -= hours * 3600m;
            decimal minutes = Math.Floor(seconds / 60m);
            seconds -= minutes * 60m;

            if (hours > 0) sb.Append(Number(hours)).Append('h');
            if (hours > 0 || minutes > 0) sb.Append(Number(minutes)).Append('m');
            return sb.Append(Number(seconds)).Append('s').ToString();
        }

        /// <summary>
        /// Parses Go duration text: an optional sign, then one or more decimal numbers each with
        /// a unit (ns, us, µs, ms, s, m, h); "0" alone is zero. Anything else is a FormatException.
        /// </summary>
        public static TimeSpan FromGoDuration(this string duration)
        {
            if (duration == null) throw new ArgumentNullException(nameof(duration));

            string s = duration.Trim();
            int i = 0;
            bool negative = false;
            if (i < s.Length && (s[i] == '-' || s[i] == '+')) { negative = s[i] == '-'; i++; }
            if (s.Substring(i) == "0") return TimeSpan.Zero;
            if (i == s.Length) throw Invalid(duration);

            decimal ns = 0;
            while (i < s.Length)
            {
                int start = i;
                while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                string number = s.Substring(start, i - start);
                if (number.Length == 0 || number == "." ||
                    !decimal.TryParse(number, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out decimal value))
                {
                    throw Invalid(duration);
                }

                start = i;
                while (i < s.Length && !char.IsDigit(s[i]) && s[i] != '.') i++;
                ns += value * UnitInNs(s.Substring(start, i - start), duration);
            }

            long ticks = (long)Math.Round(ns / 100m);
            return TimeSpan.FromTicks(negative ? -ticks : ticks);
        }

        private static decimal UnitInNs(string unit, string duration)
        {
            switch (unit)
            {
                case "ns": return 1m;
                case "us":
                case "\u00B5s":
                case "\u03BCs": return NsPerMicro;
                case "ms": return NsPerMilli;
                case "s": return NsPerSecond;
                case "m": return 60m * NsPerSecond;
                case "h": return 3600m * NsPerSecond;
                default: throw Invalid(duration);
            }
        }

        private static string Number(decimal value)
        {
            return value.ToString("0.#########", CultureInfo.InvariantCulture);
        }

        private static FormatException Invalid(string duration)
        {
            return new FormatException(string.Format("time: invalid duration \"{0}\"", duration));
        }
    }
}
