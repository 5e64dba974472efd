using System.Collections.Generic;
using System.Drawing;
using Xunit;

namespace jp.sytelio.free.tugame.tests {
	public class MapTest {
		[Fact]
		public void indexesLoopAndDistancesWrap() {
			TUImageMap<short> m = new TUImageMap<short>(4, 3, 0);
			// The index is y times width plus x: 2 * 4 + 1 = 9.
			Assert.Equal(9, m.getIndex(1, 2));
			// Without looping, a cell off the map gives -1.
			Assert.Equal(-1, m.getIndex(-1, 0));
			Assert.Equal(-1, m.getIndex(0, 3));
			m.setLoop(true, true);
			Assert.Equal(3, m.getIndex(-1, 0));
			// With looping both axes wrap, so (4, 3) is cell 0.
			Assert.Equal(0, m.getIndex(4, 3));
			// Looping distances take the shorter way round: 0 to 3 across a width of 4 is 1.
			Assert.Equal(1, m.getDistanceX(0, 3));
			Assert.Equal(2, m.getDistanceX(0, 2));
			Assert.Equal(1, m.getDistanceY(0, 2));
		}

		[Fact]
		public void searchFindsTheNearestListedTypeInRange() {
			TUImageMap<short> m = new TUImageMap<short>(4, 3, 0);
			m.set(new short[] { 0, 0, 0, 5, 0, 0, 0, 0, 0, 5, 0, 0 });
			// Type 5 sits at indices 3 and 9 and type 7 is absent; the test expects 9 within range
			// 3 and nothing within range 2.
			Assert.Equal(9, m.search(0, 0, new short[] { 7, 5 }, 3));
			Assert.Equal(-1, m.search(0, 0, new short[] { 5 }, 2));
		}

		[Fact]
		public void layersKeepInStepAndTypeTablesConvertTheStoredCells() {
			TUMeshWindow<short> w = new TUMeshWindow<short>(2, 2, 2, 0);
			Assert.True(w.set(1, 0, (short)3));
			// set returns false when x falls off the 2-wide map.
			Assert.False(w.set(2, 0, (short)3));
			Assert.Equal(3, w.get(1, 0));
			Assert.Equal(-1, w.get(0, 2));
			Assert.Equal(3, w.getImageMap(1).getTypei(1, 0));
			// clear(1) leaves 1 in the cells, as get(1, 1) shows.
			w.clear(1);
			// Each layer's table is indexed by the stored value: 1 gives 11 in layer 0 and 21 in
			// layer 1.
			w.setType(new short[][] { new short[] { 10, 11 }, new short[] { 20, 21 } });
			Assert.Equal(1, w.get(1, 1));
			Assert.Equal(11, w.getImageMap(0).getTypei(1, 1));
			Assert.Equal(21, w.getImageMap(1).getTypei(1, 1));
			w.set(0, 0, (short)0);
			// Writing 0 through the window changes layer 1 as well, which now reads 20.
			Assert.Equal(20, w.getImageMap(1).getTypei(0, 0));
		}

		[Fact]
		public void drawPutsTileOfTheChipSetInTheHighBits() {
			TUImageMap<short> m = new TUImageMap<short>(2, 1, 0);
			m.set(new TUImageChip[] { new TUImageChip(20, 20, Game.colours(0xFFFF0000, 0xFF00FF00)), new TUImageChip(20, 20, Game.colours(0xFF0000FF, 0xFFFFFF00, 0xFFFFFFFF)) });
			// Bits from 10 up pick the chip set and the low bits the tile: (1 << 10) | 2 is tile 2
			// of the second set, which is white.
			m.set(new short[] { 1, (1 << 10) | 2 });
			Bitmap bmp = Game.paint(() => m.draw(0, 0));
			Assert.Equal(0x00FF00, Game.rgb(bmp, 5, 5));
			Assert.Equal(0xFFFFFF, Game.rgb(bmp, 25, 5));
		}

		[Fact]
		public void colourCellsShowTheirOwnColourAndGridBarsStayInsideTheirCells() {
			Bitmap bmp = Game.run(g => {
				TUMeshWindow<short> w = g.initMesh(4, 3, 1, 0).set(20, 20, Game.colours(0xFFFF0000, 0xFF00FF00, 0xFF0000FF)).setGrid(new TUColor(0xFFFFFFFF), 2);
				w.set(1, 0, (short)1);
				w.set(2, 0, (short)2);
			});
			Assert.Equal(0xFF0000, Game.rgb(bmp, 5, 5));
			Assert.Equal(0x00FF00, Game.rgb(bmp, 25, 5));
			Assert.Equal(0x0000FF, Game.rgb(bmp, 45, 5));
			// A 2-wide grid bar takes the last two pixels of each 20-pixel cell, so (17, 17) keeps
			// the cell's own red.
			Assert.Equal(0xFFFFFF, Game.rgb(bmp, 19, 5) & Game.rgb(bmp, 5, 19));
			Assert.Equal(0xFF0000, Game.rgb(bmp, 17, 17));
			// The 4x3 mesh of 20-pixel cells fills only 80x60.
			Assert.Equal(0, Game.lit(bmp, 80, 0, 320, 240) + Game.lit(bmp, 0, 60, 80, 240));
		}

		[Fact]
		public void aSecondInitMeshTakesTheFirstOnesPlace() {
			Bitmap bmp = Game.run(g => {
				g.initMesh(2, 1, 1, 0).set(20, 20, Game.colours(0xFFFF0000));
				TUGame.add(new TUWindow(0, 0, 10, 10, 0xFF0000FF));
				g.initMesh(3, 1, 1, 0).set(20, 20, Game.colours(0xFF00FF00));
			});
			// The window added between the calls still shows on top, so the new mesh takes the old
			// one's slot instead of going last.
			Assert.Equal(0x0000FF, Game.rgb(bmp, 5, 5));
			Assert.Equal(0x00FF00, Game.rgb(bmp, 25, 5));
			Assert.Equal(0x00FF00, Game.rgb(bmp, 45, 5));
		}

		[Fact]
		public void meshGamesReadChipsFromCsvAndDrawTheirCells() {
			Game.sheet();
			int type = 0;
			TUImageMapBase<TUImage> mb = new TUImageMapBase<TUImage>(2, 1);
			Bitmap bmp = Game.run(g => {
				// Spaces around the tile sizes are trimmed.
				g.readTUImageChip(Game.csv("sheet.bmp, 16 ,16\n"));
				g.initMesh(3, 1, 1, 0);
				g.setMesh(g.getTUImageChip(0));
				g.setMesh(1, 0, (short)4);
				type = g.getMeshType(1, 0);
				mb.set(new TUImageChipBase<TUImage>(new TUImage("sheet.bmp"), 16, 16));
				mb.set(new short[] { 5, 1 });
			}, g => mb.draw(TUGame.getGraphics(), 0, 100));
			Assert.Equal(4, type);
			// Cell 0 shows tile 0 and cell 1 tile 4 of chip set 0.
			Assert.Equal(Game.s_iaTile[0], Game.rgb(bmp, 5, 5));
			Assert.Equal(Game.s_iaTile[4], Game.rgb(bmp, 21, 5));
			Assert.Equal(Game.s_iaTile[5], Game.rgb(bmp, 5, 105));
			Assert.Equal(Game.s_iaTile[1], Game.rgb(bmp, 21, 105));
		}
	}
}
