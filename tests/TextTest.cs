using System.Drawing;
using Xunit;

namespace jp.sytelio.free.tugame.tests {
	public class TextTest {
		class Chars : TUCharArray {
			public Chars(int size) : base(size) {
			}
			public string text(int len) {
				return new string(m_ca, 0, len);
			}
		}

		[Fact]
		public void setWritesSignedAndFullWidthNumbersWithATerminator() {
			Chars ca = new Chars(8);
			// The return value counts the minus sign, so -12345 is 6 characters.
			Assert.Equal(6, ca.set(-12345, false));
			Assert.Equal("-12345", ca.text(6));
			Assert.Equal(2, ca.set(-7, true));
			// A terminator follows the digits so the shorter number ends the older, longer text.
			Assert.Equal("－７\0", ca.text(3));
			// getLength counts full-width characters as two and stops at the terminator: －７ gives
			// 4, as does aあb.
			Assert.Equal(4, ca.getLength());
			Assert.Equal(4, new TUCharArray("aあb".ToCharArray()).getLength());
			// Characters already full-width pass through unchanged.
			Assert.Equal("Ａ１！あ", new string(TUCharArray.toZenkaku("A1!あ")));
			Assert.Equal("-12", new TU2DNumber(-12).getString());
			Assert.Equal("３４", new TU2DNumber(34, true, null).getString());
		}

		[Fact]
		public void stringsFromCsvKeepTextPositionColourAndFontSizeAndDraw() {
			TU2DString[] ta = TU2DString.create(Game.csv("Hi,10,20,0xFFFF0000\nBig, 10, 60 ,0xFF00FF00,40\n"));
			TU2DShape n = new TU2DNumber(7).setColor(0xFF0000FF);
			float h0 = 0, h1 = 0;
			Bitmap bmp = Game.run(g => {
				h0 = ta[0].getHeight();
				h1 = ta[1].getHeight();
			}, g => {
				TUGame.setFont(24);
				TUGame.draw(ta[0], 0, 0);
				TUGame.draw(ta[1], 0, 0);
				TUGame.draw(n, 200, 100);
			});
			Assert.Equal(2, ta.Length);
			Assert.Equal("Big", ta[1].toString());
			Assert.Equal(new PointF(10, 60), new PointF(ta[1].m_x, ta[1].m_y));
			// Only the second row has a fifth column, which sets its font size; the first measures
			// 24 without it.
			Assert.Equal(24, h0);
			Assert.Equal(40, h1);
			// Strings draw at their own positions with the text's top there, so nothing lights
			// above y 20.
			Assert.Equal(0, Game.lit(bmp, 0, 0, 320, 20));
			Assert.Equal(0xFF0000, Game.rgb(bmp, 13, 32) | Game.rgb(bmp, 13, 30) | Game.rgb(bmp, 12, 34));
			Assert.True(Game.lit(bmp, 10, 80, 60, 100) > 20);
			int redOrGreen = 0;
			// Masking out blue leaves zero only if no pixel of the number is red or green.
			for (int y = 100; y < 140; y++) for (int x = 200; x < 240; x++) redOrGreen |= Game.rgb(bmp, x, y) & 0xFFFF00;
			Assert.Equal(0, redOrGreen);
			Assert.True(Game.lit(bmp, 200, 100, 240, 140) > 10);
		}

		[Fact]
		public void getFontKeepsOneFontASize() {
			// The same size returns the same Font instance.
			Assert.Same(TUFont.getFont(17), TUFont.getFont(17));
			Assert.Equal(17, TUFont.getFont(17).Size);
		}

		[Fact]
		public void charArrayDrawsAndMeasuresInItsFontSize() {
			TU2DCharArray ca = new TU2DCharArray("AB".ToCharArray(), 40f);
			float w = 0;
			Bitmap bmp = Game.paint(() => {
				w = ca.getWidth();
				ca.draw(0, 0);
			});
			// The width comes from the font size, not the drawn pixels: "AB" at 40 measures
			// exactly 40.
			Assert.Equal(40, w);
			Assert.True(Game.lit(bmp, 0, 28, 40, 40) > 10);
		}
	}
}
