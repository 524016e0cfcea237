/*
 * Formats an optional time span as rounded whole seconds, so 90.6 seconds gives "91 s" and null
 * gives a dash.
 */
using System;

namespace Talrovel.Beschriftung.Models.Extensions
{
    public static class TimeSpanExtensions
    {
        public static string GetTotalSecondsString(this TimeSpan? timeSpan)
        {
            if (timeSpan == null)
                return "-";

            return $"{timeSpan.Value.TotalSeconds:f0} s";
        }
    }
}
