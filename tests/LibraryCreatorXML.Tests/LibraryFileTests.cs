/*
 * Covers library files and settings: saving with relative paths and reopening at startup, a start
 * library that does not exist, empty settings surviving a save and reload, and the
 * recent-libraries list. Each test works in a fresh folder from TestFiles.newFolder.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EvviRex.LibraryCreatorXML.Tests {
	public class LibraryFileTests {
		[Fact]
		public void savedLibraryWithRelativePathsOpensAgainAtStart() {
			string folder = TestFiles.newFolder();
			Directory.CreateDirectory(Path.Combine(folder, "library"));
			Directory.CreateDirectory(Path.Combine(folder, "models"));
			string xmlFile = Path.Combine(folder, "library", "airport.xml");
			string tower = TestFiles.tower(Path.Combine(folder, "library"));
			string hangar = TestFiles.hangar(Path.Combine(folder, "models"));

			using(frmMain frm = new frmMain(new string[0])) {
				// The box is checked in code rather than read from config; addModels builds the
				// models without a base folder, since no library file exists yet, and saveLibrary
				// then makes the paths relative.
				frm.mnuToolsRelativePaths.Checked = true;
				frm.addModels(new string[] { tower, hangar });
				frm.saveLibrary(xmlFile);
			}
			string xml = File.ReadAllText(xmlFile);
			Assert.Contains("<ModelData sourceFile=\"tower.mdl\" />", xml);
			// The hangar in the sibling models folder is written through .., and either separator
			// is accepted.
			Assert.Matches("<ModelData sourceFile=\"\\.\\.[\\\\/]models[\\\\/]hangar\\.mdl\" />", xml);

			// Deleting the tower makes its reopened row show not found, while the hangar still
			// resolves from its relative path.
			File.Delete(tower);
			using(frmMain frm = new frmMain(new string[] { xmlFile })) {
				Assert.Equal("Library Creator XML 2.0 - airport.xml", frm.Text);
				Assert.Equal(2, frm.lstModels.Items.Count);
				ListViewItem missing = frm.lstModels.Items[0];
				Assert.Equal(new string[] { "tower", "not found" }, new string[] { missing.Text, missing.SubItems[2].Text });
				ListViewItem found = frm.lstModels.Items[1];
				Assert.Equal(new string[] { "Hangar", "{FEDCBA98-7654-3210-FEDC-BA9876543210}", "Fs2004" }, new string[] { found.Text, found.SubItems[1].Text, found.SubItems[2].Text });

				((ToolStripMenuItem)frm.MainMenuStrip.Items["mnuFile"]).DropDownItems["mnuFileNew"].PerformClick();
				// New clears both the rows and the file name.
				Assert.Empty(frm.lstModels.Items);
				Assert.Null(frm.libraryFile);
			}
		}

		[Fact]
		public void missingLibraryAtStartIsReportedAndOpensNothing() {
			string missing = Path.Combine(TestFiles.newFolder(), "moved.xml");
			int reported = 0;
			// closes the message box, which runs its own message loop
			Timer closer = new Timer();
			// The constructor blocks inside MessageBox.Show, yet the timer's ticks still run on
			// the message loop that the box pumps; every form other than frmMain is counted and
			// closed.
			closer.Interval = 100;
			closer.Tick += delegate {
				foreach(Form box in Application.OpenForms.Cast<Form>().Where(form => !(form is frmMain)).ToList()) {
					reported++;
					box.Close();
				}
			};
			closer.Start();
			using(frmMain frm = new frmMain(new string[] { missing })) {
				closer.Stop();
				Assert.Equal(1, reported);
				// A failed open leaves no file name, so the title carries none.
				Assert.Null(frm.libraryFile);
				Assert.Equal("Library Creator XML 2.0", frm.Text);
			}
		}

		[Fact]
		public void settingSavedEmptyReadsBackAndCanBeSetAgain() {
			string file = Path.Combine(TestFiles.newFolder(), "config.xml");
			ApplicationConfiguration config = new ApplicationConfiguration(file);
			config.setValue("bglCompPath", "");
			config.setValue("lastPath", "", "name", "models");
			config.save();
			config = new ApplicationConfiguration(file);
			// An empty value reads back as empty text, not null, after a reload.
			Assert.Equal("", config.getValue("bglCompPath"));
			Assert.Equal("", config.getValue("lastPath", "name", "models"));
			config.setValue("bglCompPath", "BglComp.exe");
			config.setValue("lastPath", "models", "name", "models");
			Assert.Equal("BglComp.exe", config.getValue("bglCompPath"));
			Assert.Equal("models", config.getValue("lastPath", "name", "models"));

			// the other version of ApplicationConfiguration
			Library_Creator_XML.ApplicationConfiguration other = new Library_Creator_XML.ApplicationConfiguration(file);
			Assert.Equal("", other.getValue("lastPath", "name", "models"));
			other.setValue("lastPath", "models", "name", "models");
			Assert.Equal("", other.getValue("bglCompPath"));
			other.setValue("bglCompPath", "BglComp.exe");
			Assert.Equal("BglComp.exe", other.getValue("bglCompPath"));
			Assert.Equal("models", other.getValue("lastPath", "name", "models"));
		}

		[Fact]
		public void reopenedLibraryMovesToTheTopOfAtMostEight() {
			string folder = TestFiles.newFolder();
			string[] libraries = new string[9];
			ApplicationConfiguration config = new ApplicationConfiguration(Path.Combine(folder, "config.xml"));
			for(int i = 0; i < 9; i++) {
				libraries[i] = Path.Combine(folder, "library" + i + ".xml");
				File.WriteAllText(libraries[i], "");
				config.addLastOpened(libraries[i]);
			}
			config.addLastOpened(libraries[3]);
			config.save();

			string[] expected = { libraries[3], libraries[8], libraries[7], libraries[6], libraries[5], libraries[4], libraries[2], libraries[1] };
			// Nine adds keep the newest eight and drop libraries[0]; adding libraries[3] again
			// moves it to the top instead of duplicating it, giving 3, 8, 7, 6, 5, 4, 2, 1.
			Assert.Equal(expected, new ApplicationConfiguration(Path.Combine(folder, "config.xml")).getLastOpened());
		}
	}
}
