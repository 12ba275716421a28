/*
 * Helpers shared by the facts: a fresh folder with a random name under the temp path, a database
 * opened there through FRM_Main.OpenDatabase, blank PNG pictures, a direct file row insert and a
 * scan run to its end. The assembly attribute turns off parallel runs, since the facts share
 * DBDatabase.Instance, Settings.Default and the timer singleton.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using NorteNor.ApplicationThreads;
using NorteNor.WindowsForms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NorteNor.Tests
{
    /// <summary>
    /// Temporary databases, folders and pictures for the tests.
    /// </summary>
    internal static class TestData
    {
        /// <summary>
        /// Opens a new database through the program's start code.
        /// </summary>
        public static string NewDatabase()
        {
            // Each call opens a new database in a new folder so no fact sees another's rows; the
            // folder is returned so callers can look at the database file.
            string directory = NewDirectory();
            FRM_Main.OpenDatabase(Path.Combine(directory, "NorteNor.db"));
            return directory;
        }

        public static string NewDirectory()
        {
            // The "N" format writes the GUID as 32 hex digits without hyphens.
            string directory = Path.Combine(Path.GetTempPath(), "nortenor-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            return directory;
        }

        public static string Picture(string directory, string name, int width, int height)
        {
            string path = Path.Combine(directory, name);
            // The new bitmap is blank and is always saved as PNG, whatever extension the name has,
            // so .jpg and .bmp files here hold PNG data.
            using (Bitmap bitmap = new Bitmap(width, height))
            {
                bitmap.Save(path, ImageFormat.Png);
            }
            return path;
        }

        /// <summary>
        /// Inserts a file as the scan does.
        /// </summary>
        public static DB_WallpaperFile Insert(string path, DateTime update)
        {
            // Only the path and the update time are set; every other field keeps what
            // DB_WallpaperFile gives it.
            DB_WallpaperFile file = new DB_WallpaperFile();
            file.FullPathFile = path;
            file.UpdateDateTime = update;
            file.Insert();
            return file;
        }

        public static Thread_Scan Scan()
        {
            Thread_Scan scan = new Thread_Scan();
            scan.Start();
            // Polls every 20 ms with no time limit, so a scan that never ends blocks the fact.
            while (scan.isAlive())
            {
                Thread.Sleep(20);
            }
            return scan;
        }
    }
}
