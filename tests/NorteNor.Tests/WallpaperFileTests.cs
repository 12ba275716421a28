/*
 * Checks wallpaper file rows in one database per fact, filled by the constructor with b.png, a.png
 * and c.png, all carrying the same scan time. Picks go through FillOneWallpaper on a fresh object
 * and marking a file used writes only its last used time. The facts cover picking unused files in
 * each order, freeing recently used files, finding the last used file, deleting rows of another
 * scan time, refusing duplicates, cutting long names and summing sizes.
 */
using System;
using System.IO;
using NorteNor.Common;
using NorteNor.RessourceApp;
using Xunit;

namespace NorteNor.Tests
{
    public class WallpaperFileTests
    {
        private readonly string _pictures;
        /// <summary>
        /// One fixed scan time shared by all constructor rows, so a row inserted with another time
        /// can be told apart.
        /// </summary>
        private readonly DateTime _scanned = new DateTime(2026, 1, 2, 3, 4, 5);

        public WallpaperFileTests()
        {
            TestData.NewDatabase();
            _pictures = TestData.NewDirectory();
            // Inserted out of name order, so a pick by name can't just follow insertion order.
            foreach (string name in new[] { "b.png", "a.png", "c.png" })
            {
                TestData.Insert(TestData.Picture(_pictures, name, 10, 10), _scanned);
            }
        }

        private static string Pick(FctSettings.TypeChange type)
        {
            DB_WallpaperFile file = new DB_WallpaperFile();
            file.FillOneWallpaper(type);
            return file.FileName;
        }

        private static void MarkUsed(string path, DateTime when)
        {
            DB_WallpaperFile file = new DB_WallpaperFile();
            file.FullPathFile = path;
            // The path must match an inserted row for Update_LastUsedDate to change it.
            file.LastUsedDateTime = when;
            file.Update_LastUsedDate();
        }

        [Fact]
        public void FillOneWallpaperTakesTheUnusedFilesInTheChosenOrder()
        {
            MarkUsed(Path.Combine(_pictures, "a.png"), DateTime.Now);

            // With a.png used, Normal gives b.png, the first unused by name, InverseOrder gives
            // c.png, and Random gives one of the two unused files.
            Assert.Equal("b.png", Pick(FctSettings.TypeChange.Normal));
            Assert.Equal("c.png", Pick(FctSettings.TypeChange.InverseOrder));
            Assert.Contains(Pick(FctSettings.TypeChange.Random), new[] { "b.png", "c.png" });
        }

        [Fact]
        public void ResetLastUsedDateFreesTheMostRecentlyUsedFiles()
        {
            MarkUsed(Path.Combine(_pictures, "a.png"), new DateTime(2026, 3, 1));
            MarkUsed(Path.Combine(_pictures, "b.png"), new DateTime(2026, 3, 2));
            MarkUsed(Path.Combine(_pictures, "c.png"), new DateTime(2026, 3, 3));
            DB_WallpaperFile files = new DB_WallpaperFile();

            // Used times rise from a to c; freeing 2 frees b and c, the most recent, so a stays
            // used and a Normal pick gives b.png rather than a.png.
            files.Reset_LastUsedDate(2);

            Assert.Equal(2, files.Count_Free());
            Assert.Equal(1, files.Count_NotFree());
            Assert.Equal("b.png", Pick(FctSettings.TypeChange.Normal));
        }

        [Fact]
        public void GetLastUsedFileLoadsTheMostRecentlyUsedFileOrReportsNone()
        {
            // With no file ever used it returns false and loads nothing.
            Assert.False(new DB_WallpaperFile().getLastUsedFile());

            MarkUsed(Path.Combine(_pictures, "c.png"), new DateTime(2026, 3, 1));
            // a.png is marked after c.png but carries the later time, and it is the one loaded.
            MarkUsed(Path.Combine(_pictures, "a.png"), new DateTime(2026, 3, 2));
            DB_WallpaperFile last = new DB_WallpaperFile();

            Assert.True(last.getLastUsedFile());
            Assert.Equal(Path.Combine(_pictures, "a.png"), last.FullPathFile);
        }

        [Fact]
        public void DeleteDifferentDateTimeKeepsOnlyTheRowsOfTheGivenDate()
        {
            TestData.Insert(TestData.Picture(_pictures, "d.png", 10, 10), _scanned.AddMinutes(1));
            DB_WallpaperFile files = new DB_WallpaperFile();
            files.UpdateDateTime = _scanned;

            // d.png carries a scan time one minute later; with UpdateDateTime set to the shared
            // time only its row is deleted, 1 is returned and 3 rows remain.
            Assert.Equal(1, files.DeleteDifferentDateTime());
            Assert.Equal(3, files.Count());
        }

        [Fact]
        public void InsertingAFileTwiceRaisesItsException()
        {
            // a.png was already inserted by the constructor, so the second insert throws with the
            // fixed message.
            DB_WallpaperFileException error = Assert.Throws<DB_WallpaperFileException>(
                () => TestData.Insert(Path.Combine(_pictures, "a.png"), _scanned));

            Assert.Equal(MessageApp.WALLPAPER_FILE_EXIST_IN_DB, error.Message);
        }

        [Fact]
        public void LongNamesAndDirectoriesKeepTheirFirst255Characters()
        {
            // 300 characters are cut to their first 255 by the setters; the directory keeps its
            // leading "/".
            string name = new string('n', 300);
            string directory = "/" + new string('d', 300);
            DB_WallpaperFile file = new DB_WallpaperFile();

            file.FileName = name;
            file.FileDirectory = directory;

            Assert.Equal(name.Substring(0, 255), file.FileName);
            Assert.Equal(directory.Substring(0, 255), file.FileDirectory);
        }

        [Fact]
        public void FillOneWallpaperReportsWhenEveryFileHasBeenUsed()
        {
            foreach (string name in new[] { "a.png", "b.png", "c.png" })
            {
                MarkUsed(Path.Combine(_pictures, name), DateTime.Now);
            }

            // With all three files used there is nothing left to pick and it returns false.
            Assert.False(new DB_WallpaperFile().FillOneWallpaper(FctSettings.TypeChange.Normal));
        }

        [Fact]
        public void SizeTotalsCountLargeFilesAndAreZeroWithoutFiles()
        {
            string large = TestData.NewDirectory();
            foreach (string name in new[] { "large1.png", "large2.png" })
            {
                using (FileStream file = File.Create(Path.Combine(large, name)))
                {
                    // SetLength makes 1,500,000,000-byte files without writing data; together
                    // 3,000,000,000 exceeds the int maximum 2,147,483,647, so the total must stay
                    // 64-bit.
                    file.SetLength(1500000000L);
                }
                TestData.Insert(Path.Combine(large, name), _scanned);
            }
            DB_WallpaperFile files = new DB_WallpaperFile();

            Assert.Equal(3000000000L, files.getSizeWallpaperFiles(large, false));
            // A folder with no rows sums to 0, and a new database with no files gives 0 for the
            // overall total.
            Assert.Equal(0, files.getSizeWallpaperFiles("/nowhere", false));

            TestData.NewDatabase();
            Assert.Equal(0, new DB_WallpaperFile().getSizeWallpaperFiles());
        }
    }
}
