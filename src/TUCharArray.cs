using System;

namespace jp.sytelio.free.tugame {
	public class TUCharArray : TU2DSize {

		protected char[] m_ca;

		public TUCharArray(int size) {
			m_ca = new char[size];
		}

		public TUCharArray(char[] ca) {
			m_ca = ca;
		}

		public virtual float getHeight() {
			return TUPanel.s_o.getFontSize();
		}

		public virtual float getWidth() {
			// Width is half the font size per half-width unit from getLength().
			return getLength() * TUPanel.s_o.getFontSize() / 2;
		}

		public virtual float getWidth(int off) {
			return getWidth(off, getHeight());
		}

		public float getWidth(int off, float size) {
			if (isZenkaku(m_ca[off])) {
				return size;
			}
			return size / 2;
		}

		public int getLength() {
			int i = 0;
			// Counts in half-width units: a full-width char counts 2, others 1, stopping at the
			// first '\0'.
			for (int j = 0; j < m_ca.Length && m_ca[j] != '\0'; j++, i++) {
				if (isZenkaku(m_ca[j])) {
					i++;
				}
			}
			return i;
		}

		/// <summary>
		/// Any char at or above 0x100 is treated as full-width; everything below counts as
		/// half-width.
		/// </summary>
		public static bool isZenkaku(char c) {
			return c >= 0x100;
		}

		/*
		 * 配列のlengthを取得します。[0]==\0 （初期値）の場合でも、返り値は[].lengthです。
		 * 
		 * 文字列長をほしい場合は getLength() を使います。
		 */
		public int length() {
			return m_ca.Length;
		}

		public void set(IConvertible n, bool zen) {
			if (n != null) {
				set(n.ToInt64(null),zen);
			}
		}

		public int set(long val,bool zen) {

			bool minus=false;
			if (val < 0) {
				val = -val;
				minus = true;
			}
			char zero;
			if (zen) {
				zero = '０';
			} else {
				zero = '0';
			}
			// The whole number is first built at the tail of the array, then shifted to the front.
			int index = m_ca.Length;

			do {
				// Digits are written from the end of the buffer backwards, least significant
				// first; for 123 the buffer ends in "123" before the shift.
				m_ca[--index] = (char) (zero + (val % 10));
				val /= 10;
			} while (val > 0);

			if (minus) {
				if (zen) {
					m_ca[--index] = '－';
				} else {
					m_ca[--index] = '-';
				}
			}
			// For -45 in a buffer of 32, index ends at 29 and len is 3; the loop copies "-45" to
			// the start.
			int len = m_ca.Length - index;
			for (int i = 0; i < len; i++) {
				m_ca[i] = m_ca[index + i];
			}
			// A terminator is written after the digits where there is room; a buffer they fill
			// ends at its length, as getLength reads it.
			if (len < m_ca.Length) {
				m_ca[len]='\0';
			}
			return len;
		}

		// ASCIIコードを全角に変換
		public static char[] toZenkaku(string s) {
			return toZenkaku(s.ToCharArray());
		}

		/// <summary>
		/// Converts in place and returns the same array.
		/// </summary>
		public static char[] toZenkaku(char[] ca) {
			for (int i = 0; i < ca.Length; i++) {
				ca[i]=toZenkaku(ca[i]);
			}
			return ca;
		}

		public static char toZenkaku(char c) {
			if (c >= '!' && c <= '~') {
				// Shifts a printable ASCII char by the fixed offset between '!' and its
				// full-width form, so '1' maps to '１'; others, such as space and '\0', stay.
				c=(char)(c+('！'-'!'));
			}
			return c;
		}
	}
}
