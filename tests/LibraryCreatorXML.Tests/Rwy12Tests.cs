using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EvviRex.LibraryCreatorXML.Tests {
	public class Rwy12Tests {
		[Fact]
		public void rwy12WritesAnObjAndABlankImagePerModel() {
			string folder = TestFiles.newFolder();
			string tower = TestFiles.tower(folder);
			string hangar = TestFiles.hangar(folder);
			string rwy12File = Path.Combine(folder, "add_airport.xml");
			// blank.jpg beside the running program, as the build puts it beside LibraryCreatorXML.exe
			string blank = Path.Combine(Application.StartupPath, "blank.jpg");
			bool placed = !File.Exists(blank);
			if(placed) File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "blank.jpg"), blank);
			try {
				using(frmMain frm = new frmMain(new string[0])) {
					frm.addModels(new string[] { tower, hangar });
					frm.saveLibrary(Path.Combine(folder, "airport.xml"));
					using(frmRwy12 rwy12 = frm.createRwy12()) {
						rwy12.Show();
						rwy12.Controls["txtXMLFile"].Text = rwy12File;
						rwy12.Controls["txtDescription"].Text = "Airport";
						((Button)rwy12.Controls["cmdGenerate"]).PerformClick();
					}
				}
			} finally {
				if(placed) File.Delete(blank);
			}
			string[] expected = {
				"<objectsLibrary>",
				"<category name=\"Airport\">",
				"<obj name=\"tower\" guid=\"01234567CDEF89AB67452301EFCDAB89\" image=\"airport\\tower.jpg\"/>",
				"<obj name=\"hangar\" guid=\"{FEDCBA98-7654-3210-FEDC-BA9876543210}\" image=\"airport\\hangar.jpg\"/>",
				"</category>",
				"</objectsLibrary>" };
			Assert.Equal(expected, File.ReadAllLines(rwy12File));
			Assert.Equal(new string[] { "hangar.jpg", "tower.jpg" }, Directory.GetFiles(Path.Combine(folder, "airport")).Select(Path.GetFileName).OrderBy(name => name));
		}

		[Fact]
		public void manualOpensFromTheHelpMenu() {
			using(frmMain frm = new frmMain(new string[0])) {
				((ToolStripMenuItem)frm.MainMenuStrip.Items["mnuHelp"]).DropDownItems["mnuHelpManual"].PerformClick();
				Form manual = Application.OpenForms.OfType<frmManual>().Single();
				manual.Close();
			}
		}
	}
}
