/*
 * Cuts a sprite sheet into fixed-size cells, or builds cells as filled colored rectangles, and
 * draws a cell by index at an offset from the transform's m_x, m_y. Cells cut from a sheet are
 * made only when first asked for and are then cached in m_tuia, whose length is the sheet's
 * columns times rows. Factory methods build one chip set per file name, per string array or per
 * CSV row, each giving a file name, a cell width and a cell height.
 */
using System;

namespace jp.sytelio.free.tugame {
	public class TUImageChip : TU2DTransform {
		private TUImage m_tui;
		private TUImage[] m_tuia;
		private int m_width;
		private int m_height;
		private int m_idx;

		public TUImageChip(int width, int height) {
			init(null, width, height);
		}

		public TUImageChip(int width, int height, TUColor[] tuca) {
			init(null, width, height);
			// init found no sheet and left the cache empty, so the cache is sized by the color
			// count here.
			m_tuia = new TUImage[tuca.Length];
			set(tuca);
		}

		public TUImageChip(int width, int height, TUColor[] tuca, TU2DShape tu2ds) {
			init(null, width, height);
			m_tuia = new TUImage[tuca.Length];
			set(tuca, tu2ds);
		}

		public TUImageChip(string fname, int width, int height) {
			init(new TUImage(fname), width, height);
		}

		public TUImageChip(TUImage tui, int width, int height) {
			init(tui, width, height);
		}

		public int column() {
			if (m_tui == null) {
				return 0;
			}
			return m_tui.getWidth() / m_width;
		}

		public static TUImageChip create(string[] arg) {
			return new TUImageChip(arg[0], Convert.ToInt32(arg[1]), Convert.ToInt32(arg[2]));
		}

		public static TUImageChip create(TUCSV csv, int row) {
			return new TUImageChip(csv.get(row, 0).Trim(), csv.parseInt(row, 1), csv.parseInt(row, 2));
		}

		public static TUImageChip[] create(string[][] arg) {
			TUImageChip[] tuica = new TUImageChip[arg.Length];
			for (int i = 0; i < arg.Length; i++) {
				tuica[i] = create(arg[i]);
			}
			return tuica;
		}

		public static TUImageChip[] create(TUCSV csv) {
			TUImageChip[] tuica = new TUImageChip[csv.row()];
			for (int i = 0; i < tuica.Length; i++) {
				tuica[i] = create(csv, i);
			}
			return tuica;
		}

		public static TUImageChip[] create(string[] fna, int width, int height) {
			return create(TUImage.create(fna), width, height);
		}

		public static TUImageChip[] create(TUImage[] tuia, int width, int height) {
			int n = tuia.Length;
			TUImageChip[] tuica = new TUImageChip[n];
			for (int i = 0; i < n; i++) {
				tuica[i] = new TUImageChip(tuia[i], width, height);
			}
			return tuica;
		}

		public override void draw(float x, float y) {
			draw(m_idx, x, y);
		}

		public void draw(int idx, float x, float y) {
			getImage(idx).draw(m_x + x, m_y + y);
		}

		public int getHeight() {
			return m_height;
		}

		public int getWidth() {
			return m_width;
		}

		public TUImage getImage(int idx) {
			if (m_tuia[idx] == null) {
				// Cells run in row-major order: a 256-pixel-wide sheet of 32-pixel cells has 8
				// columns, so index 19 is cut at pixel (96, 64).
				int sx = idx % column();
				int sy = idx / column();
				m_tuia[idx] = m_tui.getSubimage(sx * m_width, sy * m_height, m_width, m_height);
			}
			return m_tuia[idx];
		}

		private void init(TUImage tui, int width, int height) {
			m_tui = tui;
			m_width = width;
			m_height = height;
			m_tuia = new TUImage[(column() * row())];
		}

		public int row() {
			if (m_tui == null) {
				return 0;
			}
			return m_tui.getHeight() / m_height;
		}

		public void set(TUColor[] tuca) {
			// Every cell shares this one shape. Each TUImage applies its own color to the shape
			// when it is drawn, so each cell still gets its own color.
			TU2DShape tu2ds = new TU2DRect(m_width, m_height).setFill(true);
			for (int i = 0; i < tuca.Length; i++) {
				if (m_tuia[i] == null) {
					m_tuia[i] = new TUImage();
				}
				m_tuia[i].set(tu2ds, tuca[i]);
			}
		}

		public void set(TUColor[] tuca, TU2DShape tu2ds) {
			set(tuca);
			// set(tuca) first creates the images and assigns their colors; this pass then swaps in
			// the caller's shape, which is shared the same way.
			for (int i = 0; i < tuca.Length; i++) {
				m_tuia[i].set(tu2ds);
			}
		}

		public void setIndex(int idx) {
			m_idx = idx;
		}
	}
}
