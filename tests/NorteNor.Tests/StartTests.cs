/*
 * Checks that opening a database in an empty folder through the program's start code creates
 * NorteNor.db with its three tables, counted by name in sqlite_master.
 */
using System.Data.SQLite;
using System.IO;
using NorteNor.DB;
using Xunit;

namespace NorteNor.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstStartCreatesTheDatabaseWithItsThreeTables()
        {
            string directory = TestData.NewDatabase();

            Assert.True(File.Exists(Path.Combine(directory, "NorteNor.db")));
            using (SQLiteCommand command = DBDatabase.Instance.Connection.CreateCommand())
            {
                command.CommandText = "SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name IN ('WallpapersDirectories', 'WallpaperFile', 'WallpaperFilesInfos')";
                // SQLite returns COUNT(*) as a 64-bit integer, so the expected value is a long.
                Assert.Equal(3L, (long)command.ExecuteScalar());
            }
        }
    }
}
