/*
 * Reads TUKey's shared per-key counters as a pad: Z or Enter is A, Escape or X is B, arrows give
 * directions.
 */
using System;

namespace jp.sytelio.free.tugame {
	public class TUKeyPad : TUKey {
        /// <summary>
        /// The larger counter wins, so whichever key has been held longer decides.
        /// </summary>
        public static sbyte getA() { return Math.Max(s_sbaKey[(int)System.Windows.Forms.Keys.Z], s_sbaKey[(int)System.Windows.Forms.Keys.Enter]); }
		/// <summary>
		/// Builds a bitmask (right 1, up 2, left 4, down 8) and looks it up; directions run 0
		/// (right) to 7 counter-clockwise, e.g. up plus right is 3, giving 1. No key, or only an
		/// opposing pair, gives -1.
		/// </summary>
		public static int getAngle8() {
			int angle = 0;
			int[] ia8 = new int[] { -1, 0, 2, 1, 4, -1, 3, 2, 6, 7, -1, 0, 5, 6, 4, -1 };
			if (isRight()) angle |= 1;
			if (isUp()) angle |= 2;
			if (isLeft()) angle |= 4;
			if (isDown()) angle |= 8;
			return ia8[angle];
		}
		public static bool isA() { return s_sbaKey[(int)System.Windows.Forms.Keys.Enter] > 0 || s_sbaKey[(int)System.Windows.Forms.Keys.Z] > 0; }
		public static bool isB() { return s_sbaKey[(int)System.Windows.Forms.Keys.Escape] > 0 || s_sbaKey[(int)System.Windows.Forms.Keys.X] > 0; }
        public static bool isRight() { return s_sbaKey[(int)System.Windows.Forms.Keys.Right] > 0; }
        public static bool isLeft() { return s_sbaKey[(int)System.Windows.Forms.Keys.Left] > 0; }
        public static bool isDown() { return s_sbaKey[(int)System.Windows.Forms.Keys.Down] > 0; }
        public static bool isUp() { return s_sbaKey[(int)System.Windows.Forms.Keys.Up] > 0; }
	}
}
