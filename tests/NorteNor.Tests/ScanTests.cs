/*
 * Checks the folder scan on temporary folders, each fact running TestData.Scan, which blocks until
 * the scan thread ends. Pictures are inserted per stored folder, going into subfolders only when
 * the folder's flag asks for it; a rescan keeps rows of unchanged files, adds new files and
 * deletes rows of vanished ones; a finished scan started again does nothing.
 */
using System.IO;
using NorteNor.ApplicationThreads;
using Xunit;

namespace NorteNor.Tests
{
    public class ScanTests
    {
        [Fact]
        public void ScanInsertsThePicturesOfTheFoldersAndTheirSubFolders()
        {
            TestData.NewDatabase();
            string withSub = TestData.NewDirectory();
            string sub = Directory.CreateDirectory(Path.Combine(withSub, "sub")).FullName;
            string alone = TestData.NewDirectory();
            TestData.Picture(withSub, "a.png", 10, 10);
            TestData.Picture(sub, "b.jpg", 10, 10);
            // Every picture holds PNG data under three extensions; notes.txt must be left out, and
            // so must d.png, because alone is stored without subfolders.
            TestData.Picture(alone, "c.bmp", 10, 10);
            File.WriteAllText(Path.Combine(alone, "notes.txt"), "not a picture");
            Directory.CreateDirectory(Path.Combine(alone, "ignored"));
            TestData.Picture(Path.Combine(alone, "ignored"), "d.png", 10, 10);
            new DB_WallpaperDirectories(withSub, true).Insert();
            new DB_WallpaperDirectories(alone, false).Insert();

            TestData.Scan();

            DB_WallpaperFile files = new DB_WallpaperFile();
            // Three rows: a, b and c. getListWallpaper returns only files directly in the given
            // folder, since withSub's list does not include b.jpg from its subfolder.
            Assert.Equal(3, files.Count());
            Assert.Equal(new[] { "a.png" }, files.getListWallpaper(withSub).ConvertAll(f => f.FileName));
            Assert.Equal(new[] { "b.jpg" }, files.getListWallpaper(sub).ConvertAll(f => f.FileName));
            Assert.Equal(new[] { "c.bmp" }, files.getListWallpaper(alone).ConvertAll(f => f.FileName));
        }

        [Fact]
        public void RescanKeepsUnchangedFilesAddsNewOnesAndDeletesVanishedOnes()
        {
            TestData.NewDatabase();
            string unchanged = TestData.NewDirectory();
            string changed = TestData.NewDirectory();
            TestData.Picture(unchanged, "kept.png", 10, 10);
            string vanishing = TestData.Picture(changed, "old.png", 10, 10);
            new DB_WallpaperDirectories(unchanged, false).Insert();
            new DB_WallpaperDirectories(changed, false).Insert();
            TestData.Scan();
            // Kept from the first scan to compare its dates after the rescan.
            IDB_WallpaperFile before = new DB_WallpaperFile().getListWallpaper(unchanged)[0];

            File.Delete(vanishing);
            TestData.Picture(changed, "new.png", 40, 30);
            TestData.Scan();

            DB_WallpaperFile files = new DB_WallpaperFile();
            Assert.Equal(2, files.Count());
            IDB_WallpaperFile kept = Assert.Single(files.getListWallpaper(unchanged));
            // Same add time but a later update time shows the rescan updates the existing row
            // instead of deleting and inserting it again.
            Assert.Equal(before.AddDateTime, kept.AddDateTime);
            Assert.True(kept.UpdateDateTime > before.UpdateDateTime);
            // old.png's row is gone because its file was deleted before the rescan.
            Assert.Equal(new[] { "new.png" }, files.getListWallpaper(changed).ConvertAll(f => f.FileName));
        }

        [Fact]
        public void RescanFindsTheNewPicturesOfAFolderNamedLikeTheStartOfAnother()
        {
            TestData.NewDatabase();
            string folder = TestData.NewDirectory();
            // The sibling's path is the first folder's path with "2" added, so the first path is a
            // prefix of the second; the rescan must still find c.png there.
            string sibling = Directory.CreateDirectory(folder + "2").FullName;
            TestData.Picture(folder, "a.png", 10, 10);
            TestData.Picture(sibling, "b.png", 10, 10);
            new DB_WallpaperDirectories(folder, false).Insert();
            new DB_WallpaperDirectories(sibling, false).Insert();
            TestData.Scan();

            TestData.Picture(sibling, "c.png", 10, 10);
            TestData.Scan();

            Assert.Equal(new[] { "b.png", "c.png" }, new DB_WallpaperFile().getListWallpaper(sibling).ConvertAll(f => f.FileName));
        }

        [Fact]
        public void StartingAFinishedScanAgainDoesNothing()
        {
            TestData.NewDatabase();
            // On an empty database the scan ends at once; starting the same object again must
            // neither leave a live thread nor set the working flag.
            Thread_Scan scan = TestData.Scan();

            scan.Start();

            Assert.False(scan.isAlive());
            Assert.False(Thread_Scan.isWorking);
        }
    }
}
