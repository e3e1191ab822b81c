/*
 * Creates unique temporary folders and writes minimal RIFF model files with GUID, name and
 * bounding-box chunks for the tests to load. Tests run one at a time because they look forms up
 * through the process-wide Application.OpenForms.
 */
using System;
using System.IO;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EvviRex.LibraryCreatorXML.Tests {
	// Small files for the tests: folders and RIFF models as DESIGN.md describes them
	static class TestFiles {
		public static string newFolder() {
			// A new GUID in the name keeps each call's files apart.
			string folder = Path.Combine(Path.GetTempPath(), "lcx-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}

		// an FSX model and an FS2004 model
		public static string tower(string folder) {
			return mdl(folder, "tower", "MDLX", "01234567-89ab-cdef-0123-456789abcdef", "Tower ");
		}

		public static string hangar(string folder) {
			return mdl(folder, "hangar", "MDL9", "fedcba98-7654-3210-fedc-ba9876543210", "Hangar");
		}

		public static string mdl(string folder, string shortName, string formType, string guid, string name) {
			// Chunks go to memory first so the RIFF size is known before the header is written.
			// For a six-character name the chunks take 24 + 14 + 32 = 70 bytes, and the header
			// stores 74 to include the form type.
			MemoryStream chunks = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(chunks, Encoding.ASCII);
			writer.Write(Encoding.ASCII.GetBytes("MDLG"));
			writer.Write(16);
			writer.Write(new Guid(guid).ToByteArray());
			writer.Write(Encoding.ASCII.GetBytes("MDLN"));
			writer.Write(name.Length);
			writer.Write(Encoding.ASCII.GetBytes(name));
			writer.Write(Encoding.ASCII.GetBytes("BBOX"));
			writer.Write(24);
			foreach(float value in new float[] { -5, -4, 0, 5, 4, 10 }) writer.Write(value);
			// Flushing makes sure the stream holds every byte before its length and contents are
			// read.
			writer.Flush();
			string file = Path.Combine(folder, shortName + ".mdl");
			using(BinaryWriter mdlWriter = new BinaryWriter(File.Create(file), Encoding.ASCII)) {
				mdlWriter.Write(Encoding.ASCII.GetBytes("RIFF"));
				mdlWriter.Write((int)chunks.Length + 4);
				mdlWriter.Write(Encoding.ASCII.GetBytes(formType));
				mdlWriter.Write(chunks.ToArray());
			}
			return file;
		}
	}
}
