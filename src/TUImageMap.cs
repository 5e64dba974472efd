/*
 * Stores a grid of cell values in a row-major list and draws it as tiles from one or more chip
 * sets. Wrapping, scaled cells, staggered rows or columns and grid lines are optional. Pixel
 * positions map to cells by flooring over the first chip set's cell size. Cell positions map to
 * list indexes through getIndex, which wraps and checks bounds. search finds the nearest cell of
 * given types around a point.
 */
using System;
using System.Collections.Generic;

namespace jp.sytelio.free.tugame {
	/// <summary>
	/// Grid of cell values of type T; a value holds a chip-set number in the bits above
	/// m_iTileBits and a tile number in the low m_iTileBits bits.
	/// </summary>
	public class TUImageMap<T> : TU2DDraw where T : struct, IConvertible {
		/// <summary>
		/// The cell size and the pixel-to-cell mapping come from the first entry.
		/// </summary>
		private TUImageChip[] m_tuica;
		private int m_iTileBits = 10;
		private int m_column;
		private int m_row;
		/// <summary>
		/// Cell (x, y) is stored at y * m_column + x, and the length stays m_column * m_row.
		/// </summary>
		private List<T> m_index;
		/// <summary>
		/// Optional table used by geti and sett; when it is null, values are stored as given.
		/// </summary>
		private List<T> m_type = null;

		private float m_fLocationX = 0;
		private float m_fLocationY = 0;

		private Boolean m_bLoopX = false;
		private Boolean m_bLoopY = false;

		/// <summary>
		/// These scale only the drawn cell size; getXf and getYf still use the unscaled chip size.
		/// </summary>
		public float m_fCellX = 1;
		public float m_fCellY = 1;
		/// <summary>
		/// Stagger: odd rows move right by m_fOddX cells and odd columns move down by m_fOddY
		/// cells. For example, 0.5 with 32-pixel cells shifts odd rows by 16 pixels.
		/// </summary>
		public float m_fOddX = 0;
		public float m_fOddY = 0;

		public TUColor m_tucGrid;
		public float m_fGrid;

		public TUImageMap(int column, int row, T t) {
			m_index = new List<T>();
			init(column, row, t);
		}

		/// <summary>
		/// 指定した要素で初期化
		/// </summary>
		/// <param name="v"></param>
		public void clear(T v) {
			for (int i = m_index.Count - 1; i >= 0; i--) {
				m_index[i] = v;
			}
		}

		public virtual void draw(float x, float y) {
			float fcw = getCellWidth();
			float fch = getCellHeight();
			// Rows stop once they are below the window's bottom and columns once they are past its
			// right edge; cells above or left of the window are still visited.
			for (int iy = 0; iy < m_row; iy++) {
				float yy = y + iy * fch;
				if (yy >= getWindowHeightf()) {
					return;
				}
				for (int ix = 0; ix < m_column; ix++) {
					float xx = x + ix * fcw;
					if (xx >= getWindowWidthf()) {
						break;
					}
					// A cell outside an unwrapped map reads as -1, so no tile is drawn there, but
					// grid lines still are.
					int type = getTypei((int)m_fLocationX + ix, (int)m_fLocationY + iy);
					float oddx = xx + (iy & 1) * fcw * m_fOddX;
					float oddy = yy + (ix & 1) * fch * m_fOddY;
					if (type >= 0 && m_tuica != null) {
						// With m_iTileBits 10, value 2053 draws tile 5 of chip set 2.
						m_tuica[type >> m_iTileBits].draw(type & ((1 << m_iTileBits) - 1), oddx, oddy);
					}
					if (m_tucGrid != null) {
						TUGame.setColor(m_tucGrid);
						// Lines run along the right and bottom edges, and the right one stops
						// m_fGrid short so the corner is painted once.
						TUGame.fillRect(oddx+fcw - m_fGrid, oddy, m_fGrid, fch - m_fGrid);
						TUGame.fillRect(oddx, oddy + fch - m_fGrid, fcw, m_fGrid);
					}
				}
			}
		}

		public float getCellHeight() {
			return m_tuica != null ? m_tuica[0].getHeight() * m_fCellY : 0;
		}

		public float getCellWidth() {
			return m_tuica != null ? m_tuica[0].getWidth() * m_fCellX : 0;
		}

		public int getDistanceX(int x0, int x1) {
			int xd = x0 - x1 < 0 ? -(x0 - x1) : x0 - x1;
			// Gives the distance the short way round. With 20 columns, x0 2 and x1 17 are 15 apart
			// directly or 5 around, so the result is 5. This ignores the loop flags.
			return xd < m_column - xd ? xd : m_column - xd;
		}

		public int getDistanceY(int y0, int y1) {
			int yd = y0 - y1 < 0 ? -(y0 - y1) : y0 - y1;
			return yd < m_row - yd ? yd : m_row - yd;
		}

		public T geti(T typ) {
			if (m_type == null) {
				return typ;
			}
			return m_type[toInt32(typ)];
		}

		/// <summary>
		/// 指定したx,yの配列要素番号を返す
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public int getIndex(int x, int y) {
			x = getLoopIndexX(x);
			y = getLoopIndexY(y);
			if (isIndex(x, y)) {
				return y * m_column + x;
			}
			return -1;
		}

		public int getLoopIndexX(int x) {
			if (m_bLoopX) {
				// Adding one width before % maps -1 to the last column. C# % keeps the sign, so
				// values below -m_column stay negative and getIndex returns -1.
				x = (x + m_column) % m_column;
			}
			return x;
		}

		public int getLoopIndexY(int y) {
			if (m_bLoopY) {
				y = (y + m_row) % m_row;
			}
			return y;
		}

		/// <summary>
		/// マップとスプライト座標から要素番号を返す
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		public int getType(TUSprite s) {
			return getTypef(s.m_x, s.m_y);
		}

		/// <summary>
		/// マップと座標から要素番号を返す
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public int getTypef(float x, float y) {
			// Flooring matters below zero: with 32-pixel chips, x = -1 gives cell -1, not 0.
			return getTypei(getXf(x), getYf(y));
		}

		/// <summary>
		/// マップとマップ座標から要素番号を返す
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public int getTypei(int x, int y) {
			int n = getIndex(x, y);
			if (n < 0) {
				return -1;
			}
			return toInt32(m_index[n]);
		}

		public float getWindowHeightf() {
			return TUGame.getHeightf();
		}

		public float getWindowWidthf() {
			return TUGame.getWidthf();
		}

		/// <summary>
		/// スプライトからマップX座標を返す
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		public int getX(TUSprite s) {
			return getXf(s.m_x);
		}

		/// <summary>
		/// X座標からマップX座標を返す
		/// </summary>
		/// <param name="x"></param>
		/// <returns></returns>
		public int getXf(float x) {
			return (int)Math.Floor(x / m_tuica[0].getWidth());
		}

		/// <summary>
		/// スプライトからマップY座標を返す
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		public int getY(TUSprite s) {
			return getYf(s.m_y);
		}

		/// <summary>
		/// Y座標からマップY座標を返す
		/// </summary>
		/// <param name="y"></param>
		/// <returns></returns>
		public int getYf(float y) {
			return (int)Math.Floor(y / m_tuica[0].getHeight());
		}

		public Boolean isIndex(int x, int y) {
			return x >= 0 && x < m_column && y >= 0 && y < m_row;
		}

		public Boolean isType(int x, int y, T[] sa) {
			foreach (T typ in sa) {
				int ityp = toInt32(typ);
				// Outside cells read as -1, so they match only when a listed type converts to -1.
				if (getTypei(x, y) == ityp) {
					return true;
				}
			}
			return false;
		}

		private void init(int column, int row, T t) {
			m_column = column;
			m_row = row;
			m_index = new List<T>(column * row);
			for (int i = 0; i < column * row; i++) {
				m_index.Add(t);
			}
		}

		public int search(float mx, float my, T[] sa, float range) {
			int ret = -1;
			// The bounding box is in cell units: mx 5.5 with range 2 gives x from 3 to 8.
			int sx = (int)(mx - range);
			int ex = (int)(mx + range + 1);
			int sy = (int)(my - range);
			int ey = (int)(my + range + 1);
			// Squared distances are compared, so no square root is needed, and range then holds
			// the best distance found so far.
			range *= range;
			// The loops run from high to low and need a strictly smaller distance, so on a tie the
			// cell with the larger y wins, then the one with the larger x.
			for (int y = ey; y >= sy; y--) {
				float ay = (y - my);
				ay *= ay;
				for (int x = ex; x >= sx; x--) {
					if (!isType(x, y, sa)) {
						continue;
					}
					float ax = x - mx;
					float a = ax * ax + ay;
					if (range > a) {
						range = a;
						ret = getIndex(x, y);
					}
				}
			}
			return ret;
		}

		public void set(TUImageChip tuic) {
			m_tuica = new TUImageChip[1];
			m_tuica[0] = tuic;
		}

		public void set(TUImageChip[] tuica) {
			m_tuica = tuica;
		}

		public  void set(int width, int height, TUColor[] tuca) {
			m_tuica = new TUImageChip[1];
			m_tuica[0] = new TUImageChip(width,height, tuca);
		}

		/// <summary>
		/// マップ配列に値を登録する
		/// </summary>
		/// <param name="sa"></param>
		public void set(T[] sa) {
			// Copies as many values as both hold; cells past the end of sa keep their values.
			for (int i = 0; i < sa.Length && i < m_index.Count; i++) {
				m_index[i] = sa[i];
			}
		}

		public void setGrid(TUColor tuc, float width) {
			m_tucGrid = tuc;
			m_fGrid = width;
		}

		public void setLocation(float x, float y) {
			m_fLocationX = x;
			m_fLocationY = y;
		}

		public void setLoop(Boolean x, Boolean y) {
			m_bLoopX = x;
			m_bLoopY = y;
		}

		/// <summary>
		/// 要素番号を配列番号で登録
		/// </summary>
		/// <param name="i">配列番号</param>
		/// <param name="idx">要素番号</param>
		public void seti(int i, T idx) {
			m_index[i] = idx;
		}

		/// <summary>
		/// 要素番号をx,yで登録
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="idx"></param>
		/// <returns></returns>
		public Boolean seti(int x, int y, T idx) {
			int n = getIndex(x, y);
			if (n >= 0) {
				seti(n, idx);
			}
			return n >= 0;
		}

		public void sett(int i, T typ) {
			// With the table {0, 7, 3}, typ 2 stores 3.
			seti(i, geti(typ));
		}

		/// <summary>
		/// 型変換リストを登録する
		/// </summary>
		/// <param name="vt"></param>
		public void setType(List<T> vt) {
			m_type = vt;
		}

		/// <summary>
		/// 型変換配列を登録する
		/// </summary>
		/// <param name="ta"></param>
		public void setType(T[] ta) {
			m_type = new List<T>(ta.Length);
			for (int i = 0; i < ta.Length; i++) {
				m_type.Add(ta[i]);
			}
		}

		public int toInt32(T t) {
			return t.ToInt32(null);
		}
	}
}
