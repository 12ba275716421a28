/*
 * Mouse actions stored as short: none, open application, change wallpaper.
 */
namespace NorteNor.Common
{
  public enum MouseAction : short
  {
    None = 0,
    OpenApplication = 1,
    ChangeWallpaper = 2
  }
}
