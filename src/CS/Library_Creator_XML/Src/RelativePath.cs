using System.IO;

namespace EvviRex.LibraryCreatorXML {
	public static class RelativePath {
		public static string getRelativePath(string file, string relativeFolder) {
			if (Path.GetPathRoot(file) != Path.GetPathRoot(relativeFolder + @"\")) {
				return file;
			} else if (file.Contains(relativeFolder)) {
				return file.Replace(relativeFolder + @"\", "");
			} else {
				return  @"..\" + getRelativePath(file, relativeFolder.Remove(relativeFolder.LastIndexOf('\\')));
			}
		}
	}
}
