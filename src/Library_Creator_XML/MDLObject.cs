/*
 * Reads a flight-simulator model file's RIFF container to learn its format version, GUID, internal
 * name and bounding box, then writes per-model macro files (.api, .scm) and single catalogue lines
 * for other tools from those stored values. The constructor does all the reading once, and every
 * writer afterwards works only from the fields, so a model whose version stayed unknown gets no
 * GUID line in any output. BoundingBox holds the six extents from the BBOX chunk, and the writers
 * derive a rounded radius and footprint sizes from the largest absolute coordinate on each axis.
 * Each writer passes the GUID through GUIDConverter.FSXtoFS2004 before writing it.
 */
using System;
using System.IO;
using System.Security;
using System.Text;
using System.Windows.Forms;
using EvviRex.Utils;

namespace Library_Creator_XML
{
    public class MDLObject
    {
        /// <summary>
        /// Only Fs2004 and FsX are ever assigned from file contents; unknown remains when the type
        /// tag is neither or the file cannot be read.
        /// </summary>
        public enum FsVersion {unknown=0, Fs2004=9, FsX=10};

        private FsVersion mdlVersion = FsVersion.unknown;
        /// <summary>
        /// Braced, hyphenated upper-case hex text built from the MDLG chunk; stays null when no
        /// MDLG chunk is read.
        /// </summary>
        private string sGUID;                // Model GUID
        /// <summary>
        /// Starts as the short name and is replaced by the MDLN chunk text when one is present.
        /// </summary>
        private string sName;                // Model name
        private string sShortName;           // Name only without extension or folder
        /// <summary>
        /// Only stored and exposed; the file itself is opened through the mdlFile argument, not
        /// through this value.
        /// </summary>
        private string sPath;                // Path and file name of the model, may be a relative path
        /// <summary>
        /// Null until a BBOX chunk is read; the write methods read it through bbox, so they expect
        /// one to be present.
        /// </summary>
        private BoundingBox m_bbox;          // 3D extent
        private BinaryReader mdlReader;
        /// <summary>
        /// True once the header and chunks were read and the reader closed without an exception,
        /// even when the type tag was not recognised.
        /// </summary>
        private bool bFound;                 // OK if it can be opened


        /// <summary>
        /// When relativePath is true, basePath is passed to RelativePath.getRelativePath to form
        /// the stored path; the short name always comes from mdlFile itself. Any exception while
        /// opening or reading is swallowed, leaving bFound false and whatever fields were set
        /// before it.
        /// </summary>
        public MDLObject(string mdlFile, bool relativePath, string basePath)
        {
            // Get file basename with absolute path
            if (relativePath == false)
            {
                sPath = mdlFile;
            }
            else
            {   // Create relative path to the library location
                sPath = RelativePath.getRelativePath(mdlFile, basePath);   // includes filename
            }

            // Default attributes
            mdlVersion = FsVersion.unknown;
            sGUID = null;
            sShortName = Path.GetFileNameWithoutExtension(mdlFile);
            sName = sShortName;
            m_bbox = null;
            bFound = false;

            // Open model RIFF file
            try
            {
                // Encoding.Default governs how ReadChars turns the tag and name bytes into
                // characters.
                mdlReader = new BinaryReader(File.Open(mdlFile, FileMode.Open, FileAccess.Read), Encoding.Default);
                // The first 12 bytes are read before any check: a 4-character tag, a 32-bit size
                // and a 4-character form type; a shorter file throws into the catch.
                string header = new string(mdlReader.ReadChars(4));  // Header (RIFF)
                int modelDataSize = mdlReader.ReadInt32();
                string modelType = new string(mdlReader.ReadChars(4));  // Identifier (MDL9 or MDLX)
                // A non-RIFF header or an unknown form type skips chunk reading but still reaches
                // bFound = true.
                if (header == "RIFF")
                {
                    if (modelType == "MDL9")
                    {
                        mdlVersion = FsVersion.Fs2004;
                        readInformation(mdlReader);
                    }
                    else if (modelType == "MDLX")
                    {
                        mdlVersion = FsVersion.FsX;
                        readInformation(mdlReader);
                    }
                }
                // The reader is closed here and never used again, so the file is released before
                // any write method runs.
                mdlReader.Close();
                bFound = true;
            }
            catch { }
        }


        /// <summary>
        /// Walks the chunks after the 12-byte header, each a 4-character label and a 32-bit size
        /// followed by its payload, until PeekChar reports end of stream. MDLG, MDLN and BBOX
        /// payloads are parsed into fields; any other chunk is skipped by its size. A later chunk
        /// with the same label overwrites the earlier value.
        /// </summary>
        public void readInformation(BinaryReader mdlReader) 
        {
            while (mdlReader.PeekChar() != -1)
            {
                string itemLabel = new string(mdlReader.ReadChars(4));  // Label ('MDLG','MDLN',...)
                int itemSize = mdlReader.ReadInt32();                   // Size

                if (itemLabel == "MDLG")
                {
                    // Exactly 16 bytes are consumed for MDLG, and the next label is read right
                    // after them. The first three fields come from BinaryReader's little-endian
                    // integer reads; the last 8 bytes are printed in file order.
                    uint part1 = mdlReader.ReadUInt32();
                    uint part2 = mdlReader.ReadUInt16();
                    uint part3 = mdlReader.ReadUInt16();
                    byte[] bytes8 = mdlReader.ReadBytes(8);
                    // Each byte becomes two hex digits: 0x0A formats as "A" and PadLeft turns it
                    // into "0A".
                    string part4 = bytes8[0].ToString("X").PadLeft(2, '0') + bytes8[1].ToString("X").PadLeft(2, '0');
                    string part5 = bytes8[2].ToString("X").PadLeft(2, '0') + bytes8[3].ToString("X").PadLeft(2, '0') + bytes8[4].ToString("X").PadLeft(2, '0') +
                        bytes8[5].ToString("X").PadLeft(2, '0') + bytes8[6].ToString("X").PadLeft(2, '0') + bytes8[7].ToString("X").PadLeft(2, '0');
                    // Fields are padded to 8, 4 and 4 digits, e.g. part1 0x1A2B becomes
                    // "00001A2B", giving 32 hex digits in five hyphenated groups inside braces.
                    sGUID = "{" + part1.ToString("X").PadLeft(8, '0') + "-" + part2.ToString("X").PadLeft(4, '0') + "-" + part3.ToString("X").PadLeft(4, '0') + "-" +
                        part4 + "-" + part5 + "}";
                }
                else if (itemLabel == "MDLN")
                {
                    // Reads itemSize characters straight into the name without trimming.
                    sName = new string(mdlReader.ReadChars(itemSize));
                }
                else if (itemLabel == "BBOX")
                {
                    // Six floats in min x, y, z then max x, y, z order, matching the BoundingBox
                    // constructor parameters; 24 bytes are consumed.
                    m_bbox = new BoundingBox(mdlReader.ReadSingle(), mdlReader.ReadSingle(), mdlReader.ReadSingle(), mdlReader.ReadSingle(), mdlReader.ReadSingle(), mdlReader.ReadSingle());
                }
                else
                {
                    // Unknown chunks are skipped by their declared size so the next label lines
                    // up.
                    mdlReader.ReadBytes(itemSize);
                }
            }
        }

        // Write an API macro for this MDL 
        public void writeAPI(string path)
        {
            // Writes path\shortName.api, overwriting any existing file. The radius is the distance
            // from the origin to the point made of each axis's largest absolute extent, rounded,
            // plus 1: x -3..2, y -1..4, z 0..0 give sqrt(9+16+0)=5, so 6. The CallLibObj line is
            // written only for Fs2004 or FsX models.
            int boundingBoxRadius;
            float xMaxAbs = Math.Max( Math.Abs(bbox.xmin), Math.Abs(bbox.xmax) );
            float yMaxAbs = Math.Max( Math.Abs(bbox.ymin), Math.Abs(bbox.ymax) );
            float zMaxAbs = Math.Max( Math.Abs(bbox.zmin), Math.Abs(bbox.zmax) );
            // Math.Round rounds halves to even, so 2.5 becomes 2 before the +1.
            boundingBoxRadius = (int)Math.Round(Math.Sqrt(xMaxAbs * xMaxAbs + yMaxAbs * yMaxAbs + zMaxAbs * zMaxAbs))+1;

            StreamWriter outFile = new System.IO.StreamWriter(path+"\\"+sShortName+".api", false);

            outFile.WriteLine("; API macro created by Library Creator XML 2.0");
            outFile.WriteLine(""); 
            outFile.WriteLine("mif(0)");
            outFile.WriteLine("Area( 5 %1 %2 1 )");
            outFile.WriteLine("RotatedCall( :symbol 0 0 %5 )");
            outFile.WriteLine("Jump( :endsymbol )");
            outFile.WriteLine(":symbol");
            outFile.WriteLine("RefPoint( 7 : 0.1 %1 %2 )");
            outFile.WriteLine("Points( 0");

            // The cast applies before the multiply, so each coordinate is truncated toward zero
            // and then scaled: 3.7 gives 30, -3.7 gives -30.
            outFile.WriteLine("{0} 0 {1}", (int)bbox.xmin*10, (int)bbox.ymin*10);  // xmin(north) left ymin(east) left
            outFile.WriteLine("{0} 0 {1}", (int)bbox.xmin*10, (int)bbox.ymax*10);  // xmin(north) left ymax(east) right
            outFile.WriteLine("{0} 0 {1}", (int)bbox.xmax*10, (int)bbox.ymax*10);  // xmax(north) right ymax(east) right
            outFile.WriteLine("{0} 0 {1}", (int)bbox.xmax*10, (int)bbox.ymin*10);  // xmax(north) right ymin(east) left

            outFile.WriteLine("0 0 0");
            outFile.WriteLine(")");
            outFile.WriteLine("Poly( a 0 1 2 3 )");
            outFile.WriteLine("Poly( a 0 4 3 )");
            outFile.WriteLine("Return");
            outFile.WriteLine(":endsymbol");
            outFile.WriteLine("EndA");
            outFile.WriteLine("mifend");
            outFile.WriteLine("");
            outFile.WriteLine("Area( 5 %1 %2 22 )");
            outFile.WriteLine("PerspectiveCall( :obj )");
            outFile.WriteLine("ShadowCall( :obj )");
            outFile.WriteLine("Jump( : )");
            outFile.WriteLine(":obj");
            outFile.WriteLine("mif( %11  )");
            // boundingBoxRadius goes into the expression as a literal number; both RefPoint
            // variants use the same value.
            outFile.WriteLine("  RefPoint( 2 :end [0.5*%4] %1 %2 E= %11 v1= %10 v2= round[[%4*{0}]] )", boundingBoxRadius);
            outFile.WriteLine("melse");
            outFile.WriteLine("  RefPoint( 7 :end [0.5*%4] %1 %2 v1= %10 v2= round[[%4*{0}]] )", boundingBoxRadius);
            outFile.WriteLine("mifend");
            outFile.WriteLine("RotatedCall( :rot 0 0 %5 )");
            outFile.WriteLine("Return");
            outFile.WriteLine(":rot");
            string guid2004;
            if (mdlVersion == FsVersion.Fs2004)
            {
                guid2004 = GUIDConverter.FSXtoFS2004(sGUID);
                // Substring splits the converted GUID into four 8-character groups, so it must
                // hold at least 32 characters or ArgumentOutOfRangeException is thrown.
                outFile.WriteLine("CallLibObj( 0 {0} {1} {2} {3} )", guid2004.Substring(0, 8), guid2004.Substring(8, 8), guid2004.Substring(16, 8), guid2004.Substring(24, 8));
            }
            else if (mdlVersion == FsVersion.FsX)
            {
                guid2004 = GUIDConverter.FSXtoFS2004(sGUID);
                outFile.WriteLine("CallLibObj( 0 {0} {1} {2} {3} )", guid2004.Substring(0, 8), guid2004.Substring(8, 8), guid2004.Substring(16, 8), guid2004.Substring(24, 8));
            }
            outFile.WriteLine(":end");
            outFile.WriteLine("Return");
            outFile.WriteLine("EndA");
            outFile.Close();
        }

        // Write an SCM macro for this MDL
        public void writeSCM(string path)
        {
            // Uses the same radius as writeAPI; length and width are twice the largest absolute
            // extent on y and x, a footprint centred on the origin: y from -2 to 5 gives sizeZ 10.
            // Output is path\shortName.scm, overwritten.
            int boundingBoxRadius;
            int sizeZ, sizeX;
            float xMaxAbs = Math.Max(Math.Abs(bbox.xmin), Math.Abs(bbox.xmax));
            float yMaxAbs = Math.Max(Math.Abs(bbox.ymin), Math.Abs(bbox.ymax));
            float zMaxAbs = Math.Max(Math.Abs(bbox.zmin), Math.Abs(bbox.zmax));
            boundingBoxRadius = (int)Math.Round(Math.Sqrt(xMaxAbs * xMaxAbs + yMaxAbs * yMaxAbs + zMaxAbs * zMaxAbs)) + 1;
            sizeZ = (int)Math.Round(2 * yMaxAbs);
            sizeX = (int)Math.Round(2 * xMaxAbs);

            StreamWriter outFile = new System.IO.StreamWriter(path + "\\" + sShortName + ".scm", false);

            outFile.WriteLine(";ASDesign Compatible Macro");
            outFile.WriteLine(";Name={0}, Type=Misc., \\", sShortName);
            // sizeZ fills FixedLength and sizeX fills FixedWidth.
            outFile.WriteLine(";FixedLength= {0}, FixedWidth= {1}, autoscale \\", sizeZ, sizeX);
            outFile.WriteLine(";Latitude, Longitude, Rotation, Scale=1.0, \\");
            outFile.WriteLine(";Visibility=0, Altitude=0, \\");
            outFile.WriteLine(";\\");
            outFile.WriteLine(""); 
            outFile.WriteLine("; SCM macro created by Library Creator XML 2.0");            
            outFile.WriteLine(""); 
            outFile.WriteLine("Area( 5 %1 %2 22 )");
            outFile.WriteLine("PerspectiveCall( :obj )");
            outFile.WriteLine("ShadowCall( :obj )");
            outFile.WriteLine("Jump( : )");
            outFile.WriteLine(":obj");
            outFile.WriteLine("mif( %11  )");
            outFile.WriteLine("  RefPoint( 2 :end [0.5*%4] %1 %2 E= %6 v1= %5 v2= round[[%4*{0}]] )", boundingBoxRadius);
            outFile.WriteLine("melse");
            outFile.WriteLine("  RefPoint( 7 :end [0.5*%4] %1 %2 v1= %5 v2= round[[%4*{0}]] )", boundingBoxRadius);
            outFile.WriteLine("mifend");
            outFile.WriteLine("RotatedCall( :rot 0 0 %3 )");
            outFile.WriteLine("Return");
            outFile.WriteLine(":rot");
            string guid2004;
            if (mdlVersion == FsVersion.Fs2004)
            {
                guid2004 = GUIDConverter.FSXtoFS2004(sGUID);
                outFile.WriteLine("CallLibObj( 0 {0} {1} {2} {3} )", guid2004.Substring(0, 8), guid2004.Substring(8, 8), guid2004.Substring(16, 8), guid2004.Substring(24, 8));
            }
            else if (mdlVersion == FsVersion.FsX)
            {
                guid2004 = GUIDConverter.FSXtoFS2004(sGUID);
                outFile.WriteLine("CallLibObj( 0 {0} {1} {2} {3} )", guid2004.Substring(0, 8), guid2004.Substring(8, 8), guid2004.Substring(16, 8), guid2004.Substring(24, 8));
            }
            outFile.WriteLine(":end");
            outFile.WriteLine("Return");
            outFile.WriteLine("EndA");
            outFile.Close();
        }

        /// <summary>
        /// Appends one space-separated line to a caller-owned writer: converted GUID, 1, sizeX,
        /// sizeZ, 1, short name; the writer is neither flushed nor closed here. Unknown-version
        /// models write nothing, so the caller's file gets no line for them.
        /// </summary>
        public void writeSBuilderLine(StreamWriter outFile)
        {
            int sizeZ, sizeX;
            float xMaxAbs = Math.Max(Math.Abs(bbox.xmin), Math.Abs(bbox.xmax));
            float yMaxAbs = Math.Max(Math.Abs(bbox.ymin), Math.Abs(bbox.ymax));
            float zMaxAbs = Math.Max(Math.Abs(bbox.zmin), Math.Abs(bbox.zmax));
            sizeZ = (int)Math.Round(2 * yMaxAbs);
            sizeX = (int)Math.Round(2 * xMaxAbs);

            if (mdlVersion == FsVersion.Fs2004)
            {
                outFile.WriteLine("{0} 1 {1} {2} 1 {3}", GUIDConverter.FSXtoFS2004(sGUID), sizeX, sizeZ, sShortName);
            }
            else if (mdlVersion == FsVersion.FsX)
            {
                outFile.WriteLine("{0} 1 {1} {2} 1 {3}", GUIDConverter.FSXtoFS2004(sGUID), sizeX, sizeZ, sShortName);
            }
        }

        /// <summary>
        /// Writes one XML obj element; name and image path are escaped with SecurityElement.Escape
        /// for attribute use, while the GUID is written as returned. The image attribute is
        /// imageFolder\shortName.jpg, the same relative name frmRwy12.saveRwy12XML checks and fills
        /// under the library's directory.
        /// </summary>
        public void writeRwy12Line(StreamWriter outFile, string imageFolder)
        {
            if (mdlVersion == FsVersion.Fs2004)
            {
                outFile.WriteLine("<obj name=\"{0}\" guid=\"{1}\" image=\"{2}\"/>", SecurityElement.Escape(sShortName), GUIDConverter.FSXtoFS2004(sGUID), SecurityElement.Escape(imageFolder+"\\"+sShortName + ".jpg"));
            }
            else if (mdlVersion == FsVersion.FsX)
            {
                outFile.WriteLine("<obj name=\"{0}\" guid=\"{1}\" image=\"{2}\"/>", SecurityElement.Escape(sShortName), GUIDConverter.FSXtoFS2004(sGUID), SecurityElement.Escape(imageFolder + "\\" + sShortName + ".jpg"));
            }
        }

        /// <summary>
        /// One line of converted GUID and short name separated by a space; nothing for unknown
        /// versions.
        /// </summary>
        public void writeEZSceneryLine(StreamWriter outFile)
        {
            if (mdlVersion == FsVersion.Fs2004)
            {
                outFile.WriteLine("{0} {1}", GUIDConverter.FSXtoFS2004(sGUID), sShortName);
            }
            else if (mdlVersion == FsVersion.FsX)
            {
                outFile.WriteLine("{0} {1}", GUIDConverter.FSXtoFS2004(sGUID), sShortName);
            }
        }


        /// <summary>
        /// Derived from sPath, so it reflects the relative form when the object was built with
        /// relativePath true.
        /// </summary>
        public string filename { get { return Path.GetFileName(sPath); } }

        public string filenameWithoutExtension { get { return Path.GetFileNameWithoutExtension(sPath); } }

        public string path { get { return sPath; } }    // includes filename

        public FsVersion version { get { return mdlVersion; } }

        /// <summary>
        /// The setter replaces the GUID read from MDLG; the writers use whatever value is stored
        /// when they are called.
        /// </summary>
        public string GUID { get { return sGUID; } set { sGUID = value; } }
        
        public string name { get { return sName; } }


        public BoundingBox bbox { get { return m_bbox; } }

        /// <summary>
        /// True does not mean a version, GUID or box was read; version and bbox tell that.
        /// </summary>
        public bool found { get { return bFound; } }

        public string shortName { get { return sShortName; } }

    }




    /// <summary>
    /// Axis-aligned extents stored as given, with no check that each min is below its max.
    /// </summary>
    public class BoundingBox
    {
        private float m_xmin, m_xmax;
        private float m_ymin, m_ymax;
        private float m_zmin, m_zmax;

        public BoundingBox(float xmin, float ymin, float zmin, float xmax, float ymax, float zmax)
        {
            m_xmin = xmin;
            m_xmax = xmax;
            m_ymin = ymin;
            m_ymax = ymax;
            m_zmin = zmin;
            m_zmax = zmax;
        }

        // Absolute radius of this 2D bounding box
        public double radius2()
        {
            // Uses the larger absolute value per axis, so the radius is measured from the origin,
            // not the box centre: x -1..3 and y -4..2 give sqrt(9+16)=5.
            float a = Math.Max(Math.Abs(xmin), Math.Abs(xmax));
            float b = Math.Max(Math.Abs(ymin), Math.Abs(ymax));
            return Math.Sqrt(a * a + b * b);
        }

        // Absolute radius of this 3D bounding box
        public double radius3()
        {
            // Same as radius2 with z added; writeAPI and writeSCM compute this value inline, then
            // round it and add 1.
            float a = Math.Max(Math.Abs(xmin), Math.Abs(xmax));
            float b = Math.Max(Math.Abs(ymin), Math.Abs(ymax));
            float c = Math.Max(Math.Abs(zmin), Math.Abs(zmax));
            return Math.Sqrt(a * a + b * b + c * c);
        }

        public float xmin { get { return m_xmin; } }

        public float xmax { get { return m_xmax; } }

        public float ymin { get { return m_ymin; } }

        public float ymax { get { return m_ymax; } }

        public float zmin { get { return m_zmin; } }

        public float zmax { get { return m_zmax; } }

    }
}
