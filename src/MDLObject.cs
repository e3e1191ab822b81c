/*
 * Reads a model file's RIFF header and top-level chunks to learn its format version, GUID, display
 * name and bounding box, then writes that data out as macro files or as single lines in library
 * listings. The constructor does all the reading and closes the file; the write methods only use
 * the fields it filled. writeAPI, writeSCM and writeSBuilderLine dereference bbox, so they need a
 * file whose BBOX chunk was read. writeAPI, writeSCM, writeRwy12Line and writeEZSceneryLine omit
 * their GUID-bearing line when the version is unknown.
 */
using System;
using System.IO;
using System.Security;
using System.Text;
using EvviRex.Utils;

namespace EvviRex.LibraryCreatorXML {

	public class MDLObject {

		/// <summary>
		/// Only unknown, Fs2004 and FsX are ever assigned, by the constructor from the RIFF form
		/// type.
		/// </summary>
		public enum FsVersion { unknown=0, Fs2004=9, FsX=10 }

		private FsVersion mdlVersion;
		private string sGUID;
		private string sName;
		private string sShortName;
		private string sPath;
		/// <summary>
		/// Stays null unless a BBOX chunk is read.
		/// </summary>
		private BoundingBox m_bbox;

		private BinaryReader mdlReader;
		private bool bFound;


		/// <summary>
		/// sPath is set before the file is touched, so path, filename and filenameWithoutExtension
		/// work even for an unreadable file. Short name and name both default to the file name
		/// without extension, so tower.mdl gives tower.
		/// </summary>
		public MDLObject(string mdlFile, bool relativePath, string basePath) {

			// When relativePath is set, the stored path is whatever RelativePath.getRelativePath
			// returns for mdlFile against basePath. The file itself is still opened by the full
			// mdlFile.
			if(!relativePath) sPath = mdlFile;
			else sPath = RelativePath.getRelativePath(mdlFile, basePath);

			mdlVersion = FsVersion.unknown;
			sGUID = null; //unknown
			sShortName = Path.GetFileNameWithoutExtension(mdlFile); //default for BMDL only file
			sName = sShortName; //default for BMDL only file
			m_bbox = null; //unknown
			bFound = false;

			try{

				// Encoding.Default decides how ReadChars turns the header, the chunk IDs and the
				// MDLN name into text.
				mdlReader = new BinaryReader(File.Open(mdlFile, FileMode.Open), Encoding.Default);

				// A RIFF file starts with a 4-char ID, a 32-bit length and a 4-char form type. The
				// length is read only to move past it.
				string sChunkID = new string(mdlReader.ReadChars(4));
				int nChunkLen = mdlReader.ReadInt32();
				string sFormType = new string(mdlReader.ReadChars(4));


				// Only a RIFF file of form MDL9 or MDLX has its chunks read. Any other header
				// leaves the version unknown and the GUID and bbox null.
				if(sChunkID == "RIFF") {
					if(sFormType == "MDL9") {
						mdlVersion = FsVersion.Fs2004;
						readInformation(mdlReader);
					} else if(sFormType == "MDLX") {
						mdlVersion = FsVersion.FsX;
						readInformation(mdlReader);
					}
				}

				mdlReader.Close();

				// Reached only if opening and reading threw nothing, whatever the header. Any
				// exception lands in the empty catch, leaving found false and the fields as far as
				// they had been set before the failure.
				bFound = true;

			}
			catch {}
		}


		/// <summary>
		/// Walks chunks from the current position to the end of the stream, each one a 4-char ID, a
		/// 32-bit length and its data. Only MDLG, MDLN and BBOX are decoded; any other chunk is
		/// skipped whole by its length, so chunks nested inside it are never seen. A later chunk
		/// with the same ID overwrites the earlier value.
		/// </summary>
		public void readInformation(BinaryReader mdlReader) {

			while(mdlReader.PeekChar() != -1) {

				string sChunkID = new string(mdlReader.ReadChars(4));
				int nChunkLen = mdlReader.ReadInt32();

				//GUID
				if(sChunkID == "MDLG") {
					// Consumes 16 bytes as one 32-bit field, two 16-bit fields and eight single
					// bytes, in BinaryReader's little-endian order, without using nChunkLen.
					uint nPart1 = mdlReader.ReadUInt32();
					uint nPart2 = mdlReader.ReadUInt16();
					uint nPart3 = mdlReader.ReadUInt16();
					byte[] tabByte = mdlReader.ReadBytes(8);

					string sPart4 = tabByte[0].ToString("X").PadLeft(2,'0') + tabByte[1].ToString("X").PadLeft(2,'0');
					string sPart5 = tabByte[2].ToString("X").PadLeft(2,'0') + tabByte[3].ToString("X").PadLeft(2,'0') + tabByte[4].ToString("X").PadLeft(2,'0') + tabByte[5].ToString("X").PadLeft(2,'0') + tabByte[6].ToString("X").PadLeft(2,'0') + tabByte[7].ToString("X").PadLeft(2,'0');

					// Builds the braced 8-4-4-4-12 form with uppercase hex digits, padding each
					// part; for example, nPart1 0x1A2B becomes 00001A2B and byte 0x5 becomes 05.
					sGUID = "{" + nPart1.ToString("X").PadLeft(8,'0') + "-" + nPart2.ToString("X").PadLeft(4,'0') + "-" + nPart3.ToString("X").PadLeft(4,'0') + "-" + sPart4 + "-" + sPart5 + "}";

				//Object name
				} else if(sChunkID == "MDLN") {
					// Takes nChunkLen characters as the whole name, so any terminator bytes in the
					// chunk stay in the string. This replaces the file-name default for name but
					// not for shortName.
					sName = new string(mdlReader.ReadChars(nChunkLen));

				} else if(sChunkID == "BBOX") { // bounding box
					// Arguments are evaluated left to right, so the six floats map in file order
					// to xmin, ymin, zmin, xmax, ymax and zmax, as the constructor expects.
					m_bbox = new BoundingBox(mdlReader.ReadSingle(), mdlReader.ReadSingle(), mdlReader.ReadSingle(), mdlReader.ReadSingle(), mdlReader.ReadSingle(), mdlReader.ReadSingle());

				} else {
					// Skips the unknown chunk's data by its declared length.
					mdlReader.ReadBytes(nChunkLen);
				}

			}

		}

		/// <summary>
		/// Writes path\shortName.api, replacing any existing file, as fixed macro text into which
		/// only the box corners, the radius and the library-call GUID are filled in. The %n tokens
		/// are written literally.
		/// </summary>
		public void writeAPI(string path) {
			int nBoundingBoxRadius;

			float fXMaxAbsVal = Math.Max(Math.Abs(bbox.xmin),Math.Abs(bbox.xmax));
			float fYMaxAbsVal = Math.Max(Math.Abs(bbox.ymin),Math.Abs(bbox.ymax));
			float fZMaxAbsVal = Math.Max(Math.Abs(bbox.zmin),Math.Abs(bbox.zmax));

			// The 3D distance to the farthest corner, rounded and plus one, the same value as
			// bbox.radius3() rounded. For example, magnitudes 3, 4 and 12 give sqrt(169) = 13, so
			// 14.
			nBoundingBoxRadius = (int)Math.Round(Math.Sqrt(fXMaxAbsVal*fXMaxAbsVal+fYMaxAbsVal*fYMaxAbsVal+fZMaxAbsVal*fZMaxAbsVal)) + 1;

			StreamWriter sw = new StreamWriter(path+"\\"+sShortName+".api", false);
			sw.WriteLine("; API macro created by Library Creator XML 2.0");
			sw.WriteLine("");
			sw.WriteLine("mif(0)");
			sw.WriteLine("Area( 5 %1 %2 1 )");
			sw.WriteLine("RotatedCall( :symbol 0 0 %5 )");
			sw.WriteLine("Jump( :endsymbol )");
			sw.WriteLine(":symbol");
			sw.WriteLine("RefPoint( 7 : 0.1 %1 %2 )");
			sw.WriteLine("Points( 0");
			// The cast applies before the multiply, so each bound is truncated and then scaled by
			// 10: xmin -2.7 gives -20. The four points trace the footprint as (min,min),
			// (min,max), (max,max), (max,min), with the origin as point 4.
			sw.WriteLine("{0} 0 {1}",(int)bbox.xmin*10,(int)bbox.ymin*10);
			sw.WriteLine("{0} 0 {1}",(int)bbox.xmin*10,(int)bbox.ymax*10);
			sw.WriteLine("{0} 0 {1}",(int)bbox.xmax*10,(int)bbox.ymax*10);
			sw.WriteLine("{0} 0 {1}",(int)bbox.xmax*10,(int)bbox.ymin*10);
			sw.WriteLine("0 0 0");
			sw.WriteLine(")");
			sw.WriteLine("Poly( a 0 1 2 3 )");
			sw.WriteLine("Poly( a 0 4 3 )");
			sw.WriteLine("Return");
			sw.WriteLine(":endsymbol");
			sw.WriteLine("EndA");
			sw.WriteLine("mifend");
			sw.WriteLine("");
			sw.WriteLine("Area( 5 %1 %2 22 )");
			sw.WriteLine("PerspectiveCall( :obj )");
			sw.WriteLine("ShadowCall( :obj )");
			sw.WriteLine("Jump( : )");
			sw.WriteLine(":obj");
			sw.WriteLine("mif( %11  )");
			// String.Format fills {0} with the radius, while the square brackets and %4 stay as
			// macro text.
			sw.WriteLine("  RefPoint( 2 :end [0.5*%4] %1 %2 E= %11 v1= %10 v2= round[[%4*{0}]] )",nBoundingBoxRadius);
			sw.WriteLine("melse");
			sw.WriteLine("  RefPoint( 7 :end [0.5*%4] %1 %2 v1= %10 v2= round[[%4*{0}]] )",nBoundingBoxRadius);
			sw.WriteLine("mifend");
			sw.WriteLine("RotatedCall( :rot 0 0 %5 )");
			sw.WriteLine("Return");
			sw.WriteLine(":rot");
			if(mdlVersion == FsVersion.Fs2004) {
				string GUIDfs2004 = GUIDConverter.FSXtoFS2004(sGUID);
				// The returned GUID is split into four 8-character groups, so
				// GUIDConverter.FSXtoFS2004 must return at least 32 characters or Substring
				// throws.
				sw.WriteLine("CallLibObj( 0 {0} {1} {2} {3} )", GUIDfs2004.Substring(0,8), GUIDfs2004.Substring(8,8), GUIDfs2004.Substring(16,8), GUIDfs2004.Substring(24,8));
			} else if(mdlVersion == FsVersion.FsX) {
				string GUIDfs2004 = GUIDConverter.FSXtoFS2004(sGUID);
				sw.WriteLine("CallLibObj( 0 {0} {1} {2} {3} )", GUIDfs2004.Substring(0,8), GUIDfs2004.Substring(8,8), GUIDfs2004.Substring(16,8), GUIDfs2004.Substring(24,8));
			}
			sw.WriteLine(":end");
			sw.WriteLine("Return");
			sw.WriteLine("EndA");
			sw.Close();
		}

		/// <summary>
		/// Writes path\shortName.scm with a commented header giving the name and footprint, then
		/// the same object block as the second half of writeAPI. Here %6, %5 and %3 supply the E=,
		/// v1= and rotation values where writeAPI uses %11, %10 and %5.
		/// </summary>
		public void writeSCM(string path) {
			int nBoundingBoxRadius;
			int sizeX;
			int sizeZ;

			float fXMaxAbsVal = Math.Max(Math.Abs(bbox.xmin),Math.Abs(bbox.xmax));
			float fYMaxAbsVal = Math.Max(Math.Abs(bbox.ymin),Math.Abs(bbox.ymax));
			float fZMaxAbsVal = Math.Max(Math.Abs(bbox.zmin),Math.Abs(bbox.zmax));

			nBoundingBoxRadius = (int)Math.Round(Math.Sqrt(fXMaxAbsVal*fXMaxAbsVal+fYMaxAbsVal*fYMaxAbsVal+fZMaxAbsVal*fZMaxAbsVal)) + 1;

			// Footprint sizes are twice the largest X and Y magnitudes, rounded: ymin -1 and ymax
			// 4 give sizeZ 8. The Y extent is reported as length and the X extent as width.
			sizeZ = (int)Math.Round(2*fYMaxAbsVal);
			sizeX = (int)Math.Round(2*fXMaxAbsVal);

			StreamWriter sw = new StreamWriter(path+"\\"+sShortName+".scm", false);
			sw.WriteLine(";ASDesign Compatible Macro");
			// The doubled backslash emits a single backslash at the end of each header line.
			sw.WriteLine(";Name={0}, Type=Misc., \\",sShortName); //ASDesign compatible macro
			sw.WriteLine(";FixedLength= {0}, FixedWidth= {1}, autoscale \\",sizeZ,sizeX);
			sw.WriteLine(";Latitude, Longitude, Rotation, Scale=1.0, \\");
			sw.WriteLine(";Visibility=0, Altitude=0, \\");
			sw.WriteLine(";\\");
			sw.WriteLine("");
			sw.WriteLine("; SCM macro created by Library Creator XML 2.0");
			sw.WriteLine("");
			sw.WriteLine("Area( 5 %1 %2 22 )");
			sw.WriteLine("PerspectiveCall( :obj )");
			sw.WriteLine("ShadowCall( :obj )");
			sw.WriteLine("Jump( : )");
			sw.WriteLine(":obj");
			sw.WriteLine("mif( %11  )");
			sw.WriteLine("  RefPoint( 2 :end [0.5*%4] %1 %2 E= %6 v1= %5 v2= round[[%4*{0}]] )",nBoundingBoxRadius);
			sw.WriteLine("melse");
			sw.WriteLine("  RefPoint( 7 :end [0.5*%4] %1 %2 v1= %5 v2= round[[%4*{0}]] )",nBoundingBoxRadius);
			sw.WriteLine("mifend");
			sw.WriteLine("RotatedCall( :rot 0 0 %3 )");
			sw.WriteLine("Return");
			sw.WriteLine(":rot");
			if(mdlVersion == FsVersion.Fs2004) {
				string GUIDfs2004 = GUIDConverter.FSXtoFS2004(sGUID);
				sw.WriteLine("CallLibObj( 0 {0} {1} {2} {3} )", GUIDfs2004.Substring(0,8), GUIDfs2004.Substring(8,8), GUIDfs2004.Substring(16,8), GUIDfs2004.Substring(24,8));
			} else if(mdlVersion == FsVersion.FsX) {
				string GUIDfs2004 = GUIDConverter.FSXtoFS2004(sGUID);
				sw.WriteLine("CallLibObj( 0 {0} {1} {2} {3} )", GUIDfs2004.Substring(0,8), GUIDfs2004.Substring(8,8), GUIDfs2004.Substring(16,8), GUIDfs2004.Substring(24,8));
			}
			sw.WriteLine(":end");
			sw.WriteLine("Return");
			sw.WriteLine("EndA");
			sw.Close();
		}

		/// <summary>
		/// Writes one line: GUID, a flag, sizeX, sizeZ, a literal 1 and the short name, sized as in
		/// writeSCM. Only an FsX model with GUIDStyle.SBuilder5 gets its GUID unconverted and flag
		/// 2. Every other case, unknown version included, uses the FSXtoFS2004 result and flag 1.
		/// </summary>
		public void writeSBuilderLine(StreamWriter outFile, GUIDStyle guidStyle) {
			int sizeX;
			int sizeZ;

			float fXMaxAbsVal = Math.Max(Math.Abs(bbox.xmin),Math.Abs(bbox.xmax));
			float fYMaxAbsVal = Math.Max(Math.Abs(bbox.ymin),Math.Abs(bbox.ymax));
			float fZMaxAbsVal = Math.Max(Math.Abs(bbox.zmin),Math.Abs(bbox.zmax));

			sizeZ = (int)Math.Round(2*fYMaxAbsVal);
			sizeX = (int)Math.Round(2*fXMaxAbsVal);

			if(mdlVersion == FsVersion.Fs2004) {
				outFile.WriteLine("{0} 1 {1} {2} 1 {3}",GUIDConverter.FSXtoFS2004(sGUID),sizeX,sizeZ,sShortName);
			} else if(mdlVersion == FsVersion.FsX && guidStyle == GUIDStyle.SBuilder5) {
				outFile.WriteLine("{0} 2 {1} {2} 1 {3}",sGUID,sizeX,sizeZ,sShortName);
			} else {
				outFile.WriteLine("{0} 1 {1} {2} 1 {3}",GUIDConverter.FSXtoFS2004(sGUID),sizeX,sizeZ,sShortName);
			}
		}

		public void writeTXTLine(StreamWriter outFile) {
			// Prints the GUID as read, not converted, followed by the chunk name; a null GUID
			// prints as an empty field.
			outFile.WriteLine("{0} {1}",sGUID,sName);
		}

		/// <summary>
		/// Emits one self-closing obj element whose name and image attributes are escaped for XML
		/// by SecurityElement.Escape. The image points at imageFolder\shortName.jpg, the file
		/// frmRwy12 creates. An unknown version writes nothing.
		/// </summary>
		public void writeRwy12Line(StreamWriter outFile, string imageFolder) {
			if(mdlVersion == FsVersion.Fs2004) {
				outFile.WriteLine("<obj name=\"{0}\" guid=\"{1}\" image=\"{2}\"/>",SecurityElement.Escape(sShortName),GUIDConverter.FSXtoFS2004(sGUID),SecurityElement.Escape(imageFolder+"\\"+sShortName+".jpg"));
			} else if(mdlVersion == FsVersion.FsX) {
				outFile.WriteLine("<obj name=\"{0}\" guid=\"{1}\" image=\"{2}\"/>",SecurityElement.Escape(sShortName),GUIDConverter.FSXtoFS2004(sGUID),SecurityElement.Escape(imageFolder+"\\"+sShortName+".jpg"));
			}
		}

		/// <summary>
		/// Writes the FSXtoFS2004 result and the short name separated by a space, and nothing for
		/// an unknown version.
		/// </summary>
		public void writeEZSceneryLine(StreamWriter outFile) {
			if(mdlVersion == FsVersion.Fs2004) {
				outFile.WriteLine("{0} {1}",GUIDConverter.FSXtoFS2004(sGUID),sShortName);
			} else if(mdlVersion == FsVersion.FsX) {
				outFile.WriteLine("{0} {1}",GUIDConverter.FSXtoFS2004(sGUID),sShortName);
			}
		}


		public string filename { get { return Path.GetFileName(sPath); } }
		public string filenameWithoutExtension { get { return Path.GetFileNameWithoutExtension(sPath); } }
		public string path { get { return sPath; } }
		public FsVersion version { get { return mdlVersion; } }
		/// <summary>
		/// The only settable property, so callers can replace the GUID read from the file before
		/// any write method uses it.
		/// </summary>
		public string GUID { get { return sGUID; } set { sGUID = value; } }
		public string name { get { return sName; } }
		public BoundingBox bbox { get { return m_bbox; } }
		public bool found { get { return bFound; } }
		public string shortName { get { return sShortName; } }
	}
}
