using System;
using System.Drawing;

using NorteNor.DB;

namespace NorteNor
{
  /// <summary>
  /// Interface d'aide pour la table contenant les fichiers de fond d'ecran
  /// </summary>
  public interface IDB_WallpaperFile : IDBTable
  {
    string FileName { get; set; }
    string FileDirectory { get; set; }
    /// <summary>
    /// Read-only because the size comes from the file itself; null dates and dimensions mean the
    /// value was not recorded.
    /// </summary>
    long FileSize { get; }
    DateTime? AddDateTime { get; }
    DateTime? UpdateDateTime { get; set; }
    DateTime? LastUsedDateTime { get; set; }
    Color? BackgroungColor { get; set; }
    long? ImageHeight { get; set; }
    long? ImageWidth { get; set; }
    short? ImagePosition { get; set; }

  }
}
