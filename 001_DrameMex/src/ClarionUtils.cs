/*
 * Converts a DateTime into integer day and time counts, both measured from one fixed base date.
 */
using System;

namespace DrameMex
{
    public static class ClarionUtils
    {
        public static int ConvertToClarionDate(DateTime pDateTime)
        {
            DateTime d = new DateTime(1800, 12, 28);
            // Counts whole days from the base date. One day after it gives 1, and earlier dates
            // give negative counts.
            return pDateTime.Subtract(d).Days;
        }

        public static int ConvertToClarionTime(DateTime pDateTime)
        {
            DateTime d = new DateTime(1800, 12, 28);
            TimeSpan ts = pDateTime.Subtract(d);
            // Hundredths of a second since midnight, plus one. For example, 00:00:00 gives
            // 1 and 10:30:00 gives 37800 * 100 + 1 = 3780001.
            int Time = (ts.Hours * 3600 + ts.Minutes * 60 + ts.Seconds) * 100 + 1;

            return Time;

        }

    }
}
