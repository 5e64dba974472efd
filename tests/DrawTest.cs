using System.Drawing;
using Xunit;

namespace jp.sytelio.free.tugame.tests {
	public class DrawTest {
		[Fact]
		public void panelDrawsTextAnchorsAndStacksWhereAsked() {
			Bitmap bmp = Game.paint(() => {
				TUGame.setColor(0xFFFF0000);
				TUGame.draw("W", 200, 100);
				// Anchor 0.5, 1 puts the point at the bottom centre, so the 20x10 rect covers x
				// 90–109 and y 90–99.
				TUGame.draw(Game.rect(20, 10, 0xFF00FF00), 100, 100, 0.5f, 1f);
				TUGame.draw(Game.rect(20, 10, 0xFF0000FF), 10, 10);
				// With no position the shape stacks under the previous one; the test expects it at
				// (15, 25), just below the blue rect.
				TUGame.draw(Game.rect(20, 10, 0xFFFFFF00));
			});
			Assert.True(Game.lit(bmp, 200, 100, 230, 130) > 20);
			// The OR is pure red only if no sampled pixel carries green or blue, so the text takes
			// the set colour.
			Assert.Equal(0xFF0000, Game.rgb(bmp, 210, 115) | Game.rgb(bmp, 212, 112) | Game.rgb(bmp, 208, 118));
			// Nothing lit above y 100 means text is placed by its top edge.
			Assert.Equal(0, Game.lit(bmp, 150, 60, 320, 100));
			Assert.Equal(0x00FF00, Game.rgb(bmp, 90, 90));
			Assert.Equal(0x00FF00, Game.rgb(bmp, 109, 99));
			Assert.Equal(0, Game.rgb(bmp, 89, 95) | Game.rgb(bmp, 105, 100));
			Assert.Equal(0x0000FF, Game.rgb(bmp, 15, 15));
			Assert.Equal(0xFFFF00, Game.rgb(bmp, 15, 25));
		}

		[Fact]
		public void orthoScalesTheDrawingAndSizesAnswerInOrthoUnits() {
			float w = 0, h = 0;
			Bitmap bmp = Game.run(g => TUGame.setOrtho(160, 80), g => {
				TUGame.fillRect(0, 0, 10, 10);
				w = TUGame.getWidthf();
				h = TUGame.getHeightf();
			});
			Assert.Equal(160, w);
			Assert.Equal(80, h);
			// The asserts expect 2 pixels per unit across and 3 down, 320x240 over 160x80, so the
			// 10x10 fill covers 20x30 pixels.
			Assert.Equal(0xFFFFFF, Game.rgb(bmp, 18, 28));
			Assert.Equal(0, Game.rgb(bmp, 22, 15) | Game.rgb(bmp, 15, 32));
		}

		[Fact]
		public void aspectRatioScalesBothAxesByTheSmallerScale() {
			Bitmap bmp = Game.run(g => {
				TUGame.setOrtho(320, 160);
				TUGame.setAspectRatio(true);
			}, g => TUGame.fillRect(0, 0, 10, 10), null, 640, 480);
			// The scales are 2 across and 3 down; the smaller, 2, applies to both axes, so the
			// fill is 20x20.
			Assert.Equal(0xFFFFFF, Game.rgb(bmp, 18, 18));
			Assert.Equal(0, Game.rgb(bmp, 10, 23));
		}

		[Fact]
		public void shapesTakeTheirCurrentColourAndStrokeAtEachDraw() {
			Bitmap bmp = Game.paint(() => {
				TU2DShape r = Game.rect(10, 10, 0xFFFF0000);
				TUGame.draw(r, 0, 0);
				// Changing the colour after a draw leaves the earlier red rect as it was.
				r.set(new TUColor(0xFF0000FF));
				TUGame.draw(r, 20, 0);
				r.setXY(50, 40);
				r.draw();
				TU2DShape o = new TU2DRect(40, 40).setColor(0xFF00FF00);
				TUGame.draw(o, 100, 100);
				// An unfilled rect draws only its outline: at stroke 1 it does not reach x 102, at
				// stroke 5 it does.
				o.setStroke(5);
				TUGame.draw(o, 200, 100);
			});
			Assert.Equal(0xFF0000, Game.rgb(bmp, 5, 5));
			Assert.Equal(0x0000FF, Game.rgb(bmp, 25, 5));
			Assert.Equal(0x0000FF, Game.rgb(bmp, 55, 45));
			Assert.Equal(0, Game.rgb(bmp, 102, 120));
			Assert.Equal(0x00FF00, Game.rgb(bmp, 202, 120));
		}

		[Fact]
		public void ellipseFillsItsBoxAndReportsItsSize() {
			TU2DShape e = new TU2DEllipse(0, 0, 40, 30).setFill(true);
			TU2DEllipse d = new TU2DEllipse();
			d.width = d.height = 20;
			d.setFill(true);
			Bitmap bmp = Game.paint(() => {
				TUGame.draw(e, 100, 10);
				TUGame.draw(d, 200, 10);
			});
			Assert.Equal(new SizeF(40, 30), new SizeF(e.getWidth(), e.getHeight()));
			Assert.Equal(0xFFFFFF, Game.rgb(bmp, 120, 25));
			// (102, 25) lies on the horizontal axis inside the ellipse; (102, 12) sits in the
			// box's corner, outside it.
			Assert.Equal(0xFFFFFF, Game.rgb(bmp, 102, 25));
			Assert.Equal(0, Game.rgb(bmp, 102, 12));
			Assert.Equal(0xFFFFFF, Game.rgb(bmp, 210, 20));
		}

		[Fact]
		public void roundRectsHaveRoundedCornersFilledOrOutlined() {
			Bitmap bmp = Game.paint(() => {
				TUGame.draw(new TU2DRoundRect(0, 0, 40, 40, 20, 20).setFill(true).setColor(0xFFFF0000).setXY(10, 10), 0, 0);
				TUGame.setColor(0xFF00FF00);
				TUGame.setStroke(3);
				TUGame.drawRoundRect(100, 10, 60, 40, 20, 20);
			});
			// The shape's own 10,10 offsets the draw, so (11, 11) falls outside its rounded
			// corner.
			Assert.Equal(0, Game.rgb(bmp, 11, 11));
			Assert.Equal(0xFF0000, Game.rgb(bmp, 30, 30));
			Assert.Equal(0xFF0000, Game.rgb(bmp, 11, 30));
			Assert.Equal(0x00FF00, Game.rgb(bmp, 130, 11));
			Assert.Equal(0, Game.rgb(bmp, 101, 11) | Game.rgb(bmp, 130, 30));
		}

		[Fact]
		public void fillArcFillsThePieCounterClockwiseFromThreeOClock() {
			// The pie runs from 3 o'clock to 12 around centre (120, 30), so only the top-right
			// quarter fills.
			Bitmap bmp = Game.paint(() => TUGame.fillArc(100, 10, 40, 40, 0, 90));
			Assert.Equal(0xFFFFFF, Game.rgb(bmp, 128, 22));
			Assert.Equal(0, Game.rgb(bmp, 112, 22) | Game.rgb(bmp, 128, 38));
		}

		[Fact]
		public void lineDrawsBetweenItsEndPointsInItsColourAndStroke() {
			TU2DLine l = new TU2DLine();
			l.setLine(0, 0, 40, 0);
			l.setColor(0xFFFF0000).setStroke(3);
			Bitmap bmp = Game.paint(() => TUGame.draw(l, 10, 50));
			Assert.Equal(0xFF0000, Game.rgb(bmp, 30, 51));
			// Stroke 3 about y 50 does not reach 53, and nothing is drawn past the end at x 50.
			Assert.Equal(0, Game.rgb(bmp, 30, 53) | Game.rgb(bmp, 55, 50));
		}

		[Fact]
		public void drawTextWritesOntoABitmap() {
			Bitmap bmp = new Bitmap(60, 30);
			TUGraphics.drawText(bmp, "Hi", new Font(FontFamily.GenericSansSerif, 16, GraphicsUnit.Pixel), 2, 2, Color.White);
			Assert.True(Game.lit(bmp, 0, 0, 60, 30) > 10);
		}
	}
}
