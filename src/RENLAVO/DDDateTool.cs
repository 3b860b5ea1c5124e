/*
 * Reads the local clock and formats a time as a year-first, 24-hour date and time string.
 */
using System;

namespace RENLAVO
{
    public static class DDDateTool
    {
        public static DateTime Now
        {
            // Local time, not UTC.
            get { return DateTime.Now; }
        }

        /// <summary>
        /// Example: 2019-02-12 08:05:09.
        /// </summary>
        public static string ToStringDateTime(DateTime aDateTime)
        {
            return aDateTime.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
