/*
 * Runs the main window of a wallpaper changer. It lists the wallpaper directories kept in the
 * database, lets the user add or remove them, opens a separate scan window, and applies positions
 * and actions to the current picture. The constructor opens the database before Load reads from
 * it. ChangeWallpaper is the single path for a change from the button, the tray double-click and
 * the timer's event. It picks a record, shows it, marks it used, and publishes it through the
 * CurrentDesktopWallpaper singleton. The form listens to that singleton and to the
 * Thread_TimerChange singleton to keep its labels and tray icon current.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using NorteNor.ApplicationThreads;
using NorteNor.Common;
using NorteNor.DB;
using NorteNor.Events;

namespace NorteNor.WindowsForms
{
    /// <summary>
    /// Main window: wallpaper directories, scan, change of the wallpaper and settings
    /// </summary>
    public partial class FRM_Main : Form
    {
        /// <summary>
        /// Tray icons, indexed by TypeIconTray
        /// </summary>
        private Icon[] _iconTray;

        /// <summary>
        /// Main window, opened on the database beside the executable
        /// </summary>
        public FRM_Main()
        {
            InitializeComponent();

            ComponentResourceManager resources = new ComponentResourceManager(typeof(FRM_Main));
            // The order of this array has to follow the numeric values of TypeIconTray, because
            // TimerChange_StateEvent casts the enum to int to pick an entry.
            _iconTray = new Icon[]
            {
                (Icon)resources.GetObject("IconTimerChangeEnabled"),
                (Icon)resources.GetObject("IconTimerChangeDisable")
            };

            // The database is opened here rather than in Load, because FRM_Main_Load reads the
            // directories and counts right away.
            OpenDatabase(Path.Combine(Application.StartupPath, "NorteNor.db"));
        }

        /// <summary>
        /// Opens the database, creating the file and its tables on the first start
        /// </summary>
        /// <param name="fileName">Database file</param>
        internal static void OpenDatabase(string fileName)
        {
            bool isCreated;

            // The file name has to be set before CreateDatabaseFile and Open, which both work on
            // it.
            DBDatabase.Instance.DatabaseFileName = fileName;
            DBDatabase.Instance.CreateDatabaseFile(out isCreated);
            DBDatabase.Instance.Open();

            // Tables are made only when CreateDatabaseFile reports a new file; an existing file is
            // opened as it is.
            if (isCreated)
            {
                new DB_WallpaperDirectories().CreateTable();
                new DB_WallpaperFile().CreateTable();
                new DB_WallpaperInfos().CreateTable();
            }
        }

        /// <summary>
        /// Shows the next unused wallpaper; when every file has been used, a new round starts
        /// </summary>
        internal static void ChangeWallpaper()
        {
            DB_WallpaperFile wallpaper = new DB_WallpaperFile();

            // With no wallpaper records at all, nothing changes: the desktop, the current record
            // and the timer stay as they were, as ChangeNowDoesNothingWithoutWallpapers checks.
            if (wallpaper.Count() == 0)
            {
                return;
            }

            // When every record has been used, the last-used dates are reset so a new round
            // starts. For example, with a.png and b.png both used, Count_Free is 0, a.png is shown
            // again and Count_Free ends at 1.
            if (wallpaper.Count_Free() == 0)
            {
                wallpaper.Reset_LastUsedDate(wallpaper.Count_NotFree());
            }

            // Which record is loaded depends on TypeChange: in the tests, Normal gives a.png
            // before b.png and InverseOrder gives the other end.
            wallpaper.FillOneWallpaper(Properties.Settings.Default.TypeChange);
            wallpaper.ShowWallpaper();
            // Storing the date takes this record out of the free pool, so the next call picks
            // another one until the round ends.
            wallpaper.LastUsedDateTime = DateTime.Now;
            wallpaper.Update_LastUsedDate();

            // Other members read this record: BT_Position_Click applies positions to it and
            // CurrentDesktop_Change shows its path.
            CurrentDesktopWallpaper.Instance.CurrentDBWallpaper = wallpaper;
            // Runs for every change, manual or timed, so the timer's last change is always this
            // one.
            Thread_TimerChange.Instance.Reset_LastChange();
        }

        private void FRM_Main_Load(object sender, EventArgs e)
        {
            // The grid edits Settings.Default directly; the edits persist only through the Save in
            // FRM_Main_FormClosing.
            PG_Settings.SelectedObject = Properties.Settings.Default;
            CB_RunOnStart.Checked = FctRegistry.isRunOnStart();
            LoadDirectories();

            // The first desktop update raises CurrentDesktopChange, which fills the counts.
            CurrentDesktopWallpaper.Instance.CurrentDesktopChange += new EventHandler<CurrentDesktopChangeEventArgs>(CurrentDesktop_Change);
            // If the handler were attached after this call, LB_Current and LB_Counts would stay
            // empty until the next desktop change.
            CurrentDesktopWallpaper.Instance.UpdateDesktopInformations();

            // Timed changes go through the same handler as the Change button, and so through
            // ChangeWallpaper.
            Thread_TimerChange.Instance.ChangeWallpaper += new EventHandler(BT_Change_Click);
            Thread_TimerChange.Instance.StateEvent += new EventHandler<ChangeStateEventArgs>(TimerChange_StateEvent);
            Thread_TimerChange.Instance.SetNextChangeDateTime += new EventHandler<NextChangeEventArgs>(TimerChange_SetNextChangeDateTime);
            // The timer starts only after all three handlers are attached, so none of its events
            // are lost; its state follows CB_Timer.
            Thread_TimerChange.Instance.Enabled(CB_Timer.Checked);
        }

        private void FRM_Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Fill the list with the wallpaper directories
        /// </summary>
        private void LoadDirectories()
        {
            // The list is rebuilt from the database after every add and remove, so it is cleared
            // first.
            LV_Directories.Items.Clear();

            foreach (IDB_WallpaperDirectories directory in new DB_WallpaperDirectories().getAll())
            {
                ListViewItem item = LV_Directories.Items.Add(directory.WallpaperDirectory);
                item.SubItems.Add(directory.WithSubDirectory ? "Oui" : "Non");
                // The record is kept on the item so BT_RemoveDir_Click can call Remove on it
                // without another lookup.
                item.Tag = directory;
            }
        }

        /// <summary>
        /// Show the number of wallpapers, of those still unused and of their directories
        /// </summary>
        private void RefreshCounts()
        {
            DB_WallpaperFile files = new DB_WallpaperFile();

            // Each call runs three separate counts. With two scanned files both already used, the
            // label shows 2 wallpapers and 0 unused.
            LB_Counts.Text = string.Format("Fonds d'écran : {0}     Non utilisés : {1}     Répertoires : {2}",
                files.Count(), files.Count_Free(), files.CountDistinctDirectories());
        }

        private void BT_AddDir_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            try
            {
                // A rejected directory raises DB_WallpaperDirectoriesException, whose message is
                // shown as information. No files are scanned here; that is left to BT_Scan_Click.
                new DB_WallpaperDirectories(folderBrowserDialog.SelectedPath, CB_WithSubDir.Checked).Insert();
            }
            catch (DB_WallpaperDirectoriesException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            LoadDirectories();
        }

        private void BT_RemoveDir_Click(object sender, EventArgs e)
        {
            // Only the first selected directory is removed, even when several are selected.
            if (LV_Directories.SelectedItems.Count > 0)
            {
                ((IDB_WallpaperDirectories)LV_Directories.SelectedItems[0].Tag).Remove();
                LoadDirectories();
            }
        }

        private void BT_Scan_Click(object sender, EventArgs e)
        {
            FRM_Scan scan = new FRM_Scan();
            // The scan window is modeless, so the counts are refreshed when it is closed and
            // disposed, not when Show returns.
            scan.Disposed += delegate { RefreshCounts(); };
            scan.Show();
        }

        private void BT_Change_Click(object sender, EventArgs e)
        {
            ChangeWallpaper();
        }

        private void BT_Position_Click(object sender, EventArgs e)
        {
            // Nothing happens when the desktop picture is not a database record, for example one
            // set outside the program.
            if (CurrentDesktopWallpaper.Instance.CurrentDBWallpaper != null)
            {
                // The button's Tag holds the position. RefreshWallpaper applies it and stores it
                // for that picture size and screen size, as ChangeTests checks.
                CurrentDesktopWallpaper.Instance.CurrentDBWallpaper.RefreshWallpaper((WinAPI.WallpaperPosition)((Control)sender).Tag);
            }
        }

        private void BT_Action_Click(object sender, EventArgs e)
        {
            // Several buttons share this handler; each one's Tag holds the Actions value to run.
            ManageAction.ExecAction((Actions)((Control)sender).Tag);
        }

        private void CB_Timer_CheckedChanged(object sender, EventArgs e)
        {
            Thread_TimerChange.Instance.Enabled(CB_Timer.Checked);
        }

        private void CB_RunOnStart_CheckedChanged(object sender, EventArgs e)
        {
            FctRegistry.SetRunAsStart(CB_RunOnStart.Checked);
        }

        private void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            // Any other TrayDoubleClick value does nothing.
            switch (Properties.Settings.Default.TrayDoubleClick)
            {
                case MouseAction.OpenApplication:
                    // Show, then restore, then Activate brings back a window that was hidden or
                    // minimized.
                    Show();
                    WindowState = FormWindowState.Normal;
                    Activate();
                    break;

                case MouseAction.ChangeWallpaper:
                    ChangeWallpaper();
                    break;
            }
        }

        private void CurrentDesktop_Change(object sender, CurrentDesktopChangeEventArgs e)
        {
            DB_WallpaperFile current = CurrentDesktopWallpaper.Instance.CurrentDBWallpaper;

            // When the desktop picture is not a known record, the raw path reported for the
            // desktop is shown instead.
            LB_Current.Text = current != null ? current.FullPathFile : CurrentDesktopWallpaper.Instance.CurrentWallpaper;
            RefreshCounts();
        }

        private void TimerChange_StateEvent(object sender, ChangeStateEventArgs e)
        {
            // A true state selects the enabled icon, a false state the disabled one.
            notifyIcon.Icon = _iconTray[(int)(e.State ? TypeIconTray.TimerChangeEnabled : TypeIconTray.TimerChangeDisable)];
        }

        private void TimerChange_SetNextChangeDateTime(object sender, NextChangeEventArgs e)
        {
            LB_NextChange.Text = FctTime.FormatDateTime(e.NextChange);
        }
    }
}
