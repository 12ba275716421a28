/*
 * Shows stored wallpapers as a directory tree beside a file list, a preview and a status bar. On
 * load the tree is restored from a saved file or, failing that, rebuilt from the database's
 * distinct directories. Selecting a node fills the list through LoadListWall, and selecting a file
 * updates the status labels and the preview. _currentTotalSize carries a folder's total from
 * LoadListWall to ViewFullPathFile. Handlers added in Load run after those wired in
 * InitializeComponent, so they see the reloaded list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FilesFunction.Common;

namespace NorteNor.WindowsForms
{
    /// <summary>
    /// Window listing the wallpapers by directory
    /// </summary>
    public partial class FRM_List : Form
    {
        /// <summary>
        /// Total size of the files of the selected directory
        /// </summary>
        private long _currentTotalSize;

        /// <summary>
        /// Access to the wallpaper files
        /// </summary>
        private DB_WallpaperFile _wallFile = new DB_WallpaperFile();

        /// <summary>
        /// Window listing the wallpapers by directory
        /// </summary>
        public FRM_List()
        {
            InitializeComponent();
        }

        private void FRM_List_Load(object sender, EventArgs e)
        {
            try
            {
                // If reading the stored size throws NullReferenceException, the size from
                // InitializeComponent is kept.
                Size = Properties.Settings.Default.WindowList_Size;
            }
            catch (NullReferenceException)
            {
            }

            splitContainer_Left.Dock = DockStyle.Fill;
            TV_LstRep.Dock = DockStyle.Fill;
            LV_LstWall.Dock = DockStyle.Fill;
            PB_Preview.Dock = DockStyle.Fill;
            GP_Preview.Dock = DockStyle.Fill;
            GP_LstDir.Dock = DockStyle.Fill;

            // Added after the designer's Shown and AfterSelect handlers, so these run once
            // LoadListWall has filled the list and the total.
            Shown += new EventHandler(ViewFullPathFile);
            LV_LstWall.SelectedIndexChanged += new EventHandler(ViewFullPathFile);
            TV_LstRep.AfterSelect += new TreeViewEventHandler(ViewFullPathFile);
            TV_LstRep.AfterSelect += new TreeViewEventHandler(ViewPreviewImage);

            // Starts at -1 so that, with no saved tree file, the database rebuild below runs; any
            // non-zero loadTree result also triggers it.
            int loadResult = -1;
            if (Files.FileExist(jhTreeViewTools.TreeView_LoadAndSave.FileName))
            {
                TV_LstRep.Nodes.Clear();
                loadResult = jhTreeViewTools.TreeView_LoadAndSave.loadTree(TV_LstRep);
            }

            if (loadResult != 0)
            {
                FillTreeView(_wallFile.ListDistinctDirectories(), TV_LstRep, true);
            }
        }

        /// <summary>
        /// Fill the tree view with a list of directories
        /// </summary>
        /// <param name="theLstRep">List of directories</param>
        /// <param name="theTreeView">Filled tree view</param>
        /// <param name="theExpandAll">Expand all the nodes</param>
        private void FillTreeView(List<string> theLstRep, TreeView theTreeView, bool theExpandAll)
        {
            this.Cursor = Cursors.WaitCursor;

            TreeNode[] foundNodes;
            TreeNode parentNode = null;

            theLstRep.Sort();
            theTreeView.BeginUpdate();
            theTreeView.Nodes.Clear();

            foreach (string directory in theLstRep)
            {
                // Each directory is walked segment by segment. Every node's Name is the path built
                // so far by Files.CheckPath, and its Text is the segment alone, e.g. C:, Pics,
                // Sea.
                string[] parts = directory.Split('\\');
                string currentPath = "";
                string previousPath = "";
                parentNode = null;

                foreach (string part in parts)
                {
                    previousPath = currentPath;
                    currentPath = Files.CheckPath(currentPath, part);
                    // A bare drive such as C: gets a trailing backslash, so its key reads like a
                    // root path.
                    if (currentPath.EndsWith(":"))
                    {
                        currentPath += '\\';
                    }

                    // The parent is found by the previous segment's key. For the first segment
                    // there is none, so this finds a node only if the drive was added for an
                    // earlier directory.
                    if (!string.IsNullOrEmpty(previousPath))
                    {
                        foundNodes = theTreeView.Nodes.Find(previousPath, true);
                    }
                    else
                    {
                        foundNodes = theTreeView.Nodes.Find(currentPath, true);
                    }

                    if (foundNodes.Length > 0)
                    {
                        parentNode = foundNodes[0];
                    }

                    foundNodes = theTreeView.Nodes.Find(currentPath, true);
                    // A null parent happens only at an unseen drive, which becomes a root node
                    // with image 2. Otherwise a child is added only if its key is absent, so
                    // shared prefixes appear once.
                    if (parentNode == null)
                    {
                        TreeNode driveNode = theTreeView.Nodes.Add(currentPath, part);
                        driveNode.ImageIndex = 2;
                        driveNode.SelectedImageIndex = 2;
                    }
                    else if (foundNodes.Length == 0)
                    {
                        parentNode.Nodes.Add(currentPath, part);
                    }
                }
            }

            if (theExpandAll)
            {
                theTreeView.ExpandAll();
            }
            theTreeView.EndUpdate();

            // Selecting the first root raises AfterSelect, which loads its files and refreshes the
            // status bar.
            if (theTreeView.Nodes.Count > 0)
            {
                theTreeView.SelectedNode = theTreeView.Nodes[0];
            }

            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Load the wallpapers of a directory in the list
        /// </summary>
        /// <param name="theRep">Directory</param>
        private void LoadListWall(string theRep)
        {
            LV_LstWall.BeginUpdate();
            LV_LstWall.Items.Clear();

            // Each entry is cast to DB_WallpaperFile, so the returned list must hold only that
            // type.
            List<IDB_WallpaperFile> wallpapers = _wallFile.getListWallpaper(theRep);
            _currentTotalSize = 0L;

            for (int i = 0; i < wallpapers.Count; i++)
            {
                DB_WallpaperFile wallpaper = (DB_WallpaperFile)wallpapers[i];
                string fileName = wallpaper.FileName;
                long fileSize = wallpaper.FileSize;

                ListViewItem item = LV_LstWall.Items.Add(fileName, fileName);
                item.Tag = wallpaper;
                _currentTotalSize += fileSize;

                FilesFunction.Common.Size size = new FilesFunction.Common.Size(fileSize);
                item.SubItems.Add(size.ToString());
            }

            // Selecting the first item comes after the loop, so the SelectedIndexChanged handler
            // sees the complete total.
            if (LV_LstWall.Items.Count > 0)
            {
                LV_LstWall.Items[0].Selected = true;
                LV_LstWall.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            }

            LV_LstWall.EndUpdate();
        }

        private void FRM_List_Shown(object sender, EventArgs e)
        {
            if (TV_LstRep.SelectedNode != null)
            {
                LoadListWall(TV_LstRep.SelectedNode.Name);
            }
        }

        /// <summary>
        /// Show the full path of the selected file and its preview
        /// </summary>
        private void ViewFullPathFile(object sender, EventArgs e)
        {
            try
            {
                // FullPath joins node Text values with backslashes. Roots carry the drive text
                // (C:), so C:\Pics plus the file name gives the file's full path.
                if (LV_LstWall.SelectedItems.Count > 0)
                {
                    string fullPath = Files.CheckPath(TV_LstRep.SelectedNode.FullPath, LV_LstWall.SelectedItems[0].Text);
                    StatusLabel_File.Text = fullPath;

                    // A single item takes the singular resource word; two or more take the plural.
                    if (LV_LstWall.Items.Count == 1)
                    {
                        StatusLabel_NbFile.Text = LV_LstWall.Items.Count.ToString() + " " + RessourceApp.MessageApp.FILE.ToLowerInvariant();
                    }
                    else
                    {
                        StatusLabel_NbFile.Text = LV_LstWall.Items.Count.ToString() + " " + RessourceApp.MessageApp.FILES.ToLowerInvariant();
                    }

                    StatusLabel_Size.Text = new FilesFunction.Common.Size(_currentTotalSize).ToString();
                    // A missing or unreadable file shows the error image; the previous preview is
                    // released once replaced.
                    System.Drawing.Image previous = PB_Preview.Image;
                    PB_Preview.Image = System.Drawing.Image.FromFile(fullPath);
                    // The error image belongs to the control and is never disposed.
                    if (previous != null && previous != PB_Preview.ErrorImage)
                    {
                        previous.Dispose();
                    }
                }
                else if (TV_LstRep.SelectedNode != null)
                {
                    // With no file selected, only the directory is shown; the other labels are
                    // reset.
                    StatusLabel_File.Text = Files.CheckPath(TV_LstRep.SelectedNode.FullPath);
                    StatusLabel_NbFile.Text = RessourceApp.MessageApp.NO_FILES;
                    StatusLabel_Size.Text = "";
                    StatusLabel_Infos.Text = "";
                }
            }
            catch (Exception ex) when (ex is System.IO.FileNotFoundException || ex is OutOfMemoryException)
            {
                PB_Preview.Image = PB_Preview.ErrorImage;
            }
        }

        /// <summary>
        /// Show the preview only when the directory holds files
        /// </summary>
        private void ViewPreviewImage(object sender, EventArgs e)
        {
            // Runs after LoadListWall on the same AfterSelect, so the count is the new
            // directory's; an empty directory collapses the preview pane.
            if (LV_LstWall.Items.Count > 0)
            {
                splitContainer_Left.Panel2Collapsed = false;
                return;
            }
            splitContainer_Left.Panel2Collapsed = true;
        }

        private void TV_LstRep_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (TV_LstRep.SelectedNode != null)
            {
                LoadListWall(e.Node.Name);
            }
        }

        private void LV_LstWall_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (LV_LstWall.SelectedItems.Count > 0)
            {
                Files.Launch(Files.CheckPath(TV_LstRep.SelectedNode.FullPath, LV_LstWall.SelectedItems[0].Text));
            }
        }

        private void FRM_List_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The size is saved on every close, but the tree is written only when no tree file
            // exists, so an existing one is not overwritten.
            Properties.Settings.Default.WindowList_Size = Size;
            Properties.Settings.Default.Save();

            if (!Files.FileExist(jhTreeViewTools.TreeView_LoadAndSave.FileName))
            {
                jhTreeViewTools.TreeView_LoadAndSave.saveTree(TV_LstRep);
            }
        }
    }
}
