/*
 * A rectangle shape drawn filled or outlined, at the shape's own origin plus the offset passed in.
 */
using System.Drawing;

namespace jp.sytelio.free.tugame {
	public class TU2DRect : TU2DShape {

		public TU2DRect() {
			this.m_shape=new TUShape();
		}

		public TU2DRect(float width,float height) {
			this.m_shape=new TUShape(0,0,width,height);
		}

		public TU2DRect(float x,float y,float width,float height) {
			this.m_shape=new TUShape(x,y,width,height);
		}

		public override void draw(float x,float y) {
			// Adds this object's offset m_x,m_y to the caller's, then draws with the shared game
			// graphics.
			draw(TUGame.getGraphics(), x+m_x, y+m_y);
		}

		/// <summary>
		/// x,y already hold this object's offset, as draw() passes it.
		/// </summary>
		public override void draw(Graphics g, float x, float y) {
			if (this.m_bFill) {
				g.FillRectangle(getBrush(), x+m_shape.getX(), y+m_shape.getY(), getWidth(), getHeight());
			} else {
				g.DrawRectangle(getPen(), x+m_shape.getX(), y+m_shape.getY(), getWidth(), getHeight());
			}
		}
	}
}
