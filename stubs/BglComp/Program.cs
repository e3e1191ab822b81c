// Stand-in for BglComp.exe, the Flight Simulator SDK's library compiler, which can't be had here.
// It reads the library XML named on its command line (relative to its working directory),
// prints one line per ModelData with its model file and whether that file exists (relative
// to the XML's folder), then the count of models and errors. It writes no BGL.
using System;
using System.IO;
using System.Xml;

namespace BglComp {
	static class Program {
		static int Main(string[] args) {
			XmlDocument xmlLibrary = new XmlDocument();
			try {
				xmlLibrary.Load(args[0]);
			} catch(Exception ex) {
				Console.WriteLine("ERROR: can't read the library XML: {0}", ex.Message);
				return 1;
			}
			string folder = Path.GetDirectoryName(Path.GetFullPath(args[0]));
			int models = 0;
			int errors = 0;
			foreach(XmlElement modelData in xmlLibrary.GetElementsByTagName("ModelData")) {
				string mdlFile = modelData.GetAttribute("sourceFile");
				bool exists = File.Exists(Path.Combine(folder, mdlFile));
				models++;
				if(!exists) errors++;
				Console.WriteLine("{0}: {1}", mdlFile, exists ? "found" : "ERROR, file not found");
			}
			Console.WriteLine("{0} models, {1} errors", models, errors);
			return errors > 0 ? 1 : 0;
		}
	}
}
