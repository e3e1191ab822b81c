/*
 * Shows a maximized window filled by one docked web browser that loads a fixed online page when
 * the form is built; Dispose releases the designer's component container.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvviRex.LibraryCreatorXML {
	public class frmManual : System.Windows.Forms.Form {

		private System.Windows.Forms.WebBrowser webBrowser;

		private System.ComponentModel.IContainer components;

		#region Dispose
		protected override void Dispose(bool disposing) {
			if(disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}
		#endregion

		#region InitializeComponent
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmManual));
			this.webBrowser = new System.Windows.Forms.WebBrowser();
			this.SuspendLayout();
			// 
			// webBrowser
			// 
			this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webBrowser.Location = new System.Drawing.Point(0, 0);
			this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser.Name = "webBrowser";
			this.webBrowser.Size = new System.Drawing.Size(596, 469);
			this.webBrowser.TabIndex = 0;
			this.webBrowser.Url = new System.Uri("http://www.fsdeveloper.com/wiki/index.php?title=Library_Creator_XML_2.0", System.UriKind.Absolute);
			// 
			// frmManual
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(596, 469);
			this.Controls.Add(this.webBrowser);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmManual";
			this.Text = "Library Creator XML manual";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);
		}
		#endregion


		public frmManual() {
			InitializeComponent();
		}

	}
}
