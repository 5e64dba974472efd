/*
 * Holds a shared current font and a cache of pixel-unit fonts, one per size. getFont reuses a
 * cached font of that size or creates and caches one. setFont swaps both the shared TUFont and the
 * shared Font, and draw uses that Font to center one character in a cell.
 */
using System.Collections.Generic;
using System.Drawing;

namespace jp.sytelio.free.tugame {
	public class TUFont {
		public static TUFont s_o = new TUFont(24);

		/// <summary>
		/// Declared before s_font because static initializers run in text order, and getFont(24)
		/// reads this list.
		/// </summary>
		private static List<Font> s_v = new List<Font>(0);
		public static Font s_font = getFont(24);

		public float m_fSize;
		public float m_fWidth;

		public TUFont(float size) {
			m_fSize = size;
		}

		public TUFont(float size, float width) {
			m_fSize = size;
			m_fWidth = width;
		}

		public static float draw(char c, TUColor tuc, float x, float y, float width) {
			return draw(c, TUColor.getSolidBrush(tuc), x, y, width);
		}

		public static float draw(char c, Brush br, float x, float y, float width) {
			Graphics g = TUGame.getGraphics();
			string s = new string(c, 1);
			// A width of 24 and a glyph measuring 10 place the glyph 7 right of x; returning width
			// lets callers step x by one cell.
			g.DrawString(s, TUFont.s_font, br, x + (width - g.MeasureString(s, TUFont.s_font).Width) / 2, y);
			return width;
		}

		public static Font getFont(float size) {
			Font font = searchFont(size);
			if (font == null) {
				font = addFont(size);
			}
			return font;
		}

		public float getHeight() {
			return m_fSize;
		}

		public float getWidth() {
			return m_fWidth != 0 ? m_fWidth : m_fSize;
		}

		public void setFont() {
			setFont(m_fSize);
		}

		public static void setFont(float size) {
			// A zero size changes nothing here, and createFont gives no font for it, so nothing is
			// cached.
			if (size == 0) {
				return;
			}
			s_o = new TUFont(size);
			s_font = getFont(size);
		}

		private static Font addFont(float size) {
			Font font = createFont(size);
			if (font == null) {
				return null;
			}
			s_v.Add(font);
			return font;
		}

		private static Font createFont(float size) {
			if (size == 0) {
				return null;
			}
			return new Font("MS Gothic", size, GraphicsUnit.Pixel);
		}

		private static Font searchFont(float size) {
			for (int i = 0; i < s_v.Count; i++) {
				Font font = s_v[i];
				if (font.Size == size) {
					return font;
				}
			}
			return null;
		}
	}
}
