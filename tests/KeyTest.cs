using System.Windows.Forms;
using Xunit;

namespace jp.sytelio.free.tugame.tests {
	public class KeyTest {
		[Fact]
		public void everyKeyCodePassesThroughToTheGame() {
			int down = 0;
			Game.run(g => {
				for (int k = 0; k < 256; k++) g.press((Keys)k);
				down = g.m_iKeyDown;
			});
			Assert.Equal(256, down);
		}
	}
}
