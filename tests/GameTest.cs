using System.Drawing;
using Xunit;

namespace jp.sytelio.free.tugame.tests {
	public class GameTest {
		class Smoke : TUGame {
			public int m_iLoad;
			public Size m_size;
			public Bitmap m_bmp;
			public Smoke() : base(320, 240) {
			}
			public override void wmLoad() {
				m_iLoad++;
				m_size = getTUPanel().ClientSize;
				setFrameRate(20);
			}
			public override void wmPaint() {
				setColor(0xFF00FF00);
				fillRect(10, 20, 30, 40);
			}
			/// <summary>
			/// The first tick captures the panel and closes it, which ends the run.
			/// </summary>
			public override void wmTimer() {
				m_bmp = new Bitmap(320, 240);
				getTUPanel().DrawToBitmap(m_bmp, new Rectangle(0, 0, 320, 240));
				getTUPanel().Close();
			}
		}

		[Fact]
		public void gameOpensTicksPaintsAndReturnsOnClose() {
			Smoke g = new Smoke();
			Game.stop(g);
			Assert.Equal(1, g.m_iLoad);
			Assert.Equal(new Size(320, 240), g.m_size);
			Assert.True(g.m_iTimerCount >= 1);
			Assert.Equal(0x00FF00, Game.rgb(g.m_bmp, 10, 20));
			// fillRect(10, 20, 30, 40) covers x 10–39 and y 20–59, so (40, 60) is just outside.
			Assert.Equal(0x00FF00, Game.rgb(g.m_bmp, 39, 59));
			Assert.Equal(0, Game.rgb(g.m_bmp, 40, 60));
		}
	}
}
