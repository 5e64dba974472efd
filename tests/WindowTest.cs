using Xunit;

namespace jp.sytelio.free.tugame.tests {
	public class WindowTest {
		class Status : TUStatusWindow {
			public Status() : base(2, 1, 0, 0, 200, 40, 0xFF000000, 4, 0, 0, 0xFFFFFFFF) {
			}
			public TU2DDraw cell(int idx) {
				return m_draw[idx];
			}
		}

		[Fact]
		public void onlyEnabledWindowsOfTheManagerDraw() {
			TUWindow w0 = null, w1 = null;
			bool removed = false, enabled = true;
			System.Drawing.Bitmap bmp = Game.run(g => {
				w0 = new TUWindow(0, 0, 20, 20, 0xFFFF0000);
				w1 = new TUWindow(30, 0, 20, 20, 0xFF00FF00);
				// add returns each window's index in the order of adding.
				Assert.Equal(new int[] { 0, 1, 2 }, new int[] { TUGame.add(w0), TUGame.add(w1), TUGame.add(new TUWindow(60, 0, 20, 20, 0xFF0000FF)) });
				Assert.Same(w1, TUGame.getWindow(1));
				// The two-entry array disables only the second window and leaves the third as it
				// was.
				TUGame.setWindowEnable(new bool[] { true, false });
				removed = TUGame.remove(w0);
				enabled = TUGame.isWindow(0);
			});
			Assert.True(removed);
			Assert.False(enabled);
			// Red is gone because w0 was removed, and green because w1 is disabled.
			Assert.Equal(0, Game.rgb(bmp, 5, 5) | Game.rgb(bmp, 35, 5));
			Assert.Equal(0x0000FF, Game.rgb(bmp, 65, 5));
		}

		[Fact]
		public void windowsDrawChildrenInsideTheirMarginAndTablesAlignCells() {
			System.Drawing.Bitmap bmp = Game.run(g => {
				TUWindow w = new TUWindow(100, 100, 60, 60, 0xFF808080);
				w.setMargin(10);
				w.add(Game.rect(10, 10, 0xFFFF0000));
				TUGame.add(w);
				TUTableWindow t = new TUTableWindow(2, 2, 0, 0, 100, 60, 0xFF000080);
				t.set(0, 0, Game.rect(10, 10, 0xFF00FF00));
				t.set(1, 1, Game.rect(10, 10, 0xFFFFFF00));
				// Cells are 50x30 in the 100x60 table; aligning 0.5, 1 puts cell (1, 1)'s 10x10
				// rect at x 70–79, y 50–59.
				t.setAlign(1, 1, 0.5f, 1f);
				TUGame.add(t);
			});
			// The margin of 10 puts the child at 110–119 inside the window at 100, while 105 and
			// 121 show the grey back.
			Assert.Equal(0xFF0000, Game.rgb(bmp, 110, 110) & Game.rgb(bmp, 119, 119));
			Assert.Equal(0x808080, Game.rgb(bmp, 105, 105) & Game.rgb(bmp, 121, 121));
			Assert.Equal(0x00FF00, Game.rgb(bmp, 0, 0) & Game.rgb(bmp, 9, 9));
			Assert.Equal(0xFFFF00, Game.rgb(bmp, 70, 50) & Game.rgb(bmp, 79, 59));
			Assert.Equal(0x000080, Game.rgb(bmp, 69, 55) | Game.rgb(bmp, 75, 49));
		}

		[Fact]
		public void statusWindowsShowTheBoundValuesAtEachDraw() {
			Status s = new Status();
			int[] na = new int[] { 5 };
			System.Drawing.Bitmap bmp = Game.run(g => {
				s.set(0, 0, "HP");
				s.setColumnRef(1, na);
				// The value changes after binding and still shows, so bound values are read when
				// drawn.
				na[0] = 123;
				TUGame.add(s);
			});
			Assert.Equal("123", ((TU2DNumber)s.cell(1)).getString());
			Assert.True(Game.lit(bmp, 150, 4, 196, 36) > 20);
		}

		[Fact]
		public void textWindowsSkipNullsAndDrawALineEach() {
			TUTextWindow tw = new TUTextWindow(0, 0, 200, 100, 0xFF000000);
			// The nulls are skipped, so A, B and C take three lines about 20 pixels apart and
			// nothing lands below 82.
			tw.set("A", null, "B").add(null, "C");
			System.Drawing.Bitmap bmp = Game.run(g => TUGame.add(tw));
			Assert.True(Game.lit(bmp, 0, 8, 40, 28) > 10);
			Assert.True(Game.lit(bmp, 0, 28, 40, 48) > 10);
			Assert.True(Game.lit(bmp, 0, 48, 40, 68) > 10);
			Assert.Equal(0, Game.lit(bmp, 0, 82, 200, 100));
		}
	}
}
