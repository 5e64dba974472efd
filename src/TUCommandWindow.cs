/*
 * A vertical menu window built on a table, where a cursor index picks a row. Up and down wrap
 * around the counted rows, left and right jump to the first and last row, A reports the choice and
 * B cancels. Moving the cursor repositions an optional cursor drawable and takes input focus. A
 * listener receives choice and cancel; without one, cancel just disables the window.
 */
namespace jp.sytelio.free.tugame {
	/// <summary>
	/// 現在は縦方向のみに対応
	/// </summary>
	public class TUCommandWindow : TUTableWindow {

		public TU2DTransform m_dCursor;
		public int m_iCursor;

		private Listener m_listener;

		public TUCommandWindow(int column, int row, float x, float y, float width, float height, int argb)
			: base(column, row, x, y, width, height, argb) {
			setAlign(0, 0.5f);
		}

		public TUCommandWindow(int column, int row, float x, float y, float width, float height, uint argb) : base(column, row, x, y, width, height, argb) {
			setAlign(0, 0.5f);
		}

		public virtual void cancel() {
			if (m_listener != null) {
				m_listener.cancel(this);
			} else {
				m_bEnable = false;
			}
		}

		public virtual void choice(int c) {
			if (m_listener != null) {
				m_listener.choice(this, c);
			}
		}

		public override void draw() {
			base.draw();
			if (m_dCursor != null && m_iCursor >= 0) {
				draw(m_dCursor);
			}
		}

		public override void draw(float x, float y) {
			base.draw(x, y);
			if (m_dCursor != null && m_iCursor >= 0) {
				draw(m_dCursor, x, y);
			}
		}

		public int getRow() {
			int row=this.m_row;
			// Counts back from m_row while the slot at index row-1 is empty; with one column of 5
			// rows where rows 3 and 4 are empty, the result is 3.
			while (row > 0 && this.m_draw[row-1] == null) {
				row--;
			}
			return row;
		}

		public void setChoice(Listener listener) {
			this.m_listener=listener;
		}

		public void setCursor(int c) {
			this.m_iCursor=c;
			if (m_dCursor != null) {
				this.m_dCursor.m_x=getX(0);
				this.m_dCursor.m_y=getY(c);
			}
			this.m_bEnable=true;
			TUMain.setFocus(this);
		}

		public void setCursor(TU2DTransform d) {
			this.m_dCursor=d;
		}

		public override bool wmKeyPadPressDown() {
			// With 3 counted rows, down from 2 wraps to 0, and up from 0 goes to (0+3-1)%3 = 2.
			setCursor((m_iCursor+1)%getRow());
			return true;
		}

		public override bool wmKeyPadPressUp() {
			setCursor((m_iCursor+getRow()-1)%getRow());
			return true;
		}

		public override bool wmKeyPadPressLeft() {
			setCursor(0);
			return true;
		}

		public override bool wmKeyPadPressRight() {
			setCursor(getRow()-1);
			return true;
		}

		public override bool wmKeyPadPressA() {
			choice(m_iCursor);
			return true;
		}

		public override bool wmKeyPadPressB() {
			cancel();
			return true;
		}

		public interface Listener {
			void cancel(TUCommandWindow tucw);
			void choice(TUCommandWindow tucw, int c);
		}
	}
}
