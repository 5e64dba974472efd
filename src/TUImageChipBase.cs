/*
 * A generic chip set that cuts a sheet image of type T into fixed-size cells and draws a cell onto
 * a given Graphics. A cell is cut on first use by creating a new T and filling it with the
 * sub-image, and is then cached by its index.
 */
namespace jp.sytelio.free.tugame {
	public class TUImageChipBase<T> where T : TUImage, new() {
		private T m_tui;
		private T[] m_tuia;
		private int m_width;
		private int m_height;

		public TUImageChipBase(T tui, int width, int height) {
			m_tui = tui;
			m_width = width;
			m_height = height;
			// There is one cache slot for each cell of the sheet.
			m_tuia = new T[column() * row()];
		}

		public int column() {
			return m_tui.getWidth() / m_width;
		}

		public static TUImageChipBase<T>[] create(T[] tuia, int width, int height) {
			int n = tuia.Length;
			TUImageChipBase<T>[] tuica = new TUImageChipBase<T>[n];
			for (int i = 0; i < n; i++) {
				tuica[i] = new TUImageChipBase<T>(tuia[i], width, height);
			}
			return tuica;
		}

		public T createImage(int idx) {
			// Cells run in row-major order: with 4 columns, index 6 is column 2 of row 1.
			int sx = idx % column();
			int sy = idx / column();
			T t = new T();
			return (T)t.setSubimage(m_tui, sx * m_width, sy * m_height, m_width, m_height);
		}

		public void draw(int idx, System.Drawing.Graphics g, float x, float y) {
			T t = getImage(idx);
			t.draw(g, x, y);
		}

		public T getImage(int idx) {
			if (m_tuia[idx] == null) {
				m_tuia[idx] = createImage(idx);
			}
			return m_tuia[idx];
		}

		public int getHeight() {
			return m_height;
		}

		public int getWidth() {
			return m_width;
		}

		public int row() {
			return m_tui.getHeight() / m_height;
		}
	}
}
