namespace NorteNor.WindowsForms
{
    partial class FRM_List
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.TreeView TV_LstRep;
        private System.Windows.Forms.ColumnHeader CH_Wallpaper;        
        private System.Windows.Forms.ListView LV_LstWall;
        private System.Windows.Forms.ImageList imageList_TreeView;
        private System.Windows.Forms.ColumnHeader CH_SIZE;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel_File;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel_NbFile;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel_Size;
        private System.Windows.Forms.SplitContainer splitContainer_Left;
        private System.Windows.Forms.PictureBox PB_Preview;
        private System.Windows.Forms.GroupBox GP_Preview;
        private System.Windows.Forms.GroupBox GP_LstDir;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel_Infos;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FRM_List));
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.splitContainer_Left = new System.Windows.Forms.SplitContainer();
            this.GP_LstDir = new System.Windows.Forms.GroupBox();
            this.TV_LstRep = new System.Windows.Forms.TreeView();
            this.imageList_TreeView = new System.Windows.Forms.ImageList(this.components);
            this.GP_Preview = new System.Windows.Forms.GroupBox();
            this.PB_Preview = new System.Windows.Forms.PictureBox();
            this.LV_LstWall = new System.Windows.Forms.ListView();
            this.CH_Wallpaper = new System.Windows.Forms.ColumnHeader();
            this.CH_SIZE = new System.Windows.Forms.ColumnHeader();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.StatusLabel_File = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusLabel_Infos = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusLabel_NbFile = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusLabel_Size = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.splitContainer_Left.Panel1.SuspendLayout();
            this.splitContainer_Left.Panel2.SuspendLayout();
            this.splitContainer_Left.SuspendLayout();
            this.GP_LstDir.SuspendLayout();
            this.GP_Preview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Preview)).BeginInit();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.splitContainer_Left);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.LV_LstWall);
            resources.ApplyResources(this.splitContainer.Panel2, "splitContainer.Panel2");
            // 
            // splitContainer_Left
            // 
            resources.ApplyResources(this.splitContainer_Left, "splitContainer_Left");
            this.splitContainer_Left.Name = "splitContainer_Left";
            // 
            // splitContainer_Left.Panel1
            // 
            this.splitContainer_Left.Panel1.Controls.Add(this.GP_LstDir);
            resources.ApplyResources(this.splitContainer_Left.Panel1, "splitContainer_Left.Panel1");
            // 
            // splitContainer_Left.Panel2
            // 
            this.splitContainer_Left.Panel2.Controls.Add(this.GP_Preview);
            resources.ApplyResources(this.splitContainer_Left.Panel2, "splitContainer_Left.Panel2");
            // 
            // GP_LstDir
            // 
            this.GP_LstDir.Controls.Add(this.TV_LstRep);
            resources.ApplyResources(this.GP_LstDir, "GP_LstDir");
            this.GP_LstDir.Name = "GP_LstDir";
            this.GP_LstDir.TabStop = false;
            // 
            // TV_LstRep
            // 
            resources.ApplyResources(this.TV_LstRep, "TV_LstRep");
            this.TV_LstRep.HideSelection = false;
            this.TV_LstRep.ImageList = this.imageList_TreeView;
            this.TV_LstRep.Name = "TV_LstRep";
            this.TV_LstRep.StateImageList = this.imageList_TreeView;
            this.TV_LstRep.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TV_LstRep_AfterSelect);
            // 
            // imageList_TreeView
            // 
            this.imageList_TreeView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_TreeView.ImageStream")));
            this.imageList_TreeView.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_TreeView.Images.SetKeyName(0, "rep1.ico");
            this.imageList_TreeView.Images.SetKeyName(1, "rep2.ico");
            this.imageList_TreeView.Images.SetKeyName(2, "DRIVE.ICO");
            // 
            // GP_Preview
            // 
            this.GP_Preview.Controls.Add(this.PB_Preview);
            resources.ApplyResources(this.GP_Preview, "GP_Preview");
            this.GP_Preview.Name = "GP_Preview";
            this.GP_Preview.TabStop = false;
            // 
            // PB_Preview
            // 
            resources.ApplyResources(this.PB_Preview, "PB_Preview");
            this.PB_Preview.Name = "PB_Preview";
            this.PB_Preview.TabStop = false;
            // 
            // LV_LstWall
            // 
            resources.ApplyResources(this.LV_LstWall, "LV_LstWall");
            this.LV_LstWall.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.CH_Wallpaper,
            this.CH_SIZE});
            this.LV_LstWall.FullRowSelect = true;
            this.LV_LstWall.HideSelection = false;
            this.LV_LstWall.MultiSelect = false;
            this.LV_LstWall.Name = "LV_LstWall";
            this.LV_LstWall.UseCompatibleStateImageBehavior = false;
            this.LV_LstWall.View = System.Windows.Forms.View.Details;
            this.LV_LstWall.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.LV_LstWall_MouseDoubleClick);
            // 
            // CH_Wallpaper
            // 
            resources.ApplyResources(this.CH_Wallpaper, "CH_Wallpaper");
            // 
            // CH_SIZE
            // 
            resources.ApplyResources(this.CH_SIZE, "CH_SIZE");
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel_File,
            this.StatusLabel_Infos,
            this.StatusLabel_NbFile,
            this.StatusLabel_Size});
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.Name = "statusStrip";
            // 
            // StatusLabel_File
            // 
            this.StatusLabel_File.Name = "StatusLabel_File";
            this.StatusLabel_File.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.StatusLabel_File.Padding = new System.Windows.Forms.Padding(0, 0, 50, 0);
            resources.ApplyResources(this.StatusLabel_File, "StatusLabel_File");
            this.StatusLabel_File.Spring = true;
            // 
            // StatusLabel_Infos
            // 
            this.StatusLabel_Infos.Name = "StatusLabel_Infos";
            this.StatusLabel_Infos.Padding = new System.Windows.Forms.Padding(0, 0, 200, 0);
            resources.ApplyResources(this.StatusLabel_Infos, "StatusLabel_Infos");
            // 
            // StatusLabel_NbFile
            // 
            this.StatusLabel_NbFile.Margin = new System.Windows.Forms.Padding(0, 3, 30, 2);
            this.StatusLabel_NbFile.Name = "StatusLabel_NbFile";
            resources.ApplyResources(this.StatusLabel_NbFile, "StatusLabel_NbFile");
            // 
            // StatusLabel_Size
            // 
            this.StatusLabel_Size.Name = "StatusLabel_Size";
            resources.ApplyResources(this.StatusLabel_Size, "StatusLabel_Size");
            // 
            // FRM_List
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.splitContainer);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Location", global::NorteNor.Properties.Settings.Default, "WindowListPosition", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Location = global::NorteNor.Properties.Settings.Default.WindowListPosition;
            this.MinimizeBox = false;
            this.Name = "FRM_List";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FRM_List_FormClosed);
            this.Shown += new System.EventHandler(this.FRM_List_Shown);
            this.Load += new System.EventHandler(this.FRM_List_Load);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.splitContainer_Left.Panel1.ResumeLayout(false);
            this.splitContainer_Left.Panel2.ResumeLayout(false);
            this.splitContainer_Left.ResumeLayout(false);
            this.GP_LstDir.ResumeLayout(false);
            this.GP_Preview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PB_Preview)).EndInit();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
