/*
 * Applies the same grid logic as TUImageMap, but with short cells and TUImageChipBase chip sets
 * drawn onto a caller's Graphics. It has no cell scaling, stagger, grid lines or translation
 * table. Each value packs a chip-set number above m_iTileBits and a tile number below it, and
 * setTypei with four arguments does the packing. Cells outside an unwrapped map read as -1.
 */
using System;
using System.Drawing;

namespace jp.sytelio.free.tugame {
	public class TUImageMapBase<T> where T : TUImage, new() {
		private TUImageChipBase<T>[] m_tuica;
		private int m_column;
		private int m_row;
		/// <summary>
		/// Cells are shorts, so with m_iTileBits 10 only chip sets 0 to 31 fit in a positive value.
		/// </summary>
		private short[] m_sa;

		private float m_fLocationX = 0;
		private float m_fLocationY = 0;

		private Boolean m_bLoopX = false;
		private Boolean m_bLoopY = false;
		private int m_iTileBits = 10;

		public TUImageMapBase(int column, int row) {
			init(column, row);
		}

		private void init(int column, int row) {
			m_column = column;
			m_row = row;
			// Cells start at 0, which is tile 0 of chip set 0.
			m_sa = new short[column * row];
		}

		/// <summary>
		/// 指定した要素で初期化
		/// </summary>
		/// <param name="v"></param>
		public void clear(int v) {
			for (int i = m_sa.Length - 1; i >= 0; i--) {
				// The int is cast to short, which keeps its low 16 bits.
				m_sa[i] = (short)v;
			}
		}

		public void draw(Graphics g, float x, float y) {
			// Cells are drawn at the first chip set's cell size, unscaled.
			int w = m_tuica[0].getWidth();
			int h = m_tuica[0].getHeight();
			for (int iy = 0; iy < m_row; iy++) {
				float yy = y + iy * h;
				if (yy >= getWindowHeightf()) {
					return;
				}
				for (int ix = 0; ix < m_column; ix++) {
					float xx = x + ix * w;
					if (xx >= getWindowWidthf()) {
						break;
					}
					int type = getTypei((int)m_fLocationX + ix, (int)m_fLocationY + iy);
					if (type >= 0) {
						// With m_iTileBits 10, value 3077 draws tile 5 of chip set 3.
						m_tuica[type >> m_iTileBits].draw(type & ((1 << m_iTileBits) - 1), g, xx, yy);
					}
				}
			}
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
				// Cells are stored row-major: with 10 columns, cell (3, 2) is index 23.
				return y * m_column + x;
			}
			return -1;
		}

		public int getLoopIndexX(int x) {
			if (m_bLoopX) {
				// -1 becomes the last column; anything below -m_column stays negative and isIndex
				// rejects it.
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
		public short getType(TUSprite s) {
			return getTypef(s.m_x, s.m_y);
		}

		/// <summary>
		/// マップと座標から要素番号を返す
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public short getTypef(float x, float y) {
			return getTypei(getXf(x), getYf(y));
		}

		/// <summary>
		/// マップとマップ座標から要素番号を返す
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public short getTypei(int x, int y) {
			int n = getIndex(x, y);
			if (n < 0) {
				return -1;
			}
			return m_sa[n];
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
			// Flooring puts pixels left of 0 into cell -1.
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

		public Boolean isType(int x, int y, short[] sa) {
			foreach (short typ in sa) {
				if (getTypei(x, y) == typ) {
					return true;
				}
			}
			return false;
		}

		public int search(float mx, float my, short[] sa, float range) {
			int ret = -1;
			// This is a square search box in cells around (mx, my). The matching cell with the
			// smallest squared distance wins, and on a tie the one met first, going down from the
			// highest y and x, is kept.
			int sx = (int)(mx - range);
			int ex = (int)(mx + range + 1);
			int sy = (int)(my - range);
			int ey = (int)(my + range + 1);
			range *= range;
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

		public void set(TUImageChipBase<T> tuic) {
			m_tuica = new TUImageChipBase<T>[1];
			m_tuica[0] = tuic;
		}

		public void set(TUImageChipBase<T>[] tuica) {
			m_tuica = tuica;
		}

		/// <summary>
		/// マップ配列に値を登録する
		/// </summary>
		/// <param name="sa"></param>
		public void set(short[] sa) {
			// Copies as many values as both arrays hold.
			for (int i = 0; i < sa.Length && i < m_sa.Length; i++) {
				m_sa[i] = sa[i];
			}
		}

		public void setLocation(float x, float y) {
			m_fLocationX = x;
			m_fLocationY = y;
		}

		public void setLoop(Boolean x, Boolean y) {
			m_bLoopX = x;
			m_bLoopY = y;
		}

		public Boolean setTypei(int x, int y, int v) {
			int n = getIndex(x, y);
			if (n >= 0) {
				// v is stored as a short, so values above 32767 wrap to negative and then draw
				// nothing.
				m_sa[n] = (short)v;
			}
			return n >= 0;
		}

		public Boolean setTypei(int x, int y, int v, int i) {
			// Packs chip set i above the tile bits: v 5 and i 2 store 2053. v must be below 1024,
			// or it spills into the chip-set bits.
			return setTypei(x, y, v | i << m_iTileBits);
		}
	}
}
