/*
 * Sends an Actions value to its handler. Opening a file or directory goes to the shared
 * CurrentDesktopWallpaper instance. The list view opens a new FRM_List window only when the
 * wallpaper database holds at least one file. Any other value matches no case and does nothing.
 */
using System;
using NorteNor.WindowsForms;

namespace NorteNor
{
    /// <summary>
    /// Class to manage the action events
    /// </summary>
    class ManageAction
    {
        /// <summary>
        /// Execute a action
        /// </summary>
        /// <param name="act">Executed action</param>
        public static void ExecAction(Actions act)
        {
            switch (act)
            {
                case Actions.OpenFile:
                    CurrentDesktopWallpaper.Instance.OpenFile();
                    break;

                case Actions.OpenDirectory:
                    CurrentDesktopWallpaper.Instance.OpenDirectory();
                    break;

                case Actions.ViewListFile:
                    if (new DB_WallpaperFile().Count() > 0)
                    {
                        new FRM_List().Show();
                    }
                    break;
            }
        }
    }
}
