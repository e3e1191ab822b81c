using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Library_Creator_XML
{
    static public class RelativePath
    {
        /// <summary>
        /// Creates a relative path from one file
        /// </summary>
        /// <param name="file">Contains the directory that defines the start of the relative path.</param>
        /// <param name="relativeFolder">Contains the path that defines the endpoint of the relative path.</param>
        /// <returns>The relative path, or the file itself when it is not on the same root</returns>
        static public string getRelativePath(string file, string relativeFolder)
        {
            // Appending a backslash lets a bare drive such as "C:" give the same root as full
            // paths on it; different roots mean no relative path exists.
            if (Path.GetPathRoot(file) == Path.GetPathRoot(relativeFolder + @"\"))
            {
                if (file.Contains(relativeFolder))
                {
                    // Example: file "C:\a\b\x.xml" with folder "C:\a" gives "b\x.xml".
                    return file.Replace(relativeFolder + "\\", "");
                }
                else
                {
                    // Each call drops the last folder and adds "..\"; folder "C:\a\c" gives
                    // "..\b\x.xml".
                    return "..\\" + RelativePath.getRelativePath(file, relativeFolder.Remove(relativeFolder.LastIndexOf('\\')));
                }
            }
            else //File is not really relative
            {
                return file;
            }
        }
    }
}
