/*
 * Checks the stored list of wallpaper folders on a fresh database. Folders are inserted with their
 * subfolder flag, a duplicate path is refused with an exception carrying a fixed message, one
 * folder is removed and the rest is read back; a second fact drops the table and expects reads to
 * fall back to empty results instead of throwing.
 */
using NorteNor.RessourceApp;
using Xunit;

namespace NorteNor.Tests
{
    public class DirectoriesTests
    {
        [Fact]
        public void FoldersAreAddedListedRefusedTwiceAndRemoved()
        {
            TestData.NewDatabase();

            Assert.True(new DB_WallpaperDirectories("/pictures/one", true).Insert());
            Assert.True(new DB_WallpaperDirectories("/pictures/two", false).Insert());
            // The duplicate carries a different subfolder flag and is still refused, so uniqueness
            // is by path alone.
            DB_WallpaperDirectoriesException duplicate = Assert.Throws<DB_WallpaperDirectoriesException>(
                () => new DB_WallpaperDirectories("/pictures/one", false).Insert());
            Assert.Equal(MessageApp.WALLPAPER_DIR_EXIST, duplicate.Message);

            Assert.True(new DB_WallpaperDirectories("/pictures/two", false).Remove());

            IDB_WallpaperDirectories remaining = Assert.Single(new DB_WallpaperDirectories().getAll());
            Assert.Equal("/pictures/one", remaining.WallpaperDirectory);
            Assert.True(remaining.WithSubDirectory);
        }

        [Fact]
        public void AFailedReadGivesNoFolders()
        {
            TestData.NewDatabase();
            DB_WallpaperDirectories directories = new DB_WallpaperDirectories("/pictures/one", true);
            // With the table gone every later query fails; the list, the count and the existence
            // check must then report nothing rather than throw.
            directories.ExecuteNonQuery("DROP TABLE WallpapersDirectories;");

            Assert.Empty(directories.getAll());
            Assert.Equal(0, directories.Count());
            Assert.False(directories.Exist());
        }
    }
}
