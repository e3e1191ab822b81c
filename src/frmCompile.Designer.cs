namespace EvviRex.LibraryCreatorXML {
	partial class frmCompile {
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCompile));
			this.cmdCloseLog = new System.Windows.Forms.Button();
			this.txtCompileLog = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			this.cmdCloseLog.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.cmdCloseLog.Enabled = false;
			this.cmdCloseLog.Location = new System.Drawing.Point(184, 247);
			this.cmdCloseLog.Name = "cmdCloseLog";
			this.cmdCloseLog.Size = new System.Drawing.Size(108, 24);
			this.cmdCloseLog.TabIndex = 0;
			this.cmdCloseLog.Text = "Close";
			this.cmdCloseLog.UseVisualStyleBackColor = true;
			this.cmdCloseLog.Click += new System.EventHandler(this.cmdCloseLog_Click);
			this.txtCompileLog.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtCompileLog.Location = new System.Drawing.Point(12, 12);
			this.txtCompileLog.Multiline = true;
			this.txtCompileLog.Name = "txtCompileLog";
			this.txtCompileLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtCompileLog.Size = new System.Drawing.Size(438, 229);
			this.txtCompileLog.TabIndex = 1;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(462, 280);
			this.Controls.Add(this.txtCompileLog);
			this.Controls.Add(this.cmdCloseLog);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmCompile";
			this.Text = "Compilation log";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Button cmdCloseLog;
		private System.Windows.Forms.TextBox txtCompileLog;
	}
}
