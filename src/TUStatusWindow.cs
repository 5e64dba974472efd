/*
 * A table window whose columns are int arrays the caller keeps, passed to setColumn at the start
 * of each draw, so changes the caller makes to those arrays show at the next draw. Columns never
 * given an array stay null. The two constructors differ only in taking colours as int or uint.
 */
using System.Windows.Forms;

namespace jp.sytelio.free.tugame {
	public class TUStatusWindow : TUTableWindow {
		private int[][] m_nj;
        public TUStatusWindow(int column, int row, float x, float y, float width, float height, int argb, float margin, float border_stroke, float border_margin, int border_argb)
            : base(column, row, x, y, width, height, argb)
        {
            setBorder(border_stroke, border_margin, border_argb);
            setMargin(margin);
            setAlignColumn(0, 0, 0.5f);
            setAlignColumn(1, 1, 0.5f);
            m_nj = new int[column][];
        }
        public TUStatusWindow(int column, int row, float x, float y, float width, float height, uint argb, float margin, float border_stroke, float border_margin, uint border_argb)
            : base(column, row, x, y, width, height, argb)
        {
            setBorder(border_stroke, border_margin, border_argb);
            setMargin(margin);
            setAlignColumn(0, 0, 0.5f);
            setAlignColumn(1, 1, 0.5f);
            m_nj = new int[column][];
        }
		/// <summary>
		/// Stores the array reference, not a snapshot of its contents.
		/// </summary>
		public void setColumnRef(int x, int[] na) {
			m_nj[x] = na;
		}
		public override void draw() {
			setColumn(m_nj);
			base.draw();
		}
	}
}
