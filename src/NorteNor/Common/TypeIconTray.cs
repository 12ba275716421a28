/*
 * Two tray icon states: timer change enabled (0) or disabled (1).
 */
using System.Windows.Forms;


namespace NorteNor.Common
{
  public enum TypeIconTray
  {
    TimerChangeEnabled = 0,
    TimerChangeDisable = 1
  }
}
