using System;
using System.Drawing;

namespace jp.sytelio.free.tugame {
	public class TU2DShape : TU2DTransform,TU2DDraw,TU2DSize {

		protected TUColor m_color;

		/// <summary>
		/// 塗りつぶすかどうか
		/// </summary>
		protected bool m_bFill;

		public bool m_bEnable=true;

		protected TUShape m_shape;

		/// <summary>
		/// 線の太さ
		/// </summary>
		protected float m_fStroke=1;

		private Pen m_pen;

		public TU2DShape() {
			this.m_color=new TUColor(0xffffffff);
		}

		public TU2DShape(float x,float y) {
			this.m_x=x;
			this.m_y=y;
			this.m_color=new TUColor(0xffffffff);
		}

		/// <summary>
		/// This constructor leaves the colour null.
		/// </summary>
		public TU2DShape(TUShape s) {
			this.m_shape=s;
		}

		/// <summary>
		/// Parses coordinates from text, such as CSV cells; whitespace around them is ignored.
		/// </summary>
		public TU2DShape(string x,string y) {
			this.m_x=Convert.ToSingle(x.Trim());
			this.m_y=Convert.ToSingle(y.Trim());
		}

		/// <summary>
		/// Draws nothing while disabled or without a TUShape.
		/// </summary>
		public virtual void draw() {
			if (!m_bEnable || m_shape==null) {
				return;
			}
			draw(TUGame.getGraphics(), m_x, m_y);
		}

		public virtual void draw(Graphics g,float x,float y) {
		}

		public virtual float getHeight() {
			if (m_shape==null) {
				return 0;
			}
			return m_shape.getHeight();
		}

		public virtual float getWidth() {
			if (m_shape==null) {
				return 0;
			}
			return m_shape.getWidth();
		}

		/// <summary>
		/// Shape position plus this object's offset; throws if there is no TUShape.
		/// </summary>
		public float getX() {
			return m_shape.getX()+m_x;
		}

		public float getY() {
			return m_shape.getY()+m_y;
		}

		/// <summary>
		/// Brush and pen follow the current colour and stroke at every draw.
		/// </summary>
		protected Brush getBrush() {
			return m_color.getSolidBrush();
		}

		protected Pen getPen() {
			// One pen per shape takes each new colour and stroke, so a shape shared by colour tiles
			// makes no pen per draw.
			if (m_pen==null) {
				m_pen=new Pen(m_color.getNColor(), m_fStroke);
			} else if (m_pen.Color.ToArgb()!=m_color.getARGB() || m_pen.Width!=m_fStroke) {
				m_pen.Color=m_color.getNColor();
				m_pen.Width=m_fStroke;
			}
			return m_pen;
		}

		/// <summary>
		/// Keeps the colour itself, so a colour set at every draw reuses its brush.
		/// </summary>
		public TU2DShape set(TUColor tuc) {
			this.m_color=tuc;
			return this;
		}

		public TU2DShape setColor(int argb) {
			this.m_color=new TUColor(argb);
			return this;
		}

		public TU2DShape setFill(bool fill) {
			this.m_bFill=fill;
			return this;
		}

		public TU2DShape setColor(uint argb) {
			return setColor((int)argb);
		}

		public TU2DShape setStroke(float width) {
			this.m_fStroke=width;
			return this;
		}

		/// <summary>
		/// Moves the graphics origin by x,y for the draw, then moves it back, so nesting adds
		/// offsets.
		/// </summary>
		public override void draw(float x, float y) {
			TUGame.getGraphics().TranslateTransform(x, y);
			draw();
			TUGame.getGraphics().TranslateTransform(-x, -y);
		}
	}
}
