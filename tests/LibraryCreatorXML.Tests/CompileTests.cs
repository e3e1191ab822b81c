/*
 * Saves a two-model library, points bglCompPath at BglComp.exe in the test assembly's folder and
 * compiles. It then checks the log: one found line per model in library order, the totals, and an
 * enabled close button.
 */
using System;
using System.IO;
using Xunit;

namespace EvviRex.LibraryCreatorXML.Tests {
	public class CompileTests {
		[Fact]
		public void compileLogsEachModelOfTheSavedLibrary() {
			string folder = TestFiles.newFolder();
			string tower = TestFiles.tower(folder);
			string hangar = TestFiles.hangar(folder);
			string bglComp = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BglComp.exe");
			using(frmMain frm = new frmMain(new string[0])) {
				frm.config.setValue("bglCompPath", bglComp);
				frm.addModels(new string[] { tower, hangar });
				frm.saveLibrary(Path.Combine(folder, "airport.xml"));
				using(frmCompile log = frm.compileLibrary()) {
					// The log is read at once, relying on compileLibrary to return only after the
					// run.
					string[] lines = log.Controls["txtCompileLog"].Text.Split('\n');
					Assert.Contains(tower + ": found", lines[0]);
					Assert.Contains(hangar + ": found", lines[1]);
					Assert.Contains("2 models, 0 errors", lines[2]);
					Assert.True(log.Controls["cmdCloseLog"].Enabled);
				}
			}
		}
	}
}
