/*
 * Table contract adding a wallpaper directory path and a subdirectory-inclusion flag.
 */
using NorteNor.DB;

namespace NorteNor
{
  public interface IDB_WallpaperDirectories :IDBTable
  {
    string WallpaperDirectory { get; set; }
    bool WithSubDirectory { get; set; }

  }
}
