using System;

namespace NorteNor.Common
{
    /// <summary>
    /// Formatting helpers for durations and dates shown to the user; all methods are static and
    /// keep no state.
    /// </summary>
    class FctTime
    {
        /// <summary>
        /// Function that convert a TimeSpan to a readable String.
        /// </summary>
        /// <param name="theTimeSpan">The TimeSpan.</param>
        /// <returns>The string.</returns>
        public static string TimeSpan2Str(TimeSpan theTimeSpan)
        {
            string theStr = "";

            if (theTimeSpan.Hours > 0)
            {
                theStr = theTimeSpan.Hours.ToString();

                if (theTimeSpan.Hours == 1)
                {
                    theStr += " " + RessourceApp.MessageApp.HOUR + " ";
                }
                else
                {
                    theStr += " " + RessourceApp.MessageApp.HOURS + " ";
                }
            }

            if (theTimeSpan.Minutes > 0)
            {
                theStr += theTimeSpan.Minutes.ToString();

                if (theTimeSpan.Minutes == 1)
                {
                    theStr += " " + RessourceApp.MessageApp.MINUTE + " ";
                }
                else
                {
                    theStr += " " + RessourceApp.MessageApp.MINUTES + " ";
                }
            }

            // Only the Hours, Minutes and Seconds components are used, so days and milliseconds
            // are dropped: 1 day 2 h 5 s gives "2 hours 5 seconds".
            if (theTimeSpan.Seconds > 0)
            {
                theStr += theTimeSpan.Seconds.ToString();

                if (theTimeSpan.Seconds == 1)
                {
                    theStr += " " + RessourceApp.MessageApp.SECOND + " ";
                }
                else
                {
                    theStr += " " + RessourceApp.MessageApp.SECONDS + " ";
                }
            }

            // Trim removes the trailing space left by the last unit; a span with no whole seconds,
            // minutes or hours yields an empty string.
            return theStr.Trim();
        }

        /// <summary>
        /// Function that format the nullable DateTime.
        /// </summary>
        /// <param name="datetime">The nullable DateTime to convert.</param>
        /// <returns>The string of the nullable date.</returns>
        public static string FormatDateTime(System.DateTime? datetime)
        {
            if (!datetime.HasValue)
            {
                return "";
            }

            // A date on the current day is shown as HH:mm only, for example 09:05; other days use
            // the full culture-dependent ToString.
            if (datetime.Value.Date == DateTime.Now.Date)
            {
                return datetime.Value.Hour.ToString("00") + ":" + datetime.Value.Minute.ToString("00");
            }

            return datetime.Value.ToString();
        }

        /// <summary>
        /// Function that format the nullable TimeSpan.
        /// </summary>
        /// <param name="timespan">The nullable timespan.</param>
        /// <returns>The string formatted of the nullable timespan.</returns>
        public static string FormatTimeSpan(TimeSpan? timespan)
        {
            if (!timespan.HasValue)
            {
                return "";
            }

            // Days and seconds are ignored, so 1 h 30 min 59 s gives 90 and 1 day 0 h 10 min gives
            // 10.
            int tot = timespan.Value.Minutes + (timespan.Value.Hours * 60);

            // Under one whole minute is shown as "< 1" rather than 0.
            return tot == 0 ? "< 1" : tot.ToString();
        }
    }
}
