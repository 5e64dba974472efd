/*
 * Reads a whole text file as Shift_JIS lines and returns them as an array or as a list copy.
 */
using System.IO;
using System.Collections.Generic;
using System.Text;

namespace jp.sytelio.free.tugame {
	public class TUFile {

		public static string[] readAllLines(string filename) {
			return File.ReadAllLines(filename, Encoding.GetEncoding("shift_jis"));
		}

		public static List<string> readString(string filename) {
			return new List<string>(readAllLines(filename));
		}

	}

}
