/*
 * A Windows Forms window that passes its key, load and paint events to one TUPanelListener and
 * offers drawing helpers built on the Graphics of the paint in progress. The first panel created
 * becomes s_o. Before each paint it works out a scale from the ortho size and applies it to the
 * graphics, so helpers draw in ortho units. The helpers rely on m_g, which is set from the paint
 * event, so they belong inside the listener's wmPaint. Text and sized-item helpers move a pen
 * position below each item, so a call without coordinates continues on the next line.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms.Design;
using System.Windows.Forms.VisualStyles;

namespace jp.sytelio.free.tugame {
	public class TUPanel : Form {
		public static TUPanel s_o;

		private TUPanelListener m_tupl;
		private Graphics m_g;
		private SolidBrush m_sb, m_sbOwn;
		/// <summary>
		/// An ortho size of 0 means unset; the matching scale then keeps its last value, 1 by
		/// default or whatever setScale gave.
		/// </summary>
		private float m_fOrthoW, m_fOrthoH, m_fScaleX = 1, m_fScaleY = 1, m_fStroke = 1;
		private bool m_bAspectRatio;
		/// <summary>
		/// Pen position for coordinate-less draw calls.
		/// </summary>
		private float m_x, m_y;

		public TUPanel(TUPanelListener tupl) { init(tupl); }
		public TUPanel(TUPanelListener tupl, int width, int height) {
			init(tupl);
			setClientSize(width, height);
		}
		/// <summary>
		/// Leaves the panel double-buffered with an opaque black background and an opaque white
		/// brush.
		/// </summary>
		private void init(TUPanelListener tupl) {
			if (s_o == null) s_o = this;
			m_tupl = tupl;
			setDoubleBuffer(true);
			setBackground(0);
			setColor(uint.MaxValue);
		}
		protected override void OnKeyDown(KeyEventArgs e) {
			m_tupl.wmKeyDown(e.KeyCode);
		}
		protected override void OnKeyUp(KeyEventArgs e) {
			m_tupl.wmKeyUp(e.KeyCode);
		}
		/// <summary>
		/// The listener runs before base.OnLoad, so it is set up before Load event handlers run.
		/// </summary>
		protected override void OnLoad(EventArgs e) {
			m_tupl.wmLoad();
			base.OnLoad(e);
		}
		protected override void OnPaint(PaintEventArgs e) {
			m_g = e.Graphics;
			// E.g. a 640×480 client area with ortho 320×240 gives scale 2 on both axes.
			if (m_fOrthoW != 0) m_fScaleX = getWidth() / m_fOrthoW;
			if (m_fOrthoH != 0) m_fScaleY = getHeight() / m_fOrthoH;
			// Keeping the aspect ratio, both axes take the smaller scale.
			if (m_bAspectRatio && m_fOrthoW != 0 && m_fOrthoH != 0) m_fScaleX = m_fScaleY = Math.Min(m_fScaleX, m_fScaleY);
			// At scale 1 the graphics is left untouched; the half-pixel offset lines scaled pixel
			// edges up with the grid.
			if (m_fScaleX != 1 || m_fScaleY != 1) {
				m_g.ScaleTransform(m_fScaleX, m_fScaleY);
				m_g.InterpolationMode = InterpolationMode.NearestNeighbor; // 画像の拡大時に補間をしない
				m_g.PixelOffsetMode = PixelOffsetMode.Half;
			}
			// m_g now holds this paint's graphics, which the listener's drawing calls use.
			m_tupl.wmPaint();
		}
        /// <summary>
        /// Resizing changes the client size that the ortho scale is computed from, so the panel is
        /// repainted.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e) {
            base.OnSizeChanged(e);
            this.Invalidate(); // OnPaint 呼び出し
        }
		public void clearResolution(Bitmap bmp) { // g.ScaleTransform() で画像に調整するため，画像の方の解像度をそろえる
			// The paint graphics is gone before the first paint and disposed after each one, so a
			// window graphics is created to read its DPI.
			using (Graphics g = CreateGraphics()) {
				bmp.SetResolution(g.DpiX, g.DpiY);
			}
		}
		/// <summary>
		/// Draws at the pen position left by the previous item.
		/// </summary>
		public bool draw(TU2DDraw d) {
			return draw(d, m_x, m_y);
		}
		public bool draw(String s) {
			return draw(s, m_x, m_y);
		}
        public void draw(TUSprite s) {
            s.draw(m_g);
        }
		/// <summary>
		/// Null draws nothing and returns false. Only items that also implement TU2DSize move the
		/// pen, to x and the bottom of the item; others leave it where it was.
		/// </summary>
		public bool draw(TU2DDraw d, float x, float y) {
			if (d == null) return false;
			d.draw(x, y);
			TU2DSize dd = d as TU2DSize;
			if (dd != null) {
				m_x = x;
				m_y = y + dd.getHeight();
			}
			return true;
		}
		/// <summary>
		/// ax and ay anchor the point as fractions of the item's size: 0.5, 0.5 centres it, so a
		/// 32×16 item at (100, 100) is drawn from (84, 92). Without a size the anchor is ignored.
		/// </summary>
		public bool draw(TU2DDraw d, float x, float y, float ax, float ay) {
			TU2DSize dd = d as TU2DSize;
			if (dd != null) {
				x -= dd.getWidth() * ax;
				y -= dd.getHeight() * ay;
			}
			return draw(d, x, y);
		}
		/// <summary>
		/// The pen moves down by the font size, not by the measured text height.
		/// </summary>
		public bool draw(string s, float x, float y) {
			if (s == null) return false;
			m_g.DrawString(s, TUFont.s_font, m_sb, x, y);
			m_x = x;
			m_y = y + getFontSize();
			return true;
		}
		/// <summary>
		/// The outline uses the current brush colour and stroke width; pen and path are disposed
		/// after drawing.
		/// </summary>
		public void drawRoundRect(float x, float y, float width, float height, float arcWidth, float arcHeight) {
			using (Pen pen = new Pen(m_sb.Color, m_fStroke))
			using (GraphicsPath path = TU2DRoundRect.createPath(x, y, width, height, arcWidth, arcHeight)) {
				m_g.DrawPath(pen, path);
			}
		}
		/// <summary>
		/// Angles in degrees, 0 at 3 o'clock and positive counter-clockwise, so 0, 90 fills the
		/// upper-right quarter.
		/// </summary>
		public void fillArc(float x, float y, float width, float height, float startAngle, float arcAngle) {
			// GDI+ measures angles clockwise, so both are negated.
			m_g.FillPie(m_sb, x, y, width, height, -startAngle, -arcAngle);
		}
		public void fillRect(float x, float y, float width, float height) {
			if (m_sb == null) return;
			m_g.FillRectangle(m_sb, x, y, width, height);
		}
		public float getFontSize() { return TUFont.s_o.m_fSize; }
		public Graphics getGraphics() { return m_g; }
		/// <summary>
		/// The p versions give pixels as int, the f versions divide by scale to give ortho units;
		/// e.g. width 640 at scale 2 gives 320.
		/// </summary>
		public float getHeight() { return ClientSize.Height; }
		public int getHeightp() { return ClientSize.Height; }
		public float getHeightf() { return getHeight() / m_fScaleY; }
		public float getWidth() { return ClientSize.Width; }
		public int getWidthp() { return ClientSize.Width; }
		public float getWidthf() { return getWidth() / m_fScaleX; }
		public void setAspectRatio(bool b) {
			m_bAspectRatio = b;
		}
		public void setBackground(int rgb) { BackColor = getColorRGB(rgb); }
		public void setBackground(uint argb) { BackColor = getColorRGB(argb); }
		public void setClientSize(int width, int height) { ClientSize = new Size(width, height); }
		/// <summary>
		/// The TUColor brush is used as is, and m_sbOwn is left for the next uint colour.
		/// </summary>
		public void setColor(TUColor tuc) { m_sb = tuc.getSolidBrush(); }
		public void setColor(uint argb) {
			// The panel's own brush takes each new colour, so repeated calls leave no brushes behind.
			if (m_sbOwn == null) m_sbOwn = new SolidBrush(getColorRGB(argb));
			m_sbOwn.Color = getColorRGB(argb);
			m_sb = m_sbOwn;
		}
		public void setColor(int argb) { setColor((uint)argb); }
		public void setDesktopLocation(int x, int y) { DesktopLocation = new Point(x, y); }
		public void setFont(float size) {
			TUFont.setFont(size);
		}
		/// <summary>
		/// Takes effect at the next paint, where it replaces any setScale value on that axis.
		/// </summary>
		public void setOrtho(float width, float height) {
			m_fOrthoW = width;
			m_fOrthoH = height;
		}
		/// <summary>
		/// Lasts only while the matching ortho size is 0; otherwise each paint recomputes the
		/// scale.
		/// </summary>
		public void setScale(float x, float y) {
			m_fScaleX = x;
			m_fScaleY = y;
		}
		/// <summary>
		/// A manual start position makes the form use Location when it is first shown.
		/// </summary>
		public void setStartLocation(int x, int y) {
			StartPosition = FormStartPosition.Manual;
			Location = new Point(x, y);
		}
		public void setStroke(float width) {
			m_fStroke = width;
		}
		/// <summary>
		/// Hands all painting to OnPaint, drawn through an off-screen buffer.
		/// </summary>
		public void setDoubleBuffer(bool b) {
			SetStyle(ControlStyles.DoubleBuffer, b);
			SetStyle(ControlStyles.UserPaint, b);
			SetStyle(ControlStyles.AllPaintingInWmPaint, b);
		}
		/// <summary>
		/// Forces alpha to 255, so 0x00FF0000 becomes opaque red.
		/// </summary>
		public static Color getColorRGB(int rgb) { return Color.FromArgb(unchecked((int)0xFF000000) | rgb); }
		/// <summary>
		/// Alpha comes from the top byte, so 0x80FF0000 is half-transparent red.
		/// </summary>
		public static Color getColorRGB(uint argb) { return Color.FromArgb((int)argb); }
	}
}
