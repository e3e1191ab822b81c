/*
 * Turns an absolute file path into one relative to a folder, returning it unchanged when the path
 * roots differ.
 */
using System.IO;

namespace EvviRex.LibraryCreatorXML {
	public static class RelativePath {
		public static string getRelativePath(string file, string relativeFolder) {
			if (Path.GetPathRoot(file) != Path.GetPathRoot(relativeFolder + Path.DirectorySeparatorChar)) {
				return file;
			} else if (file.Contains(relativeFolder)) {
				return file.Replace(relativeFolder + Path.DirectorySeparatorChar, "");
			} else {
				// Climbs one parent folder per call and adds "..": file C:\a\x.xml against folder
				// C:\a\b recurses with C:\a and gives ..\x.xml.
				return  ".." + Path.DirectorySeparatorChar + getRelativePath(file, relativeFolder.Remove(relativeFolder.LastIndexOf(Path.DirectorySeparatorChar)));
			}
		}
	}
}
