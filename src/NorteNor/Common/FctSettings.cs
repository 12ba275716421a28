using System.Collections.Generic;

namespace NorteNor.Common
{
    /// <summary>
    /// Values and conversions used by the settings and the database.
    /// </summary>
    public class FctSettings
    {
        /// <summary>
        /// Order in which the wallpapers are chosen.
        /// </summary>
        public enum TypeChange
        {
            Normal = 0,
            InverseOrder = 1,
            Random = 2
        }

        /// <summary>
        /// The short stored in the database for a position.
        /// </summary>
        public static short WallpaperPositionToShort(WinAPI.WallpaperPosition pos)
        {
            return (short)pos;
        }

        /// <summary>
        /// The position of a short stored in the database.
        /// </summary>
        public static WinAPI.WallpaperPosition ShortToWallpaperPosition(short pos)
        {
            return (WinAPI.WallpaperPosition)pos;
        }

        /// <summary>
        /// Extensions of the picture files the scan lists.
        /// </summary>
        public static List<string> getExtTab()
        {
            return new List<string> { "bmp", "gif", "jpg", "jpeg", "png" };
        }
    }
}
