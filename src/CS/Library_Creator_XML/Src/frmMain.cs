using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace EvviRex.LibraryCreatorXML {
	public partial class frmMain : Form {

		private ApplicationConfiguration config;
		internal string libraryFile;

		public frmMain(string[] args) {
			InitializeComponent();
			config = new ApplicationConfiguration(Application.StartupPath + "\\config.xml");
			mnuToolsRelativePaths.Checked = config.getBoolValue("relativePaths");
			showLibrary();
			if(args.Length > 0) openLibrary(args[0]);
		}

		private void frmMain_FormClosed(object sender, FormClosedEventArgs e) {
			config.setValue("relativePaths", mnuToolsRelativePaths.Checked ? "TRUE" : "FALSE");
			config.save();
		}

		private void mnuFileNew_Click(object sender, EventArgs e) {
			lstModels.Items.Clear();
			libraryFile = null;
			showLibrary();
		}

		private void mnuFileOpen_Click(object sender, EventArgs e) {
			OpenFileDialog openDlg = new OpenFileDialog();
			openDlg.Title = "Open library";
			openDlg.Filter = "Libraries (*.xml)|*.xml|All files (*.*)|*.*";
			if(openDlg.ShowDialog() == DialogResult.OK) openLibrary(openDlg.FileName);
		}

		private void mnuFileRecentItem_Click(object sender, EventArgs e) {
			openLibrary(((ToolStripItem)sender).Text);
		}

		private void mnuFileSave_Click(object sender, EventArgs e) {
			saveLibraryAsked();
		}

		private void mnuFileCompile_Click(object sender, EventArgs e) {
			if(!saveLibraryAsked()) return;
			string bglCompPath = config.getValue("bglCompPath");
			if(bglCompPath == null || !File.Exists(bglCompPath)) {
				OpenFileDialog openDlg = new OpenFileDialog();
				openDlg.Title = "Where is BglComp.exe?";
				openDlg.Filter = "BglComp (BglComp.exe)|BglComp.exe|Programs (*.exe)|*.exe";
				if(openDlg.ShowDialog() != DialogResult.OK) return;
				config.setValue("bglCompPath", openDlg.FileName);
			}
			compileLibrary().ShowDialog();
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
				MDLObject mdlObj = newModel(file);
				if(mdlObj.version == MDLObject.FsVersion.unknown) refused.Add(file);
				else addRow(mdlObj);
			}
			return refused;
		}

		internal void openLibrary(string file) {
			XmlDocument xmlLibrary = new XmlDocument();
			xmlLibrary.Load(file);
			lstModels.Items.Clear();
			libraryFile = file;
			foreach(XmlElement modelData in xmlLibrary.GetElementsByTagName("ModelData")) {
				string mdlFile = modelData.GetAttribute("sourceFile");
				if(!Path.IsPathRooted(mdlFile)) mdlFile = Path.GetFullPath(Path.GetDirectoryName(file) + "\\" + mdlFile);
				addRow(newModel(mdlFile));
			}
			config.addLastOpened(file);
			showLibrary();
		}

		// saves the library, asking for a file name when it has none; false when that is cancelled
		private bool saveLibraryAsked() {
			string file = libraryFile;
			if(file == null) {
				SaveFileDialog saveDlg = new SaveFileDialog();
				saveDlg.Title = "Save library";
				saveDlg.Filter = "Libraries (*.xml)|*.xml|All files (*.*)|*.*";
				if(saveDlg.ShowDialog() != DialogResult.OK) return false;
				file = saveDlg.FileName;
			}
			saveLibrary(file);
			return true;
		}

		internal void saveLibrary(string file) {
			StreamWriter outFile = new StreamWriter(file, false, Encoding.GetEncoding("ISO-8859-1"));
			outFile.WriteLine("<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?>");
			outFile.WriteLine("<FSData version=\"9.0\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:noNamespaceSchemaLocation=\"bglcomp.xsd\">");
			foreach(ListViewItem item in lstModels.Items) {
				outFile.WriteLine("\t<ModelData sourceFile=\"{0}\" />", SecurityElement.Escape(((MDLObject)item.Tag).path));
			}
			outFile.WriteLine("</FSData>");
			outFile.Close();
			libraryFile = file;
			config.addLastOpened(file);
			showLibrary();
		}

		// runs BglComp on the saved library, returns the log window
		internal frmCompile compileLibrary() {
			frmCompile frm = new frmCompile(Path.GetDirectoryName(libraryFile), config.getValue("bglCompPath"), Path.GetFileName(libraryFile));
			frm.addMessage(Environment.NewLine + "Compilation of " + Path.GetFileName(libraryFile) + " done.");
			frm.setCompilationDone();
			return frm;
		}

		private MDLObject newModel(string file) {
			if(mnuToolsRelativePaths.Checked && libraryFile != null) return new MDLObject(file, true, Path.GetDirectoryName(libraryFile));
			return new MDLObject(file, false, null);
		}

		private void addRow(MDLObject mdlObj) {
			ListViewItem item = lstModels.Items.Add(mdlObj.name);
			item.SubItems.Add(mdlObj.GUID);
			item.SubItems.Add(mdlObj.found ? mdlObj.version.ToString() : "not found");
			item.SubItems.Add(mdlObj.path);
			item.Tag = mdlObj;
		}

		// the library's file name in the title bar, the recent libraries in the File menu
		private void showLibrary() {
			Text = "Library Creator XML 2.0" + (libraryFile == null ? "" : " - " + Path.GetFileName(libraryFile));
			mnuFileRecent.DropDownItems.Clear();
			foreach(string file in config.getLastOpened()) mnuFileRecent.DropDownItems.Add(file, null, mnuFileRecentItem_Click);
		}
	}
}
