/*
 * Parses and formats dates of the Bikram Sambat calendar, checking each against a packed table of
 * month lengths. Parse splits the text and finds the month's digit at (year - FirstYear) * 12 +
 * month - 1. It rejects any day beyond that digit + 29. ToString writes the zero-padded form that
 * Parse reads back, and IsValidDate is Parse with a yes/no answer.
 */
using System;

namespace ElvaRio.NepaliDate
{
    /// <summary>
    /// A Bikram Sambat date (years 2000 to 2090), written as yyyy/MM/dd.
    /// </summary>
    public class NepaliDate
    {
        private const int FirstYear = 2000;
        /// <summary>
        /// The days of each month, Baisakh to Chaitra, one digit a month (days - 29), twelve a year
        /// from 2000 on.
        /// </summary>
        private const string MonthDays =
            "132321110102223222101011223321101011232321110012132321110102223222101011223321101011232321110012" +
            "222322011002223222101011223321101011232321110012222322011011223222101011223321101011232321110012" +
            "222322011011223222101011232321101011232321110102222322101011223222101011232321110011232321110102" +
            "222322101011223222101011232321110012132321110102223222101011223231101011232321110012132321110102" +
            "223222101011223321101011232321110012132322011002223222101011223321101011232321110012222322011011" +
            "223222101011223321101011232321110012222322011011223222101011232321101011232321110012222322101011" +
            "223222101011232321110011232321110102222322101011223222101011232321110011232321110102223222101011" +
            "223231101011232321110012132321110102223222101011223321101011232321110012132322010102223222101011" +
            "223321101011232321110012222322011002223222101011223321101011232321110012222322011011223222101011" +
            "232321101011232321110012222322101011223222101011232321110011232321110102222322101011223222101011" +
            "232321110011223321110111132321110111223221110111223221110111232312110111132321110111223222110111" +
            "123312110111132321110111132321110111";

        /// <summary>
        /// The properties are set without checks; only Parse validates a date.
        /// </summary>
        public int Year { get; set; }
        public int Month { get; set; }
        public int Day { get; set; }

        /// <summary>
        /// Reads "yyyy/MM/dd" (or with '-'); null when the text is no date of the calendar.
        /// </summary>
        public static NepaliDate Parse(string text)
        {
            // Null reads as empty and splits into one part, so Parse returns null; '/' and '-' may
            // be mixed.
            string[] parts = (text ?? string.Empty).Split('/', '-');
            int y, m, d;
            if (parts.Length != 3 || !int.TryParse(parts[0], out y) || !int.TryParse(parts[1], out m) || !int.TryParse(parts[2], out d))
                return null;
            // Example: 2001/03 gives (2001 - 2000) * 12 + 3 - 1 = 14.
            int index = (y - FirstYear) * 12 + m - 1;
            // The year and month checks come before MonthDays[index], so a negative index never
            // reaches the indexer. Years past the table's end fail on index >= MonthDays.Length. A
            // digit of 2 allows 2 + 29 = 31 days.
            if (y < FirstYear || m < 1 || m > 12 || index >= MonthDays.Length || d < 1 || d > MonthDays[index] - '0' + 29)
                return null;
            return new NepaliDate { Year = y, Month = m, Day = d };
        }

        public static bool IsValidDate(string date)
        {
            return Parse(date) != null;
        }

        public override string ToString()
        {
            // Pads each part, so year 2080, month 1, day 5 gives 2080/01/05, which Parse accepts
            // back.
            return string.Format("{0:0000}/{1:00}/{2:00}", Year, Month, Day);
        }
    }
}
