using System;
using System.Globalization;

namespace libR5
{
    /// <summary>
    /// The computer's clock, as text and as the bytes a board's clock takes.
    /// </summary>
    public static class RTCC
    {
        /// <summary>
        /// The computer's clock for the menu: "14:05:09  monday  03.06.2024".
        /// </summary>
        public static string GetCurrentClock()
        {
            DateTime t = DateTime.Now;
            return t.ToString("HH:mm:ss", CultureInfo.InvariantCulture) + "  " + Common.days[(int)t.DayOfWeek] + "  "
                + t.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The computer's clock as the 7 bytes of a board's clock, in the order of ASM.TimeAsm,
        /// plain binary: seconds 0-59, minutes 0-59, hours 0-23, week day 0-6 (0 = Sunday),
        /// date 1-31, month 1-12, year 0-99 (of the century).
        /// </summary>
        public static byte[] getCurrentTime_7bytes()
        {
            DateTime t = DateTime.Now;
            return new byte[]
            {
                (byte)t.Second,
                (byte)t.Minute,
                (byte)t.Hour,
                (byte)t.DayOfWeek,
                (byte)t.Day,
                (byte)t.Month,
                (byte)(t.Year % 100)
            };
        }

        /// <summary>
        /// A board's clock, 7 bytes in the order above from offset at, as text: "14:05:09 03.06.24".
        /// </summary>
        public static string TextOf7bytes(byte[] t, int at)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0:00}:{1:00}:{2:00} {3:00}.{4:00}.{5:00}",
                t[at + 2], t[at + 1], t[at], t[at + 4], t[at + 5], t[at + 6]);
        }

        /// <summary>
        /// The time of day of a history entry: "14:05:09".
        /// </summary>
        public static string GetSimpleTimeString(DateTime t)
        {
            return t.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
