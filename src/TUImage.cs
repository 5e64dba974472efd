/*
 * Wraps an optional bitmap and an optional colored shape as one drawable. draw(x, y) applies the
 * stored color to the shape and draws it, then draws the bitmap, and it skips either part when
 * that part is absent. Bitmaps loaded by file name go through TUGame.readBMP with resolution
 * clearing, and sub-images copy a rectangle of another bitmap in the same pixel format.
 */
using System;
using System.Drawing;

namespace jp.sytelio.free.tugame {
	public class TUImage : TU2DDraw {
		public TUColor m_tuc;
		public TU2DShape m_tu2ds;
		private Bitmap m_bmp;

		public TUImage() {
		}

		public TUImage(TU2DShape tu2ds) {
			m_tu2ds = tu2ds;
		}

		public TUImage(string fname) {
			m_bmp = TUGame.readBMP(fname, true);
		}

		public static TUImage[] create(string[] fname) {
			int n = fname.Length;
			TUImage[] images = new TUImage[n];
			for (int i = 0; i < n; i++) {
				images[i] = new TUImage(fname[i]);
			}
			return images;
		}

		public virtual void draw(float x, float y) {
			if (m_tu2ds != null) {
				if (m_tuc != null) {
					m_tu2ds.set(m_tuc);
				}
				m_tu2ds.draw(x, y);
			}
			draw(TUGame.getGraphics(), x, y);
		}

		public TUImage getSubimage(int x, int y, int w, int h) {
			return new TUImage(getSubimage(m_bmp, x, y, w, h));
		}

		public int getHeight() {
			return m_bmp.Height;
		}

		public int getWidth() {
			return m_bmp.Width;
		}

		public void set(TU2DShape tu2ds) {
			m_tu2ds = tu2ds;
		}

		public void set(TU2DShape tu2ds, TUColor tuc) {
			m_tu2ds = tu2ds;
			m_tuc = tuc;
		}

		public TUImage(Bitmap bmp) {
			m_bmp = bmp;
		}

		public static Bitmap getSubimage(Bitmap bmp, int x, int y, int w, int h) {
			return bmp.Clone(new Rectangle(x, y, w, h), bmp.PixelFormat);
		}

		public TUImage(string fname, int x, int y, int w, int h) {
			m_bmp = getSubimage(TUGame.readBMP(fname, true), x, y, w, h);
		}

		public void draw(Graphics g, float x, float y) {
			if (m_bmp != null) {
				g.DrawImage(m_bmp, x, y);
			}
		}

		public void drawCenter(Graphics g, float x, float y) {
			// The halves use integer division: a 33 by 20 image centered at (100, 50) is drawn at
			// (84, 40).
			draw(g, x - getWidth() / 2, y - getHeight() / 2);
		}

		public static Bitmap readBMP(string fname) {
			// Unlike TUGame.readBMP(fname, true), this does not clear the resolution.
			string filename = AppDomain.CurrentDomain.BaseDirectory + fname;
			return new Bitmap(filename);
		}

		public TUImage setSubimage(TUImage tui, int x, int y, int w, int h) {
			m_bmp = getSubimage(tui.m_bmp, x, y, w, h);
			// Returning this lets TUImageChipBase call it on a fresh T and cast the result back.
			return this;
		}
	}
}
