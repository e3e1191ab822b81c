/*
 * Keeps a model library as the rows of lstModels, each row's Tag holding the MDLObject built for
 * one file. Opening parses the ModelData sourceFile entries of a library XML; saving writes them
 * back by hand, optionally as paths relative to the target folder. The exports, the clipboard copy
 * and Rwy12 read only rows whose files were found, through foundModels. Compile and Rwy12 save the
 * library first, since both need libraryFile on disk. Settings live in config.xml beside the
 * executable and are saved when the form closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using EvviRex.Utils;

namespace EvviRex.LibraryCreatorXML {
	public partial class frmMain : Form {

		/// <summary>
		/// Loaded once in the constructor; in this file config.save is called only in
		/// frmMain_FormClosed, after the relative-paths flag is stored.
		/// </summary>
		internal ApplicationConfiguration config;
		/// <summary>
		/// Null until a library is opened or saved, and reset by New; while it is null, Save asks
		/// for a name and newModel passes no base folder.
		/// </summary>
		internal string libraryFile;

		/// <summary>
		/// Order matters: the controls must exist before the checkbox is set, config must be loaded
		/// before showLibrary lists recent files, and the checkbox must be set before openLibrary
		/// builds models.
		/// </summary>
		public frmMain(string[] args) {
			InitializeComponent();
			config = new ApplicationConfiguration(Application.StartupPath + "\\config.xml");
			mnuToolsRelativePaths.Checked = config.getBoolValue("relativePaths");
			showLibrary();
			// Only the first argument is used; a library that fails to load shows a warning and
			// leaves the list empty.
			if(args.Length > 0) openLibrary(args[0]);
		}

		private void frmMain_FormClosed(object sender, FormClosedEventArgs e) {
			config.setValue("relativePaths", mnuToolsRelativePaths.Checked ? "TRUE" : "FALSE");
			config.save();
		}

		private void mnuFileNew_Click(object sender, EventArgs e) {
			// With libraryFile cleared, the next Save asks for a name, and showLibrary drops the
			// name from the title.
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
			// The library is saved first because the compiler is given its file; cancelling the
			// save dialog cancels the compile.
			if(!saveLibraryAsked()) return;
			string bglCompPath = config.getValue("bglCompPath");
			// Asks for the compiler when no path is stored or the stored file is gone; the choice
			// is kept in config for later runs.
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

		/// <summary>
		/// Removing SelectedItems[0] until the count reaches zero avoids looping over a collection
		/// that shrinks with each removal.
		/// </summary>
		private void mnuEditRemove_Click(object sender, EventArgs e) {
			while(lstModels.SelectedItems.Count > 0) lstModels.Items.Remove(lstModels.SelectedItems[0]);
		}

		private void mnuCopyClip_Click(object sender, EventArgs e) {
			copyToClipboard();
		}

		private void mnuToolsAPI_Click(object sender, EventArgs e) {
			string folder = askFolder("Select the folder for the API macros");
			if(folder != null) writeAPI(folder);
		}

		private void mnuToolsSCM_Click(object sender, EventArgs e) {
			string folder = askFolder("Select the folder for the SCM macros");
			if(folder != null) writeSCM(folder);
		}

		private void mnuToolsSBuilder_Click(object sender, EventArgs e) {
			string file = askTextFile("Save SBuilder list");
			if(file == null) return;
			DialogResult answer = MessageBox.Show("Keep the FSX GUIDs of FSX models (SBuilder 5)?" + Environment.NewLine + "No writes them in the FS2004 form.", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			// Yes selects SBuilder5, which keeps the braced GUIDs of FSX models; No selects
			// Fs2004, which converts them.
			writeSBuilder(file, answer == DialogResult.Yes ? GUIDStyle.SBuilder5 : GUIDStyle.Fs2004);
		}

		private void mnuToolsEZScenery_Click(object sender, EventArgs e) {
			string file = askTextFile("Save EZ-Scenery list");
			if(file != null) writeEZScenery(file);
		}

		private void mnuToolsRwy12_Click(object sender, EventArgs e) {
			// frmRwy12 receives libraryFile, so the library is saved first; if the save dialog is
			// cancelled, nothing opens.
			if(saveLibraryAsked()) createRwy12().ShowDialog();
		}

		private void mnuHelpManual_Click(object sender, EventArgs e) {
			new frmManual().Show();
		}

		private string askFolder(string description) {
			FolderBrowserDialog folderDlg = new FolderBrowserDialog();
			folderDlg.Description = description;
			return folderDlg.ShowDialog() == DialogResult.OK ? folderDlg.SelectedPath : null;
		}

		private string askTextFile(string title) {
			SaveFileDialog saveDlg = new SaveFileDialog();
			saveDlg.Title = title;
			saveDlg.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
			return saveDlg.ShowDialog() == DialogResult.OK ? saveDlg.FileName : null;
		}

		internal void writeAPI(string folder) {
			foreach(MDLObject mdlObj in foundModels()) mdlObj.writeAPI(folder);
		}

		internal void writeSCM(string folder) {
			foreach(MDLObject mdlObj in foundModels()) mdlObj.writeSCM(folder);
		}

		internal void writeSBuilder(string file, GUIDStyle guidStyle) {
			StreamWriter outFile = new StreamWriter(file, false);
			foreach(MDLObject mdlObj in foundModels()) mdlObj.writeSBuilderLine(outFile, guidStyle);
			outFile.Close();
		}

		internal void writeEZScenery(string file) {
			StreamWriter outFile = new StreamWriter(file, false);
			foreach(MDLObject mdlObj in foundModels()) mdlObj.writeEZSceneryLine(outFile);
			outFile.Close();
		}

		internal frmRwy12 createRwy12() {
			return new frmRwy12(foundModels(), libraryFile);
		}

		internal void copyToClipboard() {
			// The writer buffers, so Flush must run before the bytes are read; a StreamWriter on a
			// stream writes UTF-8, which matches the decode below.
			MemoryStream text = new MemoryStream();
			StreamWriter outFile = new StreamWriter(text);
			foreach(MDLObject mdlObj in foundModels()) mdlObj.writeTXTLine(outFile);
			outFile.Flush();
			// Clipboard.SetText rejects empty text, so when no models were found the clipboard
			// keeps its contents.
			if(text.Length > 0) Clipboard.SetText(Encoding.UTF8.GetString(text.ToArray()));
		}

		// the models in the list whose files were found
		private List<MDLObject> foundModels() {
			List<MDLObject> list = new List<MDLObject>();
			foreach(ListViewItem item in lstModels.Items) {
				// Each Tag is the MDLObject set by addRow; rows whose file was not found are left
				// out, and list order is kept.
				if(((MDLObject)item.Tag).found) list.Add((MDLObject)item.Tag);
			}
			return list;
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
			try {
				xmlLibrary.Load(file);
			} catch(Exception ex) when(ex is IOException || ex is XmlException) {
				MessageBox.Show("Cannot open " + file + ":" + Environment.NewLine + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// The list is cleared only after a successful load; libraryFile is set before the loop
			// so that newModel uses this library's folder.
			lstModels.Items.Clear();
			libraryFile = file;
			foreach(XmlElement modelData in xmlLibrary.GetElementsByTagName("ModelData")) {
				string mdlFile = modelData.GetAttribute("sourceFile");
				// For example, ..\models\hangar.mdl in C:\lib\library\airport.xml becomes
				// C:\lib\models\hangar.mdl once GetFullPath removes the dots.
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
				string path = ((MDLObject)item.Tag).path;
				// Only rooted paths are rewritten, relative to the folder of the file being
				// written rather than the old libraryFile; the rows keep their own paths. A model
				// beside the XML becomes tower.mdl, and one in a sibling folder becomes
				// ..\models\hangar.mdl.
				if(mnuToolsRelativePaths.Checked && Path.IsPathRooted(path)) path = RelativePath.getRelativePath(path, Path.GetDirectoryName(file));
				// SecurityElement.Escape turns &, <, >, quotes and apostrophes into entities so
				// the path fits inside the attribute.
				outFile.WriteLine("\t<ModelData sourceFile=\"{0}\" />", SecurityElement.Escape(path));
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
			// Relative handling needs the library's folder as its base, so models added to an
			// unsaved library never receive one.
			if(mnuToolsRelativePaths.Checked && libraryFile != null) return new MDLObject(file, true, Path.GetDirectoryName(libraryFile));
			return new MDLObject(file, false, null);
		}

		private void addRow(MDLObject mdlObj) {
			ListViewItem item = lstModels.Items.Add(mdlObj.name);
			item.SubItems.Add(mdlObj.GUID);
			// The columns are Name, GUID, Version and File; a model whose file is gone shows not
			// found instead of a version.
			item.SubItems.Add(mdlObj.found ? mdlObj.version.ToString() : "not found");
			item.SubItems.Add(mdlObj.path);
			item.Tag = mdlObj;
		}

		// the library's file name in the title bar, the recent libraries in the File menu
		private void showLibrary() {
			Text = "Library Creator XML 2.0" + (libraryFile == null ? "" : " - " + Path.GetFileName(libraryFile));
			// The menu is rebuilt from scratch on each call so items do not pile up; each item's
			// text is the path that mnuFileRecentItem_Click opens.
			mnuFileRecent.DropDownItems.Clear();
			foreach(string file in config.getLastOpened()) mnuFileRecent.DropDownItems.Add(file, null, mnuFileRecentItem_Click);
		}
	}
}
