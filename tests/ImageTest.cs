using System.Drawing;
using Xunit;

namespace jp.sytelio.free.tugame.tests {
	public class ImageTest {
		[Fact]
		public void imagesLoadFromTheProgramFolderAndCutTilesRowByRow() {
			Game.sheet();
			TUImage tui = null;
			TUImageChip tuic = null;
			TUImageChipBase<TUImage> tuicb = null;
			TUImage late = null;
			bool painted = false;
			Bitmap bmp = Game.run(g => {
				tui = new TUImage("sheet.bmp");
				tuic = new TUImageChip("sheet.bmp", 16, 16);
				tuicb = new TUImageChipBase<TUImage>(tui, 16, 16);
			}, g => {
				// Counting row by row across 3 columns, the tile at 16,16 is number 4.
				tui.getSubimage(16, 16, 16, 16).draw(0, 0);
				tuic.draw(5, 20, 0);
				tuicb.draw(3, TUGame.getGraphics(), 40, 0);
				// drawCenter puts the 16x16 tile's centre on 100,100, so it spans 92–107.
				tui.getSubimage(0, 0, 16, 16).drawCenter(TUGame.getGraphics(), 100, 100);
				painted = true;
			}, g => {
				// Loading after a paint reads the DPI once the paint graphics is disposed.
				if (painted) late = new TUImage("sheet.bmp");
				return painted;
			});
			Assert.Equal(new Size(56, 40), new Size(tui.getWidth(), tui.getHeight()));
			Assert.Equal(56, late.getWidth());
			// A 56x40 sheet holds 3x2 whole 16x16 tiles; the leftover pixels make no tile.
			Assert.Equal(new int[] { 3, 2, 3, 2 }, new int[] { tuic.column(), tuic.row(), tuicb.column(), tuicb.row() });
			Assert.Equal(Game.s_iaTile[4], Game.rgb(bmp, 1, 15));
			Assert.Equal(Game.s_iaTile[5], Game.rgb(bmp, 21, 15));
			Assert.Equal(Game.s_iaTile[3], Game.rgb(bmp, 41, 15));
			Assert.Equal(Game.s_iaTile[0], Game.rgb(bmp, 92, 92) & Game.rgb(bmp, 107, 107));
			Assert.Equal(0, Game.rgb(bmp, 91, 100) | Game.rgb(bmp, 108, 100));
		}
	}
}
