/*
 * Shows the progress of a Thread_Scan worker in a small form and in a tray icon chart, and removes
 * the form when the worker ends. The load handler greys the system menu's Close item, hides the
 * form by opacity if the settings ask for it, starts the scan and enables a 200 ms timer. Each
 * ChangeStatus event is passed through Invoke to ViewStatus, which updates the labels, the
 * progress bar and the tray chart. User closing is always cancelled, so the form goes away only
 * when the timer finds the thread no longer alive and disposes it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Framework.Controls;


namespace NorteNor.WindowsForms
{
    /// <summary>
    /// Description résumée de FRM_Scan.
    /// </summary>
    public class FRM_Scan : System.Windows.Forms.Form
    {
        private Framework.Controls.XpProgressBar ProgressBar;
        private Label LB_Dir;
        private Label LB_Message;
        private System.Windows.Forms.Timer timerCloseWin;
        private System.Windows.Forms.NotifyIcon notifyIconProgress;
        private Label LB_File;
        private Label LB_TDir;
        private Label LB_TFile;
        private Button BT_Hide;

        // //////////////
        // The Scan Object 
        // //////////////
        private ApplicationThreads.Thread_Scan _scan =
            new ApplicationThreads.Thread_Scan();
        /// <summary>
        /// Draws two bars on notifyIconProgress: the first blinks on each status update, the second
        /// shows the percentage.
        /// </summary>
        private System.Windows.Forms.NotifyIconChart _notifyIconChart = new System.Windows.Forms.NotifyIconChart();


        // //////////////
        // Constructeur
        // //////////////
        public FRM_Scan()
        {
            // Must run first, since it creates the controls configured below.
            InitializeComponent();

            ProgressBar.Text = "";
            ProgressBar.Position = 0;

            // //////////////
            // Notify Icon Chart
            // //////////////        
            _notifyIconChart.NotifyIconObject = this.notifyIconProgress;
            _notifyIconChart.ChartType = System.Windows.Forms.NotifyIconChart.ChartTypeEnum.twoBars;
            _notifyIconChart.Color1 = Color.Blue;
            _notifyIconChart.Color2 = Color.Red;
            notifyIconProgress.DoubleClick += new System.EventHandler(this.notifyIconProgress_DoubleClick);
            // //////////////
            // Binding
            // //////////////
            _scan.ChangeStatus += new EventHandler<ApplicationThreads.StatusEventArgs>(scan_ChangeStatus);
        }
        /// <summary>
        /// Hiding sets Opacity to 0 instead of calling Hide, so the form keeps running; WinForms
        /// clamps the 100 set here to full opacity.
        /// </summary>
        private void notifyIconProgress_DoubleClick(object sender, EventArgs e)
        {
            // if the window was hidden => show it
            if (Opacity == 0)
            { Opacity = 100; }
        }


        // ////////////
        // Enable/disable CLOSE button 
        // ////////////
        const int SC_CLOSE = 0xF060;
        /// <summary>
        /// Passed to EnableMenuItem with SC_CLOSE in the load handler to grey the Close item of the
        /// window's system menu.
        /// </summary>
        const int MF_GRAYED = 0x00000001;
        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);
        [DllImport("user32.dll")]
        static extern int EnableMenuItem(IntPtr hMenu, int wIDEnableItem, int wEnable);


        // ////////////
        // Hide the window
        // ////////////
        private void BT_Hide_Click(object sender, EventArgs e)
        {
            this.Opacity = 0;
        }

        // ////////////
        // On closing  cancel action to close strames
        // ////////////
        private void FRM_Scan_FormClosing(object sender, FormClosingEventArgs e)
        {
            //Disable action close windows
            e.Cancel = true;
        }
        // ////////////
        // On Load => launch thread
        // ////////////
        private void FRM_Scan_Load(object sender, System.EventArgs e)
        {
            // to desactive the close button                                                        
            EnableMenuItem(GetSystemMenu(this.Handle, false), SC_CLOSE, MF_GRAYED);

            // if the setting say to hide the windows on launching
            if (Properties.Settings.Default.ScanWindowsVisible == false)
            {
                // The form starts invisible but stays open, so the tray icon double-click can
                // still show it.
                this.Opacity = 0;
            }

            // Launch Scan
            _scan.Start();

            // Launch timer activit            
            timerCloseWin.Enabled = true;
        }

        // ////////////
        // Changing value of the status
        // ////////////
        private void scan_ChangeStatus(object sender, ApplicationThreads.StatusEventArgs e)
        {
            // Control.Invoke runs ViewStatus on the thread that owns the form and waits for it, so
            // controls are only touched on that thread whichever thread raises ChangeStatus.
            ViewStats showStats = new ViewStats(ViewStatus);
            this.Invoke(showStats, new object[] { e.Position, e.MaxPostion, e.Message, e.Directory, e.File });
        }

        // ////////////
        // Refresh Screen
        // ////////////
        delegate void ViewStats(int pos, int max, string msg, string dir, string file);
        private void ViewStatus(int pos, int max, string message, string dir, string file)
        {
            // Stays 0 when max is 1 or less, so the tray chart's second bar shows 0 in that case.
            int val = 0;

            LB_Message.Text = " -  " + message + "  - ";

            // if directory  empty
            if (String.IsNullOrEmpty(dir))
            {
                LB_TDir.Visible = false;
                LB_Dir.Text = String.Empty;
            }
            // if directory not empty
            else
            {
                LB_TDir.Visible = true;
                LB_Dir.Text = dir;
            }

            if (String.IsNullOrEmpty(file))
            {
                LB_TFile.Visible = false;
                LB_File.Text = String.Empty;
            }
            else
            {
                LB_TFile.Visible = true;
                LB_File.Text = file;
            }

            // PositionMax is written only when it changes and before Position is set.
            if (ProgressBar.PositionMax != max)
            {
                ProgressBar.PositionMax = max;
            }
            ProgressBar.Position = pos;

            // pour éviter /0 et ne pas afficher cela quand démarrage
            if (max > 1)
            {
                // Integer percentage: pos 37 and max 150 give 3700 / 150 = 24, shown as "37 / 150
                // ( 24 % )".
                val = (pos * 100) / max;
                ProgressBar.Text = pos.ToString()
                                        + " / "
                                        + max.ToString()
                                        + "     ( "
                                        + val.ToString()
                                        + " % )";
            }
            else
            {
                ProgressBar.Text = "";
            }
            ProgressBar.Refresh();


            notifyIconProgress.Text = message;
            // Value1 alternates between 33 and 0 on each status event, making the first tray bar
            // blink while updates arrive.
            if (_notifyIconChart.Value1 == 0)
            {
                _notifyIconChart.Value1 = 33;
            }
            else
            {
                _notifyIconChart.Value1 = 0;
            }
            _notifyIconChart.Value2 = val;
        }


        // ////////////
        // Close the form if the thread is no more alive
        // ////////////
        private void timerCloseWin_Tick(object sender, System.EventArgs e)
        {
            // Polled every 200 ms; Dispose is used because a Close would be cancelled by
            // FRM_Scan_FormClosing.
            if (!_scan.isAlive())
            {
                //close window
                this.Dispose();
            }
        }


        /// <summary>
        /// Liste des composants gérés par ce composant.
        /// </summary>
        private System.ComponentModel.IContainer components;

        // ////////////
        // Envoie dispose
        // ////////////
        protected override void Dispose(bool disposing)
        {
            // components owns the timer and the tray icon, so disposing it stops the timer and
            // removes the icon from the notification area.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // ////////////
        // Initialisation des composants
        // ////////////
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FRM_Scan));
            this.LB_Dir = new Label();
            this.LB_Message = new Label();
            this.timerCloseWin = new System.Windows.Forms.Timer(this.components);
            this.notifyIconProgress = new System.Windows.Forms.NotifyIcon(this.components);
            this.LB_File = new Label();
            this.ProgressBar = new Framework.Controls.XpProgressBar();
            this.LB_TDir = new Label();
            this.LB_TFile = new Label();
            this.BT_Hide = new Button();
            this.SuspendLayout();
            // 
            // LB_Dir
            // 
            this.LB_Dir.AutoEllipsis = true;
            this.LB_Dir.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.LB_Dir.Location = new System.Drawing.Point(97, 42);
            this.LB_Dir.Name = "LB_Dir";
            this.LB_Dir.Size = new System.Drawing.Size(300, 15);
            this.LB_Dir.TabIndex = 5;
            this.LB_Dir.Text = "...";
            // 
            // LB_Message
            // 
            this.LB_Message.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_Message.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.LB_Message.Location = new System.Drawing.Point(11, 9);
            this.LB_Message.Name = "LB_Message";
            this.LB_Message.Size = new System.Drawing.Size(386, 18);
            this.LB_Message.TabIndex = 4;
            this.LB_Message.Text = "Message";
            this.LB_Message.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // timerCloseWin
            // 
            this.timerCloseWin.Interval = 200;
            this.timerCloseWin.Tick += new System.EventHandler(this.timerCloseWin_Tick);
            // 
            // notifyIconProgress
            // 
            this.notifyIconProgress.Text = "notifyIcon1";
            this.notifyIconProgress.Visible = true;
            // 
            // LB_File
            // 
            this.LB_File.AutoEllipsis = true;
            this.LB_File.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.LB_File.Location = new System.Drawing.Point(97, 60);
            this.LB_File.Name = "LB_File";
            this.LB_File.Size = new System.Drawing.Size(300, 16);
            this.LB_File.TabIndex = 6;
            this.LB_File.Text = "...";
            // 
            // ProgressBar
            // 
            this.ProgressBar.ColorBackGround = System.Drawing.Color.White;
            this.ProgressBar.ColorBarBorder = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(240)))), ((int)(((byte)(170)))));
            this.ProgressBar.ColorBarCenter = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(150)))), ((int)(((byte)(10)))));
            this.ProgressBar.ColorText = System.Drawing.Color.Black;
            this.ProgressBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ProgressBar.Location = new System.Drawing.Point(12, 89);
            this.ProgressBar.Name = "ProgressBar";
            this.ProgressBar.Position = 50;
            this.ProgressBar.PositionMax = 100;
            this.ProgressBar.PositionMin = 0;
            this.ProgressBar.Size = new System.Drawing.Size(294, 34);
            this.ProgressBar.TabIndex = 0;
            this.ProgressBar.Text = "Message";
            // 
            // LB_TDir
            // 
            this.LB_TDir.AutoSize = true;
            this.LB_TDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_TDir.Location = new System.Drawing.Point(20, 42);
            this.LB_TDir.Name = "LB_TDir";
            this.LB_TDir.Size = new System.Drawing.Size(74, 13);
            this.LB_TDir.TabIndex = 7;
            this.LB_TDir.Text = "Répertoire :";
            // 
            // LB_TFile
            // 
            this.LB_TFile.AutoSize = true;
            this.LB_TFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_TFile.Location = new System.Drawing.Point(20, 60);
            this.LB_TFile.Name = "LB_TFile";
            this.LB_TFile.Size = new System.Drawing.Size(53, 13);
            this.LB_TFile.TabIndex = 8;
            this.LB_TFile.Text = "Fichier :";
            // 
            // BT_Hide
            // 
            this.BT_Hide.Location = new System.Drawing.Point(317, 89);
            this.BT_Hide.Name = "BT_Hide";
            this.BT_Hide.Size = new System.Drawing.Size(80, 34);
            this.BT_Hide.TabIndex = 9;
            this.BT_Hide.Text = "Cacher";
            this.BT_Hide.UseVisualStyleBackColor = true;
            this.BT_Hide.Click += new System.EventHandler(this.BT_Hide_Click);
            // 
            // FRM_Scan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(407, 136);
            this.Controls.Add(this.BT_Hide);
            this.Controls.Add(this.LB_TFile);
            this.Controls.Add(this.LB_TDir);
            this.Controls.Add(this.LB_File);
            this.Controls.Add(this.LB_Dir);
            this.Controls.Add(this.LB_Message);
            this.Controls.Add(this.ProgressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FRM_Scan";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Traitement en cours ...";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FRM_Scan_FormClosing);
            this.Load += new System.EventHandler(this.FRM_Scan_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
