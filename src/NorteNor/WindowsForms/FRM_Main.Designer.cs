namespace NorteNor.WindowsForms
{
    partial class FRM_Main
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox GP_Directories;
        private System.Windows.Forms.ListView LV_Directories;
        private System.Windows.Forms.ColumnHeader CH_Directory;
        private System.Windows.Forms.ColumnHeader CH_SubDirectory;
        private System.Windows.Forms.CheckBox CB_WithSubDir;
        private System.Windows.Forms.Button BT_AddDir;
        private System.Windows.Forms.Button BT_RemoveDir;
        private System.Windows.Forms.Button BT_Scan;
        private System.Windows.Forms.GroupBox GP_Wallpaper;
        private System.Windows.Forms.Label LB_TCurrent;
        private System.Windows.Forms.Label LB_Current;
        private System.Windows.Forms.Label LB_TNextChange;
        private System.Windows.Forms.Label LB_NextChange;
        private System.Windows.Forms.Button BT_Change;
        private System.Windows.Forms.CheckBox CB_Timer;
        private System.Windows.Forms.Label LB_TPosition;
        private System.Windows.Forms.Button BT_Center;
        private System.Windows.Forms.Button BT_Tile;
        private System.Windows.Forms.Button BT_Stretch;
        private System.Windows.Forms.Button BT_OpenFile;
        private System.Windows.Forms.Button BT_OpenDirectory;
        private System.Windows.Forms.Button BT_ViewList;
        private System.Windows.Forms.Label LB_Counts;
        private System.Windows.Forms.GroupBox GP_Settings;
        private System.Windows.Forms.PropertyGrid PG_Settings;
        private System.Windows.Forms.CheckBox CB_RunOnStart;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.GP_Directories = new System.Windows.Forms.GroupBox();
            this.LV_Directories = new System.Windows.Forms.ListView();
            this.CH_Directory = new System.Windows.Forms.ColumnHeader();
            this.CH_SubDirectory = new System.Windows.Forms.ColumnHeader();
            this.CB_WithSubDir = new System.Windows.Forms.CheckBox();
            this.BT_AddDir = new System.Windows.Forms.Button();
            this.BT_RemoveDir = new System.Windows.Forms.Button();
            this.BT_Scan = new System.Windows.Forms.Button();
            this.GP_Wallpaper = new System.Windows.Forms.GroupBox();
            this.LB_TCurrent = new System.Windows.Forms.Label();
            this.LB_Current = new System.Windows.Forms.Label();
            this.LB_TNextChange = new System.Windows.Forms.Label();
            this.LB_NextChange = new System.Windows.Forms.Label();
            this.BT_Change = new System.Windows.Forms.Button();
            this.CB_Timer = new System.Windows.Forms.CheckBox();
            this.LB_TPosition = new System.Windows.Forms.Label();
            this.BT_Center = new System.Windows.Forms.Button();
            this.BT_Tile = new System.Windows.Forms.Button();
            this.BT_Stretch = new System.Windows.Forms.Button();
            this.BT_OpenFile = new System.Windows.Forms.Button();
            this.BT_OpenDirectory = new System.Windows.Forms.Button();
            this.BT_ViewList = new System.Windows.Forms.Button();
            this.LB_Counts = new System.Windows.Forms.Label();
            this.GP_Settings = new System.Windows.Forms.GroupBox();
            this.PG_Settings = new System.Windows.Forms.PropertyGrid();
            this.CB_RunOnStart = new System.Windows.Forms.CheckBox();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.GP_Directories.SuspendLayout();
            this.GP_Wallpaper.SuspendLayout();
            this.GP_Settings.SuspendLayout();
            this.SuspendLayout();
            // 
            // GP_Directories
            // 
            this.GP_Directories.Controls.Add(this.LV_Directories);
            this.GP_Directories.Controls.Add(this.CB_WithSubDir);
            this.GP_Directories.Controls.Add(this.BT_AddDir);
            this.GP_Directories.Controls.Add(this.BT_RemoveDir);
            this.GP_Directories.Controls.Add(this.BT_Scan);
            this.GP_Directories.Location = new System.Drawing.Point(12, 12);
            this.GP_Directories.Name = "GP_Directories";
            this.GP_Directories.Size = new System.Drawing.Size(500, 210);
            this.GP_Directories.TabIndex = 0;
            this.GP_Directories.TabStop = false;
            this.GP_Directories.Text = "Répertoires des fonds d'écran";
            // 
            // LV_Directories
            // 
            this.LV_Directories.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.CH_Directory,
            this.CH_SubDirectory});
            this.LV_Directories.FullRowSelect = true;
            this.LV_Directories.HideSelection = false;
            this.LV_Directories.Location = new System.Drawing.Point(10, 20);
            this.LV_Directories.MultiSelect = false;
            this.LV_Directories.Name = "LV_Directories";
            this.LV_Directories.Size = new System.Drawing.Size(480, 140);
            this.LV_Directories.TabIndex = 0;
            this.LV_Directories.UseCompatibleStateImageBehavior = false;
            this.LV_Directories.View = System.Windows.Forms.View.Details;
            // 
            // CH_Directory
            // 
            this.CH_Directory.Text = "Répertoire";
            this.CH_Directory.Width = 360;
            // 
            // CH_SubDirectory
            // 
            this.CH_SubDirectory.Text = "Sous-répertoires";
            this.CH_SubDirectory.Width = 110;
            // 
            // CB_WithSubDir
            // 
            this.CB_WithSubDir.Location = new System.Drawing.Point(10, 172);
            this.CB_WithSubDir.Name = "CB_WithSubDir";
            this.CB_WithSubDir.Size = new System.Drawing.Size(175, 24);
            this.CB_WithSubDir.TabIndex = 1;
            this.CB_WithSubDir.Text = "Avec les sous-répertoires";
            this.CB_WithSubDir.UseVisualStyleBackColor = true;
            // 
            // BT_AddDir
            // 
            this.BT_AddDir.Location = new System.Drawing.Point(190, 170);
            this.BT_AddDir.Name = "BT_AddDir";
            this.BT_AddDir.Size = new System.Drawing.Size(95, 28);
            this.BT_AddDir.TabIndex = 2;
            this.BT_AddDir.Text = "Ajouter...";
            this.BT_AddDir.UseVisualStyleBackColor = true;
            this.BT_AddDir.Click += new System.EventHandler(this.BT_AddDir_Click);
            // 
            // BT_RemoveDir
            // 
            this.BT_RemoveDir.Location = new System.Drawing.Point(292, 170);
            this.BT_RemoveDir.Name = "BT_RemoveDir";
            this.BT_RemoveDir.Size = new System.Drawing.Size(95, 28);
            this.BT_RemoveDir.TabIndex = 3;
            this.BT_RemoveDir.Text = "Supprimer";
            this.BT_RemoveDir.UseVisualStyleBackColor = true;
            this.BT_RemoveDir.Click += new System.EventHandler(this.BT_RemoveDir_Click);
            // 
            // BT_Scan
            // 
            this.BT_Scan.Location = new System.Drawing.Point(395, 170);
            this.BT_Scan.Name = "BT_Scan";
            this.BT_Scan.Size = new System.Drawing.Size(95, 28);
            this.BT_Scan.TabIndex = 4;
            this.BT_Scan.Text = "Scanner";
            this.BT_Scan.UseVisualStyleBackColor = true;
            this.BT_Scan.Click += new System.EventHandler(this.BT_Scan_Click);
            // 
            // GP_Wallpaper
            // 
            this.GP_Wallpaper.Controls.Add(this.LB_TCurrent);
            this.GP_Wallpaper.Controls.Add(this.LB_Current);
            this.GP_Wallpaper.Controls.Add(this.LB_TNextChange);
            this.GP_Wallpaper.Controls.Add(this.LB_NextChange);
            this.GP_Wallpaper.Controls.Add(this.BT_Change);
            this.GP_Wallpaper.Controls.Add(this.CB_Timer);
            this.GP_Wallpaper.Controls.Add(this.LB_TPosition);
            this.GP_Wallpaper.Controls.Add(this.BT_Center);
            this.GP_Wallpaper.Controls.Add(this.BT_Tile);
            this.GP_Wallpaper.Controls.Add(this.BT_Stretch);
            this.GP_Wallpaper.Controls.Add(this.BT_OpenFile);
            this.GP_Wallpaper.Controls.Add(this.BT_OpenDirectory);
            this.GP_Wallpaper.Controls.Add(this.BT_ViewList);
            this.GP_Wallpaper.Controls.Add(this.LB_Counts);
            this.GP_Wallpaper.Location = new System.Drawing.Point(12, 230);
            this.GP_Wallpaper.Name = "GP_Wallpaper";
            this.GP_Wallpaper.Size = new System.Drawing.Size(500, 230);
            this.GP_Wallpaper.TabIndex = 1;
            this.GP_Wallpaper.TabStop = false;
            this.GP_Wallpaper.Text = "Fond d'écran";
            // 
            // LB_TCurrent
            // 
            this.LB_TCurrent.AutoSize = true;
            this.LB_TCurrent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_TCurrent.Location = new System.Drawing.Point(10, 22);
            this.LB_TCurrent.Name = "LB_TCurrent";
            this.LB_TCurrent.Text = "Actuel :";
            // 
            // LB_Current
            // 
            this.LB_Current.AutoEllipsis = true;
            this.LB_Current.Location = new System.Drawing.Point(150, 22);
            this.LB_Current.Name = "LB_Current";
            this.LB_Current.Size = new System.Drawing.Size(340, 16);
            // 
            // LB_TNextChange
            // 
            this.LB_TNextChange.AutoSize = true;
            this.LB_TNextChange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_TNextChange.Location = new System.Drawing.Point(10, 44);
            this.LB_TNextChange.Name = "LB_TNextChange";
            this.LB_TNextChange.Text = "Prochain changement :";
            // 
            // LB_NextChange
            // 
            this.LB_NextChange.Location = new System.Drawing.Point(150, 44);
            this.LB_NextChange.Name = "LB_NextChange";
            this.LB_NextChange.Size = new System.Drawing.Size(200, 16);
            // 
            // BT_Change
            // 
            this.BT_Change.Location = new System.Drawing.Point(10, 68);
            this.BT_Change.Name = "BT_Change";
            this.BT_Change.Size = new System.Drawing.Size(160, 28);
            this.BT_Change.TabIndex = 0;
            this.BT_Change.Text = "Changer maintenant";
            this.BT_Change.UseVisualStyleBackColor = true;
            this.BT_Change.Click += new System.EventHandler(this.BT_Change_Click);
            // 
            // CB_Timer
            // 
            this.CB_Timer.Checked = true;
            this.CB_Timer.Location = new System.Drawing.Point(190, 70);
            this.CB_Timer.Name = "CB_Timer";
            this.CB_Timer.Size = new System.Drawing.Size(200, 24);
            this.CB_Timer.TabIndex = 1;
            this.CB_Timer.Text = "Changement automatique";
            this.CB_Timer.UseVisualStyleBackColor = true;
            this.CB_Timer.CheckedChanged += new System.EventHandler(this.CB_Timer_CheckedChanged);
            // 
            // LB_TPosition
            // 
            this.LB_TPosition.AutoSize = true;
            this.LB_TPosition.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_TPosition.Location = new System.Drawing.Point(10, 112);
            this.LB_TPosition.Name = "LB_TPosition";
            this.LB_TPosition.Text = "Position :";
            // 
            // BT_Center
            // 
            this.BT_Center.Location = new System.Drawing.Point(90, 106);
            this.BT_Center.Name = "BT_Center";
            this.BT_Center.Size = new System.Drawing.Size(90, 28);
            this.BT_Center.TabIndex = 2;
            this.BT_Center.Tag = NorteNor.Common.WinAPI.WallpaperPosition.Center;
            this.BT_Center.Text = "Centrer";
            this.BT_Center.UseVisualStyleBackColor = true;
            this.BT_Center.Click += new System.EventHandler(this.BT_Position_Click);
            // 
            // BT_Tile
            // 
            this.BT_Tile.Location = new System.Drawing.Point(186, 106);
            this.BT_Tile.Name = "BT_Tile";
            this.BT_Tile.Size = new System.Drawing.Size(90, 28);
            this.BT_Tile.TabIndex = 3;
            this.BT_Tile.Tag = NorteNor.Common.WinAPI.WallpaperPosition.Tile;
            this.BT_Tile.Text = "Mosaïque";
            this.BT_Tile.UseVisualStyleBackColor = true;
            this.BT_Tile.Click += new System.EventHandler(this.BT_Position_Click);
            // 
            // BT_Stretch
            // 
            this.BT_Stretch.Location = new System.Drawing.Point(282, 106);
            this.BT_Stretch.Name = "BT_Stretch";
            this.BT_Stretch.Size = new System.Drawing.Size(90, 28);
            this.BT_Stretch.TabIndex = 4;
            this.BT_Stretch.Tag = NorteNor.Common.WinAPI.WallpaperPosition.Stretch;
            this.BT_Stretch.Text = "Étirer";
            this.BT_Stretch.UseVisualStyleBackColor = true;
            this.BT_Stretch.Click += new System.EventHandler(this.BT_Position_Click);
            // 
            // BT_OpenFile
            // 
            this.BT_OpenFile.Image = global::NorteNor.Properties.Resources.file_open_32x32;
            this.BT_OpenFile.Location = new System.Drawing.Point(10, 146);
            this.BT_OpenFile.Name = "BT_OpenFile";
            this.BT_OpenFile.Size = new System.Drawing.Size(155, 44);
            this.BT_OpenFile.TabIndex = 5;
            this.BT_OpenFile.Tag = NorteNor.Actions.OpenFile;
            this.BT_OpenFile.Text = "Ouvrir le fichier";
            this.BT_OpenFile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BT_OpenFile.UseVisualStyleBackColor = true;
            this.BT_OpenFile.Click += new System.EventHandler(this.BT_Action_Click);
            // 
            // BT_OpenDirectory
            // 
            this.BT_OpenDirectory.Image = global::NorteNor.Properties.Resources.folder_doc_32x32;
            this.BT_OpenDirectory.Location = new System.Drawing.Point(172, 146);
            this.BT_OpenDirectory.Name = "BT_OpenDirectory";
            this.BT_OpenDirectory.Size = new System.Drawing.Size(155, 44);
            this.BT_OpenDirectory.TabIndex = 6;
            this.BT_OpenDirectory.Tag = NorteNor.Actions.OpenDirectory;
            this.BT_OpenDirectory.Text = "Ouvrir le répertoire";
            this.BT_OpenDirectory.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BT_OpenDirectory.UseVisualStyleBackColor = true;
            this.BT_OpenDirectory.Click += new System.EventHandler(this.BT_Action_Click);
            // 
            // BT_ViewList
            // 
            this.BT_ViewList.Image = global::NorteNor.Properties.Resources.file_new_32x32;
            this.BT_ViewList.Location = new System.Drawing.Point(334, 146);
            this.BT_ViewList.Name = "BT_ViewList";
            this.BT_ViewList.Size = new System.Drawing.Size(155, 44);
            this.BT_ViewList.TabIndex = 7;
            this.BT_ViewList.Tag = NorteNor.Actions.ViewListFile;
            this.BT_ViewList.Text = "Voir la liste";
            this.BT_ViewList.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BT_ViewList.UseVisualStyleBackColor = true;
            this.BT_ViewList.Click += new System.EventHandler(this.BT_Action_Click);
            // 
            // LB_Counts
            // 
            this.LB_Counts.Location = new System.Drawing.Point(10, 202);
            this.LB_Counts.Name = "LB_Counts";
            this.LB_Counts.Size = new System.Drawing.Size(480, 16);
            // 
            // GP_Settings
            // 
            this.GP_Settings.Controls.Add(this.PG_Settings);
            this.GP_Settings.Location = new System.Drawing.Point(524, 12);
            this.GP_Settings.Name = "GP_Settings";
            this.GP_Settings.Size = new System.Drawing.Size(364, 418);
            this.GP_Settings.TabIndex = 2;
            this.GP_Settings.TabStop = false;
            this.GP_Settings.Text = "Paramètres";
            // 
            // PG_Settings
            // 
            this.PG_Settings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PG_Settings.Name = "PG_Settings";
            this.PG_Settings.TabIndex = 0;
            this.PG_Settings.ToolbarVisible = false;
            // 
            // CB_RunOnStart
            // 
            this.CB_RunOnStart.Location = new System.Drawing.Point(530, 436);
            this.CB_RunOnStart.Name = "CB_RunOnStart";
            this.CB_RunOnStart.Size = new System.Drawing.Size(250, 24);
            this.CB_RunOnStart.TabIndex = 3;
            this.CB_RunOnStart.Text = "Démarrer avec la session";
            this.CB_RunOnStart.UseVisualStyleBackColor = true;
            this.CB_RunOnStart.CheckedChanged += new System.EventHandler(this.CB_RunOnStart_CheckedChanged);
            // 
            // notifyIcon
            // 
            this.notifyIcon.Text = "NorteNor";
            this.notifyIcon.Visible = true;
            this.notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.Description = "Choisir un répertoire de fonds d'écran";
            // 
            // FRM_Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 472);
            this.Controls.Add(this.GP_Directories);
            this.Controls.Add(this.GP_Wallpaper);
            this.Controls.Add(this.GP_Settings);
            this.Controls.Add(this.CB_RunOnStart);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FRM_Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "NorteNor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FRM_Main_FormClosing);
            this.Load += new System.EventHandler(this.FRM_Main_Load);
            this.GP_Directories.ResumeLayout(false);
            this.GP_Wallpaper.ResumeLayout(false);
            this.GP_Wallpaper.PerformLayout();
            this.GP_Settings.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
