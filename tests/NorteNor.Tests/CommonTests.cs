/*
 * Checks the shared helpers that turn time spans, dates, byte sizes and folder paths into display
 * text or a yes/no answer. Each fact passes fixed inputs to a static helper or constructor and
 * compares the result with exact expected strings, so any change in wording, units or rounding in
 * those helpers shows up here.
 */
using System;
using FilesFunction.Common;
using NorteNor.Common;
using Xunit;

namespace NorteNor.Tests
{
    public class CommonTests
    {
        [Fact]
        public void TimeSpan2StrNamesEachNonZeroUnitInSingularOrPlural()
        {
            // The span is 1 day, 1 hour, 2 minutes and 1 second, yet the expected text starts with
            // "1 heure": the day is not shown and only the hours part, 1, appears.
            Assert.Equal("1 heure 2 minutes 1 seconde", FctTime.TimeSpan2Str(new TimeSpan(1, 1, 2, 1)));
            Assert.Equal("2 heures 5 secondes", FctTime.TimeSpan2Str(new TimeSpan(2, 0, 5)));
            Assert.Equal("1 minute", FctTime.TimeSpan2Str(TimeSpan.FromMinutes(1)));
            // Parts below one second are never named, so 900 ms gives empty text.
            Assert.Equal("", FctTime.TimeSpan2Str(TimeSpan.FromMilliseconds(900)));
        }

        [Fact]
        public void FormatDateTimeShowsOnlyTheTimeForToday()
        {
            DateTime today = DateTime.Today.AddHours(9).AddMinutes(5);
            DateTime yesterday = today.AddDays(-1);

            Assert.Equal("09:05", FctTime.FormatDateTime(today));
            // For any day other than today the expected text is plain DateTime.ToString(), so both
            // sides follow the same current culture.
            Assert.Equal(yesterday.ToString(), FctTime.FormatDateTime(yesterday));
            Assert.Equal("", FctTime.FormatDateTime(null));
        }

        [Fact]
        public void FormatTimeSpanGivesWholeMinutes()
        {
            // 1 h 30 min 59 s gives "90", so the seconds are dropped rather than rounded up; a
            // span under one minute gives "< 1" instead of "0".
            Assert.Equal("90", FctTime.FormatTimeSpan(new TimeSpan(1, 30, 59)));
            Assert.Equal("< 1", FctTime.FormatTimeSpan(TimeSpan.FromSeconds(59)));
            Assert.Equal("", FctTime.FormatTimeSpan(null));
        }

        [Fact]
        public void SizeToStringUsesTheLargestUnitAboveOne()
        {
            // Expected numbers use the same ".00" format so the decimal separator follows the
            // culture on both sides. 1536 bytes is 1.5 of the next unit, while exactly 1024 bytes
            // stays in the base unit, so a larger unit is taken only when the value in it is above
            // 1.
            Assert.Equal(1.5.ToString(".00") + " Ko", new Size(1536).ToString());
            Assert.Equal(1024.0.ToString(".00") + " Oct", new Size(1024).ToString());
            Assert.Equal(2.0.ToString(".00") + " Go", new Size(2, Size.Unit.Go).ToString());
        }

        [Fact]
        public void IsSubRepIsACaseInsensitiveTestOfTheParentFolders()
        {
            // Case is ignored and whole folder names must match: "/pictures2" is not under
            // "/pictures", a folder counts as under itself, and an empty parent matches nothing.
            Assert.True(Files.isSubRep("/Pictures", "/pictures/holidays"));
            Assert.True(Files.isSubRep("/pictures", "/pictures"));
            Assert.False(Files.isSubRep("/pictures/holidays", "/pictures"));
            Assert.False(Files.isSubRep("/pictures", "/pictures2"));
            Assert.False(Files.isSubRep("", "/pictures"));
        }
    }
}
