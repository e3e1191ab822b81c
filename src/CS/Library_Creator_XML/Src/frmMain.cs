using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EvviRex.LibraryCreatorXML {
	public partial class frmMain : Form {

		public frmMain(string[] args) {
			InitializeComponent();
		}

		private void mnuFileNew_Click(object sender, EventArgs e) {
			lstModels.Items.Clear();
		}

		private void mnuFileExit_Click(object sender, EventArgs e) {
			Close();
		}

		private void mnuEditAdd_Click(object sender, EventArgs e) {
			OpenFileDialog openDlg = new OpenFileDialog();
			openDlg.Title = "Add models";
			openDlg.Filter = "Models (*.mdl)|*.mdl|All files (*.*)|*.*";
			openDlg.Multiselect = true;
			if(openDlg.ShowDialog() == DialogResult.OK) {
				List<string> refused = addModels(openDlg.FileNames);
				if(refused.Count > 0) MessageBox.Show("Not an FS2004 or FSX model:" + Environment.NewLine + string.Join(Environment.NewLine, refused), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void mnuEditRemove_Click(object sender, EventArgs e) {
			while(lstModels.SelectedItems.Count > 0) lstModels.Items.Remove(lstModels.SelectedItems[0]);
		}

		// adds each model to the list, returns the files that are not models
		internal List<string> addModels(string[] files) {
			List<string> refused = new List<string>();
			foreach(string file in files) {
				MDLObject mdlObj = new MDLObject(file, false, null);
				if(mdlObj.version == MDLObject.FsVersion.unknown) refused.Add(file);
				else addRow(mdlObj);
			}
			return refused;
		}

		private void addRow(MDLObject mdlObj) {
			ListViewItem item = lstModels.Items.Add(mdlObj.name);
			item.SubItems.Add(mdlObj.GUID);
			item.SubItems.Add(mdlObj.found ? mdlObj.version.ToString() : "not found");
			item.SubItems.Add(mdlObj.path);
			item.Tag = mdlObj;
		}
	}
}
