/*
 * Checks that the macro, list and clipboard exports take only models whose files exist, each
 * writing GUIDs in its own form. A helper saves a library of the FSX tower and a second model,
 * deletes that model's file and reopens the library, so one row shows not found.
 */
using System;
using System.IO;
using System.Windows.Forms;
using EvviRex.Utils;
using Xunit;

namespace EvviRex.LibraryCreatorXML.Tests {
	public class ExportTests {
		/// <summary>
		/// The tower's {01234567-89AB-CDEF-0123-456789ABCDEF} after FSXtoFS2004; the hangar's
		/// {FEDCBA98-7654-3210-FEDC-BA9876543210} gives FEDCBA98, 3210, 7654, 98BADCFE, 10325476
		/// the same way.
		/// </summary>
		private const string towerFs2004GUID = "01234567CDEF89AB67452301EFCDAB89";
		private const string hangarFs2004GUID = "FEDCBA983210765498BADCFE10325476";

		// a library of the FSX tower and of a model whose file is gone
		private static frmMain openTowerAndMissingModel(string folder) {
			string tower = TestFiles.tower(folder);
			string missing = TestFiles.mdl(folder, "missing", "MDL9", "fedcba98-7654-3210-fedc-ba9876543210", "Missing ");
			string xmlFile = Path.Combine(folder, "airport.xml");
			using(frmMain frm = new frmMain(new string[0])) {
				frm.addModels(new string[] { tower, missing });
				frm.saveLibrary(xmlFile);
			}
			File.Delete(missing);
			// Reopening through constructor arguments runs openLibrary; the caller disposes the
			// returned form.
			return new frmMain(new string[] { xmlFile });
		}

		[Fact]
		public void macrosCallEachModelByItsFs2004GUID() {
			string folder = TestFiles.newFolder();
			string hangar = TestFiles.hangar(TestFiles.newFolder());
			using(frmMain frm = openTowerAndMissingModel(folder)) {
				frm.addModels(new string[] { hangar });
				frm.writeAPI(folder);
				frm.writeSCM(folder);
			}
			// CallLibObj splits the 32 converted digits into four 8-digit words.
			Assert.Contains("CallLibObj( 0 01234567 CDEF89AB 67452301 EFCDAB89 )", File.ReadAllText(Path.Combine(folder, "tower.api")));
			Assert.Contains("CallLibObj( 0 01234567 CDEF89AB 67452301 EFCDAB89 )", File.ReadAllText(Path.Combine(folder, "tower.scm")));
			// The deleted model gets no macro file.
			Assert.False(File.Exists(Path.Combine(folder, "missing.api")));
			Assert.Contains("CallLibObj( 0 FEDCBA98 32107654 98BADCFE 10325476 )", File.ReadAllText(Path.Combine(folder, "hangar.api")));
			Assert.Contains("CallLibObj( 0 FEDCBA98 32107654 98BADCFE 10325476 )", File.ReadAllText(Path.Combine(folder, "hangar.scm")));

			// the other version of MDLObject writes the same call
			string otherFolder = TestFiles.newFolder();
			// Library_Creator_XML.MDLObject, built straight from the hangar file with relative
			// paths off, must give the same call.
			Library_Creator_XML.MDLObject other = new Library_Creator_XML.MDLObject(hangar, false, null);
			other.writeAPI(otherFolder);
			other.writeSCM(otherFolder);
			Assert.Contains("CallLibObj( 0 FEDCBA98 32107654 98BADCFE 10325476 )", File.ReadAllText(Path.Combine(otherFolder, "hangar.api")));
			Assert.Contains("CallLibObj( 0 FEDCBA98 32107654 98BADCFE 10325476 )", File.ReadAllText(Path.Combine(otherFolder, "hangar.scm")));
		}

		[Fact]
		public void listsHoldTheModelsFoundInEachGUIDStyle() {
			string folder = TestFiles.newFolder();
			string hangar = TestFiles.hangar(TestFiles.newFolder());
			using(frmMain frm = openTowerAndMissingModel(folder)) {
				frm.addModels(new string[] { hangar });
				frm.writeSBuilder(Path.Combine(folder, "sbuilder5.txt"), GUIDStyle.SBuilder5);
				frm.writeSBuilder(Path.Combine(folder, "sbuilder.txt"), GUIDStyle.Fs2004);
				frm.writeEZScenery(Path.Combine(folder, "ezscenery.txt"));
			}
			// SBuilder5 keeps the FSX tower's braced GUID with 2 in the next field, while the
			// FS2004 hangar gets bare digits and 1; the Fs2004 style writes both bare with 1. The
			// deleted model appears in no list.
			Assert.Equal(new string[] { "{01234567-89AB-CDEF-0123-456789ABCDEF} 2 10 8 1 tower", hangarFs2004GUID + " 1 10 8 1 hangar" }, File.ReadAllLines(Path.Combine(folder, "sbuilder5.txt")));
			Assert.Equal(new string[] { towerFs2004GUID + " 1 10 8 1 tower", hangarFs2004GUID + " 1 10 8 1 hangar" }, File.ReadAllLines(Path.Combine(folder, "sbuilder.txt")));
			Assert.Equal(new string[] { towerFs2004GUID + " tower", hangarFs2004GUID + " hangar" }, File.ReadAllLines(Path.Combine(folder, "ezscenery.txt")));
		}

		[Fact]
		public void clipboardGetsTheGUIDAndNameOfEachModelFound() {
			using(frmMain frm = openTowerAndMissingModel(TestFiles.newFolder())) {
				frm.copyToClipboard();
			}
			// Only the tower is copied: its braced GUID, its stored name with a trailing space,
			// and the newline that WriteLine adds.
			Assert.Equal("{01234567-89AB-CDEF-0123-456789ABCDEF} Tower " + Environment.NewLine, Clipboard.GetText());
		}
	}
}
