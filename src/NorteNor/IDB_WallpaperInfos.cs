using System.Windows.Forms;

using NorteNor.DB;

namespace NorteNor
{
  /// <summary>
  /// Interface d'aide pour la table contenant les informations du fond d'ecran
  /// </summary>
  public interface IDB_WallpaperInfos : IDBTable
  {
    
    /// <summary>
    /// Hauteur de l'image
    /// </summary>
    long? ImageHeight { get; set; }
    /// <summary>
    /// Largeur de l'image
    /// </summary>
    long? ImageWidth { get; set; }
    /// <summary>
    /// Hauteur de l'ecran
    /// </summary>
    long? ScreenHeight { get; set; }
    /// <summary>
    /// Largeur de l'ecran
    /// </summary>
    long? ScreenWidth { get; set; }
    /// <summary>
    /// Position de l'image
    /// </summary>
    short? ImagePosition { get; set; }
  }
}
