using System.Collections.Generic;
using System.IO;
using Xunit;

namespace jp.sytelio.free.tugame.tests {
	public class CsvTest {
		[Fact]
		public void cellsParseAsNumbersBoolsAndLists() {
			// Leading spaces are trimmed and a 0x prefix reads as hex, so 0x1F parses as 31.
			TUCSV c = Game.csv(" 12,0x1F,-3\n0, 1,,false\n");
			Assert.Equal(new int[] { 12, 31, -3 }, new int[] { c.parseInt(0, 0), c.parseInt(0, 1), c.parseInt(0, 2) });
			// column() is the first row's width; column(1) counts the empty cell of the second row
			// too, giving 4.
			Assert.Equal(new int[] { 2, 3, 4 }, new int[] { c.row(), c.column(), c.column(1) });
			bool[][] baa = c.toJagBool();
			Assert.Equal(new bool[] { true, true, true }, baa[0]);
			Assert.Equal(new bool[] { false, true, false, true }, baa[1]);
			List<List<sbyte>> llt = Game.csv("1,-2\n 3\n").toListSByte();
			Assert.Equal(new sbyte[] { 1, -2 }, llt[0].ToArray());
			Assert.Equal(new sbyte[] { 3 }, llt[1].ToArray());
		}

		[Fact]
		public void filesReadAsShiftJis() {
			string file = Path.GetTempFileName();
			// The expected text comes out only if the file is read as Shift_JIS and the CR LF ends
			// the line.
			File.WriteAllBytes(file, new byte[] { 0x93, 0xFA, 0x96, 0x7B, 0x2C, 0x31, 0x0D, 0x0A });
			Assert.Equal(new string[] { "日本,1" }, TUFile.readAllLines(file));
			Assert.Equal("日本", new TUCSV(file).get(0, 0));
		}
	}
}
