/*
 * Reorders a braced GUID into 32 bare hex digits; any input that is not exactly 38 characters long
 * gives null.
 */
namespace EvviRex.Utils {

	public enum GUIDStyle { Fs2004, SBuilder5 }

	public static class GUIDConverter {

		// Convert an FsX GUID to an FS2004 GUID
		public static string FSXtoFS2004(string guid) {
			if (guid.Length != 38 ) return null;  // "{XXXXXXXX-XXXX-XXXX-XXXX-XXXXXXXXXXXX}"

			// Groups 1, 3 and 2 come first, in that order; the last 16 digits become two 8-digit
			// words with their byte pairs reversed, so 0123-456789ABCDEF gives 67452301EFCDAB89.
			string xmlGuid = guid.Substring(1, 8);
			xmlGuid += guid.Substring(15, 4);
			xmlGuid += guid.Substring(10, 4);
			xmlGuid += guid.Substring(27, 2);
			xmlGuid += guid.Substring(25, 2);
			xmlGuid += guid.Substring(22, 2);
			xmlGuid += guid.Substring(20, 2);
			xmlGuid += guid.Substring(35, 2);
			xmlGuid += guid.Substring(33, 2);
			xmlGuid += guid.Substring(31, 2);
			xmlGuid += guid.Substring(29, 2);

			return xmlGuid;
		}
	}
}
