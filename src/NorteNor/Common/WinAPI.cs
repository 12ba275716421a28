/*
 * Reads and sets the current user's desktop background: the wallpaper file through
 * SystemParametersInfo, its position as two string registry values mapped to WallpaperPosition,
 * and the desktop colour through SetSysColors. Only the wallpaper setter asks Windows to save and
 * broadcast a change; the position setter writes registry values alone, and the colour can be set
 * but not read.
 */
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;

namespace NorteNor.Common
{
    /// <summary>
    /// Access to the Windows desktop: wallpaper file, its position and the desktop colour.
    /// </summary>
    public static class WinAPI
    {
        /// <summary>
        /// Position of the wallpaper on the desktop.
        /// </summary>
        public enum WallpaperPosition
        {
            /// <summary>
            /// FctSettings casts these numbers to and from the stored short, so renumbering changes
            /// the meaning of saved data.
            /// </summary>
            Center = 0,
            Tile = 1,
            Stretch = 2
        }

        private const int SPI_SETDESKWALLPAPER = 0x0014;
        private const int SPI_GETDESKWALLPAPER = 0x0073;
        private const int SPIF_UPDATEINIFILE = 0x01;
        private const int SPIF_SENDWININICHANGE = 0x02;
        private const int COLOR_DESKTOP = 1;
        /// <summary>
        /// Buffer length in characters, passed as uParam so the read call knows how much it may
        /// fill.
        /// </summary>
        private const int MAX_PATH = 260;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int SystemParametersInfo(int uAction, int uParam, StringBuilder lpvParam, int fuWinIni);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int SystemParametersInfo(int uAction, int uParam, string lpvParam, int fuWinIni);

        [DllImport("user32.dll")]
        private static extern bool SetSysColors(int cElements, int[] lpaElements, int[] lpaRgbValues);

        /// <summary>
        /// Full path of the desktop wallpaper file.
        /// </summary>
        public static string DesktopWallpaper
        {
            get
            {
                StringBuilder wallpaper = new StringBuilder(MAX_PATH);
                SystemParametersInfo(SPI_GETDESKWALLPAPER, MAX_PATH, wallpaper, 0);
                return wallpaper.ToString();
            }
            set
            {
                // The flags save the new path to the user profile and broadcast the change so the
                // desktop is redrawn.
                SystemParametersInfo(SPI_SETDESKWALLPAPER, 0, value, SPIF_UPDATEINIFILE | SPIF_SENDWININICHANGE);
            }
        }

        /// <summary>
        /// Position of the wallpaper, kept by Windows in HKCU\Control Panel\Desktop.
        /// </summary>
        public static WallpaperPosition DesktopWallpaperPosition
        {
            get
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Control Panel\Desktop"))
                {
                    // Values are compared as strings, so a missing value or one stored as a number
                    // falls through; Stretch wins if both are set.
                    if ("2".Equals(key.GetValue("WallpaperStyle")))
                    {
                        return WallpaperPosition.Stretch;
                    }
                    if ("1".Equals(key.GetValue("TileWallpaper")))
                    {
                        return WallpaperPosition.Tile;
                    }
                    return WallpaperPosition.Center;
                }
            }
            set
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Control Panel\Desktop"))
                {
                    // Both values are always written, so Center clears an earlier Stretch or Tile:
                    // Center 0/0, Tile 0/1, Stretch 2/0.
                    key.SetValue("WallpaperStyle", value == WallpaperPosition.Stretch ? "2" : "0");
                    key.SetValue("TileWallpaper", value == WallpaperPosition.Tile ? "1" : "0");
                }
            }
        }

        /// <summary>
        /// Background colour of the desktop.
        /// </summary>
        public static Color DesktopColor
        {
            set
            {
                // ToWin32 packs the colour as 0x00BBGGRR, so pure red becomes 0x000000FF.
                SetSysColors(1, new int[] { COLOR_DESKTOP }, new int[] { ColorTranslator.ToWin32(value) });
            }
        }
    }
}
