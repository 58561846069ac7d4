using System;

namespace DeviceUtilityLibrary.GUI.EmbeddedDialog
{
  partial class FileOpenDialog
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

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileOpenDialog));
      this.guiB_OK = new System.Windows.Forms.Button();
      this.guiB_Cancel = new System.Windows.Forms.Button();
      this.guiLB_FileList = new System.Windows.Forms.ListBox();
      this.SuspendLayout();
      //
      // guiB_OK
      //
      resources.ApplyResources(this.guiB_OK, "guiB_OK");
      this.guiB_OK.Name = "guiB_OK";
      this.guiB_OK.Click += new System.EventHandler(this.guiB_OK_Click);
      //
      // guiB_Cancel
      //
      resources.ApplyResources(this.guiB_Cancel, "guiB_Cancel");
      this.guiB_Cancel.Name = "guiB_Cancel";
      this.guiB_Cancel.Click += new System.EventHandler(this.guiB_Cancel_Click);
      //
      // guiLB_FileList
      //
      resources.ApplyResources(this.guiLB_FileList, "guiLB_FileList");
      this.guiLB_FileList.Name = "guiLB_FileList";
      this.guiLB_FileList.SelectedIndexChanged += new System.EventHandler(this.guiLB_FileList_SelectedIndexChanged);
      //
			// FileOpenDialog
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(guiLB_FileList);
      this.Controls.Add(guiB_Cancel);
      this.Controls.Add(guiB_OK);
      this.Name = "FileOpenDialog";
      resources.ApplyResources(this, "$this");
      this.ResumeLayout(false);
    }
    #endregion

    #region properties
    public System.Windows.Forms.Button CancelButton
    {
      get { return guiB_Cancel; }
    }
    public System.Windows.Forms.Button OkButton
    {
      get { return guiB_OK; }
    }
    public string SelectedFile
    {
      get
      {
        if (guiLB_FileList.SelectedIndex >= 0)
        {
          return ((FileInformation)guiLB_FileList.SelectedItem).Path;
        }
        else
        {
          return null;
        }
      }
    }
    #endregion

    #region methods
    public void loadFiles(string p_osPath, string p_osExtension)
    {
      System.IO.FileSystemInfo[] tempoFileSystemInfos = new System.IO.DirectoryInfo(p_osPath).GetFileSystemInfos();
      foreach (System.IO.FileSystemInfo  tempoFileSystemInfo in tempoFileSystemInfos)
      {
        if (tempoFileSystemInfo.Extension.ToLower().Equals("." + p_osExtension.ToLower()))
        {
          try
          {
            guiLB_FileList.Items.Add(new FileInformation(tempoFileSystemInfo));
          }
          catch (System.Exception)
          {
          }
        }
      }

      if (guiLB_FileList.Items.Count <= 0)
      {
        guiLB_FileList.Items.Add("No File found!");
        guiLB_FileList.Enabled = false;
        guiB_OK.Enabled = false;
      }
      else
      {
        guiLB_FileList.Enabled = true;
      }
      guiB_OK.Enabled = false;
    }
    #endregion
    private System.Windows.Forms.Button guiB_OK;
    private System.Windows.Forms.Button guiB_Cancel;
    private System.Windows.Forms.ListBox guiLB_FileList;
  }

}
