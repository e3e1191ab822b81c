/*
 * Checks that addModels keeps FSX and FS2004 models in the order given and refuses a file that is
 * not a model. It also checks that Edit > Remove drops the selected row, and tests the GUID
 * reordering.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EvviRex.Utils;
using Xunit;

namespace EvviRex.LibraryCreatorXML.Tests {
	public class ModelsListTests {
		[Fact]
		public void addModelsListsFsxAndFs2004ModelsRefusesOtherFilesAndRemovesTheSelected() {
			string folder = TestFiles.newFolder();
			string tower = TestFiles.tower(folder);
			string hangar = TestFiles.hangar(folder);
			string text = Path.Combine(folder, "readme.mdl");
			File.WriteAllText(text, "not a model");

			using(frmMain frm = new frmMain(new string[0])) {
				List<string> refused = frm.addModels(new string[] { tower, text, hangar });

				Assert.Equal(new string[] { text }, refused);
				Assert.Equal(2, frm.lstModels.Items.Count);
				ListViewItem fsx = frm.lstModels.Items[0];
				// The FSX row shows its name with a trailing space as stored, its braced GUID, FsX
				// and the full path.
				Assert.Equal(new string[] { "Tower ", "{01234567-89AB-CDEF-0123-456789ABCDEF}", "FsX", tower }, new string[] { fsx.SubItems[0].Text, fsx.SubItems[1].Text, fsx.SubItems[2].Text, fsx.SubItems[3].Text });
				ListViewItem fs2004 = frm.lstModels.Items[1];
				Assert.Equal(new string[] { "Hangar", "{FEDCBA98-7654-3210-FEDC-BA9876543210}", "Fs2004" }, new string[] { fs2004.SubItems[0].Text, fs2004.SubItems[1].Text, fs2004.SubItems[2].Text });

				frm.Show();
				fsx.Selected = true;
				((ToolStripMenuItem)frm.MainMenuStrip.Items["mnuEdit"]).DropDownItems["mnuEditRemove"].PerformClick();
				Assert.Equal(new ListViewItem[] { fs2004 }, frm.lstModels.Items.Cast<ListViewItem>());
			}
		}

		[Fact]
		public void fsxGuidTurnsIntoTheFs2004ByteOrder() {
			Assert.Equal("01234567CDEF89AB67452301EFCDAB89", GUIDConverter.FSXtoFS2004("{01234567-89AB-CDEF-0123-456789ABCDEF}"));
			// Without braces the string is 36 characters long, so the converter returns null.
			Assert.Null(GUIDConverter.FSXtoFS2004("01234567-89AB-CDEF-0123-456789ABCDEF"));
		}
	}
}
