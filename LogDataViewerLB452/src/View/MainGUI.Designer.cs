namespace LogDataViewerLB452.View
{
    partial class MainGUI
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.guiMS_Main = new System.Windows.Forms.MenuStrip();
            this.guiMI_File = new System.Windows.Forms.ToolStripMenuItem();
            this.guiMI_OpenLogFile = new System.Windows.Forms.ToolStripMenuItem();
            this.guiMI_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.guiMI_Connection = new System.Windows.Forms.ToolStripMenuItem();
            this.guiMI_ConnectionSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.guiMI_Connect = new System.Windows.Forms.ToolStripMenuItem();
            this.guiMI_Disconnect = new System.Windows.Forms.ToolStripMenuItem();
            this.guiMI_DataLog = new System.Windows.Forms.ToolStripMenuItem();
            this.guiMI_DataLogSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.guiMI_DataLogStart = new System.Windows.Forms.ToolStripMenuItem();
            this.guiMI_DataLogStop = new System.Windows.Forms.ToolStripMenuItem();
            this.guiP_Channels = new System.Windows.Forms.Panel();
            this.guiSS_Status = new System.Windows.Forms.StatusStrip();
            this.guiSSL_Connection = new System.Windows.Forms.ToolStripStatusLabel();
            this.guiSSL_DataLog = new System.Windows.Forms.ToolStripStatusLabel();
            this.guiT_Update = new System.Windows.Forms.Timer(this.components);
            this.guiOFD_LogFile = new System.Windows.Forms.OpenFileDialog();
            this.guiMS_Main.SuspendLayout();
            this.guiSS_Status.SuspendLayout();
            this.SuspendLayout();
            // 
            // guiMS_Main
            // 
            this.guiMS_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.guiMI_File,
            this.guiMI_Connection,
            this.guiMI_DataLog});
            this.guiMS_Main.Location = new System.Drawing.Point(0, 0);
            this.guiMS_Main.Name = "guiMS_Main";
            this.guiMS_Main.Size = new System.Drawing.Size(800, 24);
            this.guiMS_Main.TabIndex = 0;
            // 
            // guiMI_File
            // 
            this.guiMI_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.guiMI_OpenLogFile,
            this.guiMI_Exit});
            this.guiMI_File.Name = "guiMI_File";
            this.guiMI_File.Text = "File";
            // 
            // guiMI_OpenLogFile
            // 
            this.guiMI_OpenLogFile.Name = "guiMI_OpenLogFile";
            this.guiMI_OpenLogFile.Text = "Open log file...";
            this.guiMI_OpenLogFile.Click += new System.EventHandler(this.guiMI_OpenLogFile_Click);
            // 
            // guiMI_Exit
            // 
            this.guiMI_Exit.Name = "guiMI_Exit";
            this.guiMI_Exit.Text = "Exit";
            this.guiMI_Exit.Click += new System.EventHandler(this.guiMI_Exit_Click);
            // 
            // guiMI_Connection
            // 
            this.guiMI_Connection.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.guiMI_ConnectionSettings,
            this.guiMI_Connect,
            this.guiMI_Disconnect});
            this.guiMI_Connection.Name = "guiMI_Connection";
            this.guiMI_Connection.Text = "Connection";
            // 
            // guiMI_ConnectionSettings
            // 
            this.guiMI_ConnectionSettings.Name = "guiMI_ConnectionSettings";
            this.guiMI_ConnectionSettings.Text = "Settings...";
            this.guiMI_ConnectionSettings.Click += new System.EventHandler(this.guiMI_ConnectionSettings_Click);
            // 
            // guiMI_Connect
            // 
            this.guiMI_Connect.Name = "guiMI_Connect";
            this.guiMI_Connect.Text = "Connect";
            this.guiMI_Connect.Click += new System.EventHandler(this.guiMI_Connect_Click);
            // 
            // guiMI_Disconnect
            // 
            this.guiMI_Disconnect.Name = "guiMI_Disconnect";
            this.guiMI_Disconnect.Text = "Disconnect";
            this.guiMI_Disconnect.Click += new System.EventHandler(this.guiMI_Disconnect_Click);
            // 
            // guiMI_DataLog
            // 
            this.guiMI_DataLog.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.guiMI_DataLogSettings,
            this.guiMI_DataLogStart,
            this.guiMI_DataLogStop});
            this.guiMI_DataLog.Name = "guiMI_DataLog";
            this.guiMI_DataLog.Text = "Data log";
            // 
            // guiMI_DataLogSettings
            // 
            this.guiMI_DataLogSettings.Name = "guiMI_DataLogSettings";
            this.guiMI_DataLogSettings.Text = "Settings...";
            this.guiMI_DataLogSettings.Click += new System.EventHandler(this.guiMI_DataLogSettings_Click);
            // 
            // guiMI_DataLogStart
            // 
            this.guiMI_DataLogStart.Name = "guiMI_DataLogStart";
            this.guiMI_DataLogStart.Text = "Start";
            this.guiMI_DataLogStart.Click += new System.EventHandler(this.guiMI_DataLogStart_Click);
            // 
            // guiMI_DataLogStop
            // 
            this.guiMI_DataLogStop.Name = "guiMI_DataLogStop";
            this.guiMI_DataLogStop.Text = "Stop";
            this.guiMI_DataLogStop.Click += new System.EventHandler(this.guiMI_DataLogStop_Click);
            // 
            // guiP_Channels
            // 
            this.guiP_Channels.AutoScroll = true;
            this.guiP_Channels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.guiP_Channels.Location = new System.Drawing.Point(0, 24);
            this.guiP_Channels.Name = "guiP_Channels";
            this.guiP_Channels.Size = new System.Drawing.Size(800, 554);
            this.guiP_Channels.TabIndex = 1;
            // 
            // guiSS_Status
            // 
            this.guiSS_Status.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.guiSSL_Connection,
            this.guiSSL_DataLog});
            this.guiSS_Status.Location = new System.Drawing.Point(0, 578);
            this.guiSS_Status.Name = "guiSS_Status";
            this.guiSS_Status.Size = new System.Drawing.Size(800, 22);
            this.guiSS_Status.TabIndex = 2;
            // 
            // guiSSL_Connection
            // 
            this.guiSSL_Connection.Name = "guiSSL_Connection";
            // 
            // guiSSL_DataLog
            // 
            this.guiSSL_DataLog.Name = "guiSSL_DataLog";
            // 
            // guiT_Update
            // 
            this.guiT_Update.Enabled = true;
            this.guiT_Update.Interval = 1000;
            this.guiT_Update.Tick += new System.EventHandler(this.guiT_Update_Tick);
            // 
            // guiOFD_LogFile
            // 
            this.guiOFD_LogFile.Filter = "Log files (*.txt;*.log)|*.txt;*.log|All files (*.*)|*.*";
            this.guiOFD_LogFile.Title = "Open log file";
            // 
            // MainGUI
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.guiP_Channels);
            this.Controls.Add(this.guiSS_Status);
            this.Controls.Add(this.guiMS_Main);
            this.MainMenuStrip = this.guiMS_Main;
            this.Name = "MainGUI";
            this.Text = "Log Data Viewer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainGUI_FormClosing);
            this.guiMS_Main.ResumeLayout(false);
            this.guiMS_Main.PerformLayout();
            this.guiSS_Status.ResumeLayout(false);
            this.guiSS_Status.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.MenuStrip guiMS_Main;
        private System.Windows.Forms.ToolStripMenuItem guiMI_File;
        private System.Windows.Forms.ToolStripMenuItem guiMI_OpenLogFile;
        private System.Windows.Forms.ToolStripMenuItem guiMI_Exit;
        private System.Windows.Forms.ToolStripMenuItem guiMI_Connection;
        private System.Windows.Forms.ToolStripMenuItem guiMI_ConnectionSettings;
        private System.Windows.Forms.ToolStripMenuItem guiMI_Connect;
        private System.Windows.Forms.ToolStripMenuItem guiMI_Disconnect;
        private System.Windows.Forms.ToolStripMenuItem guiMI_DataLog;
        private System.Windows.Forms.ToolStripMenuItem guiMI_DataLogSettings;
        private System.Windows.Forms.ToolStripMenuItem guiMI_DataLogStart;
        private System.Windows.Forms.ToolStripMenuItem guiMI_DataLogStop;
        private System.Windows.Forms.Panel guiP_Channels;
        private System.Windows.Forms.StatusStrip guiSS_Status;
        private System.Windows.Forms.ToolStripStatusLabel guiSSL_Connection;
        private System.Windows.Forms.ToolStripStatusLabel guiSSL_DataLog;
        private System.Windows.Forms.Timer guiT_Update;
        private System.Windows.Forms.OpenFileDialog guiOFD_LogFile;
    }
}
