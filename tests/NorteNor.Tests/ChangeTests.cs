/*
 * Tests the wallpaper change path end to end: FRM_Main.ChangeWallpaper, DB_WallpaperFile and
 * CurrentDesktopWallpaper, checked through WinAPI.DesktopWallpaper and the files written. xUnit
 * builds a new instance for each test, so the constructor gives every test a fresh database. That
 * database has one empty picture directory registered without subdirectories. Each test then
 * creates pictures with TestData, scans them and calls the code under test. Settings.Default and
 * the singletons are shared static state, so tests set or clear what they rely on instead of
 * trusting earlier tests.
 */
using System.Drawing;
using System.IO;
using NorteNor.Common;
using NorteNor.Properties;
using NorteNor.WindowsForms;
using Xunit;

namespace NorteNor.Tests
{
    public class ChangeTests
    {
        private readonly string _pictures;

        public ChangeTests()
        {
            TestData.NewDatabase();
            _pictures = TestData.NewDirectory();
            new DB_WallpaperDirectories(_pictures, false).Insert();
            // Normal order is what makes a.png come before b.png in the tests below.
            Settings.Default.TypeChange = FctSettings.TypeChange.Normal;
            Settings.Default.AutoAdjust = true;
        }

        private static string Current
        {
            // This throws when there is no current record, so it is read only after a change.
            get { return CurrentDesktopWallpaper.Instance.CurrentDBWallpaper.FullPathFile; }
        }

        [Fact]
        public void ChangeNowShowsTheScannedPicturesInOrderThenStartsANewRound()
        {
            string first = TestData.Picture(_pictures, "a.png", 64, 48);
            string second = TestData.Picture(_pictures, "b.png", 80, 60);
            TestData.Scan();

            FRM_Main.ChangeWallpaper();
            Assert.Equal(first, Current);
            // The desktop points at the working copy in WallpaperFile, not at the scanned picture
            // itself.
            Assert.Equal(CurrentDesktopWallpaper.WallpaperFile, WinAPI.DesktopWallpaper);
            Assert.True(File.Exists(CurrentDesktopWallpaper.WallpaperFile));
            Assert.True(new DB_WallpaperFile().getListWallpaper(_pictures)[0].LastUsedDateTime.HasValue);

            FRM_Main.ChangeWallpaper();
            Assert.Equal(second, Current);
            // After both pictures have been shown once, no record is free.
            Assert.Equal(0, new DB_WallpaperFile().Count_Free());

            // This third call takes the reset branch in ChangeWallpaper and starts a new round
            // with a.png.
            FRM_Main.ChangeWallpaper();
            Assert.Equal(first, Current);
            Assert.Equal(1, new DB_WallpaperFile().Count_Free());
        }

        [Fact]
        public void ChangeNowDoesNothingWithoutWallpapers()
        {
            // A made-up path acts as a marker: since nothing was scanned, ChangeWallpaper must
            // leave it untouched.
            WinAPI.DesktopWallpaper = "/nowhere/desktop.bmp";

            FRM_Main.ChangeWallpaper();

            Assert.Equal("/nowhere/desktop.bmp", WinAPI.DesktopWallpaper);
        }

        [Fact]
        public void ACentredPictureIsShrunkIntoTheScreenOnlyWhenLargerThanIt()
        {
            int screenWidth, screenHeight;
            CurrentDesktopWallpaper.GetEcranSize(out screenWidth, out screenHeight);
            // The picture is twice as wide as the screen and as tall, so shrinking by one half
            // gives screenWidth by screenHeight/2. For example, on a 1920×1080 screen a 3840×1080
            // picture becomes 1920×540.
            TestData.Picture(_pictures, "a.png", screenWidth * 2, screenHeight);
            TestData.Picture(_pictures, "b.png", screenWidth / 2, screenHeight / 2);
            TestData.Scan();
            DB_WallpaperFile large = new DB_WallpaperFile();
            large.FillOneWallpaper(FctSettings.TypeChange.Normal);
            DB_WallpaperFile small = new DB_WallpaperFile();
            // Normal loads the large a.png and InverseOrder loads the small b.png.
            small.FillOneWallpaper(FctSettings.TypeChange.InverseOrder);

            Assert.True(large.ShowWallpaper(WinAPI.WallpaperPosition.Center));
            Assert.Equal(CurrentDesktopWallpaper.WallpaperFileResize, WinAPI.DesktopWallpaper);
            using (Image resized = Image.FromFile(CurrentDesktopWallpaper.WallpaperFileResize))
            {
                Assert.Equal(new Size(screenWidth, screenHeight / 2), resized.Size);
            }

            Assert.True(small.ShowWallpaper(WinAPI.WallpaperPosition.Center));
            Assert.Equal(CurrentDesktopWallpaper.WallpaperFile, WinAPI.DesktopWallpaper);
            // Showing a picture that fits leaves the resize file absent, and the picture keeps its
            // own size.
            Assert.False(File.Exists(CurrentDesktopWallpaper.WallpaperFileResize));
            using (Image shown = Image.FromFile(CurrentDesktopWallpaper.WallpaperFile))
            {
                Assert.Equal(new Size(screenWidth / 2, screenHeight / 2), shown.Size);
            }
        }

        [Fact]
        public void RefreshWallpaperAppliesThePositionAndRemembersItForThatSize()
        {
            TestData.Picture(_pictures, "a.png", 64, 48);
            TestData.Scan();
            FRM_Main.ChangeWallpaper();
            DB_WallpaperFile current = CurrentDesktopWallpaper.Instance.CurrentDBWallpaper;
            int screenWidth, screenHeight;
            CurrentDesktopWallpaper.GetEcranSize(out screenWidth, out screenHeight);

            Assert.True(current.RefreshWallpaper(WinAPI.WallpaperPosition.Stretch));

            Assert.Equal(WinAPI.WallpaperPosition.Stretch, WinAPI.DesktopWallpaperPosition);
            // The arguments go height first: 48 and 64 describe the 64×48 picture, followed by the
            // screen height and width.
            DB_WallpaperInfos stored = new DB_WallpaperInfos(48, 64, screenHeight, screenWidth);
            stored.FillPosition();
            // Positions are stored as shorts, so the expected value goes through the same
            // conversion.
            Assert.Equal(FctSettings.WallpaperPositionToShort(WinAPI.WallpaperPosition.Stretch), stored.ImagePosition);
        }

        [Fact]
        public void AtStartAGeneratedWallpaperIsTracedBackToTheLastUsedFile()
        {
            string picture = TestData.Picture(_pictures, "a.png", 64, 48);
            TestData.Scan();
            FRM_Main.ChangeWallpaper();

            // Clearing the record lets UpdateDesktopInformations work out the current file from
            // the desktop alone, as it would at startup.
            CurrentDesktopWallpaper.Instance.CurrentDBWallpaper = null;
            CurrentDesktopWallpaper.Instance.UpdateDesktopInformations();

            Assert.Equal(picture, Current);
            Assert.Equal(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Size, CurrentDesktopWallpaper.Instance.ScreenResolution);
        }

        [Fact]
        public void WithoutAWallpaperTheDesktopHasNoRecordAndItsFolderCanBeAskedFor()
        {
            WinAPI.DesktopWallpaper = "";
            CurrentDesktopWallpaper.Instance.CurrentDBWallpaper = null;

            // With no desktop picture there is no record to find, and OpenDirectory must still
            // run; the test passes if neither call throws and the record stays null.
            CurrentDesktopWallpaper.Instance.UpdateDesktopInformations();
            ManageAction.ExecAction(Actions.OpenDirectory);

            Assert.Null(CurrentDesktopWallpaper.Instance.CurrentDBWallpaper);
        }
    }
}
