/*
 * A window that lays out drawables in a grid of equal cells over its inner area. Cells live in one
 * flat array indexed row by row, and each cell has its own horizontal and vertical alignment
 * fraction. Drawing paints the window background, then walks every cell, offsetting it by the cell
 * origin plus the alignment times the cell size. Setters fill cells with given drawables, strings
 * or numbers; numbers use the window's font and full-width flag.
 */
using System;

namespace jp.sytelio.free.tugame {
	public class TUTableWindow : TUWindow {

		private int m_column;
		protected int m_row;

		protected TU2DDraw[] m_draw;
		private float[] m_faAlignX;

		private float[] m_faAlignY;

		private bool m_bZenkaku;

		public TUTableWindow(int column,int row) {
			init(column, row);
		}

		public TUTableWindow(int column, int row, float x, float y, float width, float height, int argb) : base(x,y,width,height,argb) {
			init(column,row);
		}

		public TUTableWindow(int column, int row, float x, float y, float width, float height, uint argb) : base(x, y, width, height, argb) {
			init(column, row);
		}

		public override void draw() {
			draw(0, 0);
		}

		public override void draw(float x,float y) {
			base.draw(x, y);
			for (int iy=0;iy < m_row; iy++) {
				for (int ix=0;ix < m_column; ix++) {
					draw(this.m_draw[getIndex(ix, iy)], x + getAX(ix, iy), y + getAY(ix, iy), getAlignX(ix, iy), getAlignY(ix, iy));
				}
			}
		}

		public int getIndex(int x,int y) {
			// Row-major order: in a 3-column table, cell (1,2) is 2*3+1 = 7.
			return (y*m_column)+x;
		}

		public float getAlignX(int x,int y) {
			return this.m_faAlignX[getIndex(x, y)];
		}

		public float getAlignY(int x,int y) {
			return this.m_faAlignY[getIndex(x, y)];
		}

		/// <summary>
		/// Alignment is a fraction of the cell width: in a 300-wide area with 3 columns, column 1
		/// with align 0.5 gives 100 + 50 = 150, relative to the window's inner origin.
		/// </summary>
		public float getAX(int x,int y) {
			float fx=getX(x);
			float a=getAlignX(x, y);
			if (a != 0) {
				fx+=getWidth(x)*a;
			}
			return fx;
		}

		public float getAY(int x,int y) {
			float fy=getY(y);
			float a=getAlignY(x, y);
			if (a!=0) {
				fy+=getHeight(y)*a;
			}
			return fy;
		}

		public float getWidth(int x) {
			return getWidth()/m_column;
		}

		public float getHeight(int y) {
			return getHeight()/m_row;
		}

		public float getX(int x) {
			return (getWidth()*x)/m_column;
		}

		public float getY(int y) {
			return (getHeight()*y)/m_row;
		}

		public void set(string[] sa) {
			// Fills slots in flat order and stops when either the strings or the cells run out.
			for (int i=0; i<sa.Length && i<this.m_draw.Length; i++) {
				set(i,new TU2DString(sa[i]));
			}
		}

		public void set(int idx,TU2DDraw d) {
			// Out-of-range indexes are ignored rather than thrown.
			if (0<=idx && idx < this.m_draw.Length) {
				this.m_draw[idx]=d;
			}
		}

		public void set(int x,int y,TU2DDraw d) {
			set(getIndex(x,y),d);
		}

		public void set(int x, int y, string s) {
			set(getIndex(x, y), new TU2DString(s));
		}

		/// <summary>
		/// Numbers take the full-width flag and font current at this call, so a later setZenkaku
		/// does not change cells already set.
		/// </summary>
		public void set(int x, int y, IConvertible n) {
			set(getIndex(x, y), new TU2DNumber(n, m_bZenkaku,this.m_tuf));
		}

		public void setAlign(float ax, float ay) {
			for (int i = 0; i < m_column; i++) {
				setAlignColumn(i, ax, ay);
			}
		}

		public void setAlign(int idx, float ax, float ay) {
			this.m_faAlignX[idx] = ax;
			this.m_faAlignY[idx] = ay;
		}

		public void setAlign(int x, int y, float ax, float ay) {
			int idx=getIndex(x, y);
			setAlign(idx, ax, ay);
		}

		public void setAlignColumn(int x, float ax, float ay) {
			for (int i = 0; i < m_row; i++) {
				setAlign(x, i, ax, ay);
			}
		}

		/// <summary>
		/// 縦横が逆になっています
		/// </summary>
		/// <param name="nj"></param>
		public void setColumn(int[][] nj) {
			// Each inner array becomes one column, so nj[i][j] lands at x=i, y=j.
			for (int i=0; i<nj.Length; i++) {
				setColumn(i, nj[i]);
			}
		}

		public void setColumn(int x, TU2DDraw[] da) {
			for (int i=0; i<da.Length; i++) {
				set(x, i, da[i]);
			}
		}

		public void setColumn(int x,string[] sa) {
			for (int i=0; i<sa.Length; i++) {
				set(x, i,sa[i]);
			}
		}

		public void setColumn(int x, IConvertible[] na) {
			if (na==null) {
				return;
			}
			for (int i=0; i<na.Length; i++) {
				set(x, i,na[i]);
			}
		}

		public void setColumn(int x, int[] na) {
			if (na == null) {
				return;
			}
			for (int i=0; i<na.Length; i++) {
				set(x, i, na[i]);
			}
		}

		public void setZenkaku(bool b) {
			this.m_bZenkaku=b;
		}

		private void init(int column, int row) {
			m_column=column;
			m_row=row;
			// All three arrays share the same column*row length, so an index from getIndex works
			// in each of them.
			int len=column*row;
			this.m_draw=new TU2DDraw[len];
			this.m_faAlignX=new float[len];
			this.m_faAlignY=new float[len];
		}

	}
}
