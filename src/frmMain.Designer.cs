namespace EvviRex.LibraryCreatorXML {
	partial class frmMain {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose (bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.mnuMain = new System.Windows.Forms.MenuStrip();
			this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFileNew = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFileSave = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFileCompile = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFileRecent = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFileExit = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditRemove = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCopyClip = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuTools = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuToolsAPI = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuToolsSCM = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuToolsSBuilder = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuToolsEZScenery = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuToolsRwy12 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuToolsRelativePaths = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuHelpManual = new System.Windows.Forms.ToolStripMenuItem();
			this.lstModels = new System.Windows.Forms.ListView();
			this.colName = new System.Windows.Forms.ColumnHeader();
			this.colGUID = new System.Windows.Forms.ColumnHeader();
			this.colVersion = new System.Windows.Forms.ColumnHeader();
			this.colFile = new System.Windows.Forms.ColumnHeader();
			this.mnuMain.SuspendLayout();
			this.SuspendLayout();
			this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuFile, this.mnuEdit, this.mnuTools, this.mnuHelp });
			this.mnuMain.Location = new System.Drawing.Point(0, 0);
			this.mnuMain.Name = "mnuMain";
			this.mnuMain.Size = new System.Drawing.Size(692, 24);
			this.mnuMain.TabIndex = 0;
			this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuFileNew, this.mnuFileOpen, this.mnuFileSave, this.mnuFileCompile, this.mnuFileRecent, this.mnuFileExit });
			this.mnuFile.Name = "mnuFile";
			this.mnuFile.Text = "&File";
			this.mnuFileNew.Image = global::EvviRex.LibraryCreatorXML.Properties.Resources.mnuFileNew_Image;
			this.mnuFileNew.Name = "mnuFileNew";
			this.mnuFileNew.Text = "&New";
			this.mnuFileNew.Click += new System.EventHandler(this.mnuFileNew_Click);
			this.mnuFileOpen.Image = global::EvviRex.LibraryCreatorXML.Properties.Resources.mnuFileOpen_Image;
			this.mnuFileOpen.Name = "mnuFileOpen";
			this.mnuFileOpen.Text = "&Open...";
			this.mnuFileOpen.Click += new System.EventHandler(this.mnuFileOpen_Click);
			this.mnuFileSave.Image = global::EvviRex.LibraryCreatorXML.Properties.Resources.mnuFileSave_Image;
			this.mnuFileSave.Name = "mnuFileSave";
			this.mnuFileSave.Text = "&Save";
			this.mnuFileSave.Click += new System.EventHandler(this.mnuFileSave_Click);
			this.mnuFileCompile.Image = global::EvviRex.LibraryCreatorXML.Properties.Resources.mnuFileCompile_Image;
			this.mnuFileCompile.Name = "mnuFileCompile";
			this.mnuFileCompile.Text = "&Compile";
			this.mnuFileCompile.Click += new System.EventHandler(this.mnuFileCompile_Click);
			this.mnuFileRecent.Name = "mnuFileRecent";
			this.mnuFileRecent.Text = "&Recent libraries";
			this.mnuFileExit.Image = global::EvviRex.LibraryCreatorXML.Properties.Resources.mnuFileExit_Image;
			this.mnuFileExit.Name = "mnuFileExit";
			this.mnuFileExit.Text = "E&xit";
			this.mnuFileExit.Click += new System.EventHandler(this.mnuFileExit_Click);
			this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuEditAdd, this.mnuEditRemove, this.mnuCopyClip });
			this.mnuEdit.Name = "mnuEdit";
			this.mnuEdit.Text = "&Edit";
			this.mnuEditAdd.Name = "mnuEditAdd";
			this.mnuEditAdd.Text = "&Add models...";
			this.mnuEditAdd.Click += new System.EventHandler(this.mnuEditAdd_Click);
			this.mnuEditRemove.Name = "mnuEditRemove";
			this.mnuEditRemove.Text = "&Remove";
			this.mnuEditRemove.Click += new System.EventHandler(this.mnuEditRemove_Click);
			this.mnuCopyClip.Image = global::EvviRex.LibraryCreatorXML.Properties.Resources.mnuCopyClip_Image;
			this.mnuCopyClip.Name = "mnuCopyClip";
			this.mnuCopyClip.Text = "&Copy to clipboard";
			this.mnuCopyClip.Click += new System.EventHandler(this.mnuCopyClip_Click);
			this.mnuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuToolsAPI, this.mnuToolsSCM, this.mnuToolsSBuilder, this.mnuToolsEZScenery, this.mnuToolsRwy12, this.mnuToolsRelativePaths });
			this.mnuTools.Name = "mnuTools";
			this.mnuTools.Text = "&Tools";
			this.mnuToolsAPI.Image = global::EvviRex.LibraryCreatorXML.Properties.Resources.mnuToolsAPI_Image;
			this.mnuToolsAPI.Name = "mnuToolsAPI";
			this.mnuToolsAPI.Text = "&API macros...";
			this.mnuToolsAPI.Click += new System.EventHandler(this.mnuToolsAPI_Click);
			this.mnuToolsSCM.Name = "mnuToolsSCM";
			this.mnuToolsSCM.Text = "S&CM macros...";
			this.mnuToolsSCM.Click += new System.EventHandler(this.mnuToolsSCM_Click);
			this.mnuToolsSBuilder.Image = global::EvviRex.LibraryCreatorXML.Properties.Resources.mnuToolsSBuilder_Image;
			this.mnuToolsSBuilder.Name = "mnuToolsSBuilder";
			this.mnuToolsSBuilder.Text = "&SBuilder list...";
			this.mnuToolsSBuilder.Click += new System.EventHandler(this.mnuToolsSBuilder_Click);
			this.mnuToolsEZScenery.Name = "mnuToolsEZScenery";
			this.mnuToolsEZScenery.Text = "&EZ-Scenery list...";
			this.mnuToolsEZScenery.Click += new System.EventHandler(this.mnuToolsEZScenery_Click);
			this.mnuToolsRwy12.Image = global::EvviRex.LibraryCreatorXML.Properties.Resources.mnuToolsRwy12_Image;
			this.mnuToolsRwy12.Name = "mnuToolsRwy12";
			this.mnuToolsRwy12.Text = "&Rwy12...";
			this.mnuToolsRwy12.Click += new System.EventHandler(this.mnuToolsRwy12_Click);
			this.mnuToolsRelativePaths.CheckOnClick = true;
			this.mnuToolsRelativePaths.Name = "mnuToolsRelativePaths";
			this.mnuToolsRelativePaths.Text = "Relative &paths";
			this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuHelpManual });
			this.mnuHelp.Name = "mnuHelp";
			this.mnuHelp.Text = "&Help";
			this.mnuHelpManual.Image = global::EvviRex.LibraryCreatorXML.Properties.Resources.mnuHelpManual_Image;
			this.mnuHelpManual.Name = "mnuHelpManual";
			this.mnuHelpManual.Text = "&Manual";
			this.mnuHelpManual.Click += new System.EventHandler(this.mnuHelpManual_Click);
			this.lstModels.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colName, this.colGUID, this.colVersion, this.colFile });
			this.lstModels.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstModels.FullRowSelect = true;
			this.lstModels.Location = new System.Drawing.Point(0, 24);
			this.lstModels.Name = "lstModels";
			this.lstModels.Size = new System.Drawing.Size(692, 376);
			this.lstModels.TabIndex = 1;
			this.lstModels.View = System.Windows.Forms.View.Details;
			this.colName.Text = "Name";
			this.colName.Width = 150;
			this.colGUID.Text = "GUID";
			this.colGUID.Width = 250;
			this.colVersion.Text = "Version";
			this.colVersion.Width = 70;
			this.colFile.Text = "File";
			this.colFile.Width = 200;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(692, 400);
			this.Controls.Add(this.lstModels);
			this.Controls.Add(this.mnuMain);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.mnuMain;
			this.Name = "frmMain";
			this.Text = "Library Creator XML 2.0";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
			this.mnuMain.ResumeLayout(false);
			this.mnuMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.MenuStrip mnuMain;
		private System.Windows.Forms.ToolStripMenuItem mnuFile;
		private System.Windows.Forms.ToolStripMenuItem mnuFileNew;
		private System.Windows.Forms.ToolStripMenuItem mnuFileOpen;
		private System.Windows.Forms.ToolStripMenuItem mnuFileSave;
		private System.Windows.Forms.ToolStripMenuItem mnuFileCompile;
		private System.Windows.Forms.ToolStripMenuItem mnuFileRecent;
		private System.Windows.Forms.ToolStripMenuItem mnuFileExit;
		private System.Windows.Forms.ToolStripMenuItem mnuEdit;
		private System.Windows.Forms.ToolStripMenuItem mnuEditAdd;
		private System.Windows.Forms.ToolStripMenuItem mnuEditRemove;
		private System.Windows.Forms.ToolStripMenuItem mnuCopyClip;
		private System.Windows.Forms.ToolStripMenuItem mnuTools;
		private System.Windows.Forms.ToolStripMenuItem mnuToolsAPI;
		private System.Windows.Forms.ToolStripMenuItem mnuToolsSCM;
		private System.Windows.Forms.ToolStripMenuItem mnuToolsSBuilder;
		private System.Windows.Forms.ToolStripMenuItem mnuToolsEZScenery;
		private System.Windows.Forms.ToolStripMenuItem mnuToolsRwy12;
		internal System.Windows.Forms.ToolStripMenuItem mnuToolsRelativePaths;
		private System.Windows.Forms.ToolStripMenuItem mnuHelp;
		private System.Windows.Forms.ToolStripMenuItem mnuHelpManual;
		internal System.Windows.Forms.ListView lstModels;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colGUID;
		private System.Windows.Forms.ColumnHeader colVersion;
		private System.Windows.Forms.ColumnHeader colFile;
	}
}
