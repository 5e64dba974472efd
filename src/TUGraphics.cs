/*
 * Draws text with TextRenderer without its default padding, onto a device context or a bitmap; the
 * bitmap overload disposes the Graphics it creates once the text is drawn.
 */
using System.Drawing;
using System.Windows.Forms;

namespace jp.sytelio.free.tugame {
	public class TUGraphics {
		public static void drawText(IDeviceContext dc, string text, Font font, Point pt, Color clr) {
			TextRenderer.DrawText(dc, text, font, pt, clr, TextFormatFlags.NoPadding);
		}

		public static void drawText(IDeviceContext dc, string text, Font font, int x, int y, Color clr) {
			drawText(dc, text, font, new Point(x, y), clr);
		}

		public static void drawText(Bitmap bmp, string text, Font font, int x, int y, Color clr) {
			using (Graphics g = Graphics.FromImage(bmp)) {
				drawText(g, text, font, x, y, clr);
			}
		}
	}
}
