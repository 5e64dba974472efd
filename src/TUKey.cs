using System;
using System.Windows.Forms;

namespace jp.sytelio.free.tugame {
	public class TUKey {
		/// <summary>
		/// One counter per key code, 0 to 255, indexed by the key code.
		/// </summary>
		public static sbyte[] s_sbaKey = new sbyte[256];

		/// <summary>
		/// Held keys count up from 1 and stop at 126, so the sbyte never overflows; 0 means
		/// released.
		/// </summary>
		public static void countTimer() {
			for (int a = s_sbaKey.Length - 1; a >= 0; a--) if (s_sbaKey[a] > 0 && s_sbaKey[a] < 126) s_sbaKey[a]++;
		}
		public static void wmDown(int code) {
			s_sbaKey[code] = 1;
		}
		public static void wmUp(int code) {
			s_sbaKey[code] = 0;
		}
	}
}
