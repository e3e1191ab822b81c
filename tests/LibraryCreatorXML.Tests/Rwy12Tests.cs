/*
 * Drives the main form through its public methods and controls. One test checks that the frmRwy12
 * form writes one obj line per added model, with XML-escaped text. The other checks that the Help
 * menu opens a single manual window.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EvviRex.LibraryCreatorXML.Tests {
	public class Rwy12Tests {
		[Fact]
		public void rwy12WritesAnObjPerModel() {
			string folder = TestFiles.newFolder();
			string tower = TestFiles.tower(folder);
			string hangar = TestFiles.hangar(folder);
			string rwy12File = Path.Combine(folder, "add_r&d.xml");
			// the images are there already, so the blank.jpg beside the program is not needed
			Directory.CreateDirectory(Path.Combine(folder, "r&d"));
			File.WriteAllText(Path.Combine(folder, "r&d", "tower.jpg"), "");
			File.WriteAllText(Path.Combine(folder, "r&d", "hangar.jpg"), "");
			using(frmMain frm = new frmMain(new string[0])) {
				frm.addModels(new string[] { tower, hangar });
				// The expected image paths point into the r&d folder created above, which sits
				// beside this saved library.
				frm.saveLibrary(Path.Combine(folder, "r&d.xml"));
				using(frmRwy12 rwy12 = frm.createRwy12()) {
					rwy12.Show();
					rwy12.Controls["txtXMLFile"].Text = rwy12File;
					// The ampersand and quotes test escaping; the file must hold them as &amp; and
					// &quot;.
					rwy12.Controls["txtDescription"].Text = "Tower & \"hangar\"";
					((Button)rwy12.Controls["cmdGenerate"]).PerformClick();
				}
			}
			// Each guid is the model's 16 GUID bytes read as four little-endian 32-bit words. For
			// tower, bytes 67 45 23 01 give 01234567, then ab 89 ef cd give CDEF89AB.
			string[] expected = {
				"<objectsLibrary>",
				"<category name=\"Tower &amp; &quot;hangar&quot;\">",
				"<obj name=\"tower\" guid=\"01234567CDEF89AB67452301EFCDAB89\" image=\"r&amp;d\\tower.jpg\"/>",
				"<obj name=\"hangar\" guid=\"FEDCBA983210765498BADCFE10325476\" image=\"r&amp;d\\hangar.jpg\"/>",
				"</category>",
				"</objectsLibrary>" };
			Assert.Equal(expected, File.ReadAllLines(rwy12File));
		}

		[Fact]
		public void manualOpensFromTheHelpMenu() {
			using(frmMain frm = new frmMain(new string[0])) {
				((ToolStripMenuItem)frm.MainMenuStrip.Items["mnuHelp"]).DropDownItems["mnuHelpManual"].PerformClick();
				// Single throws unless exactly one manual window is open, so the click must open
				// one and only one.
				Form manual = Application.OpenForms.OfType<frmManual>().Single();
				manual.Close();
			}
		}
	}
}
