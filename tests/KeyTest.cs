using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace jp.sytelio.free.tugame.tests {
	public class KeyTest {
		class Log : List<string>, TUCommandWindow.Listener {
			public void cancel(TUCommandWindow tucw) {
				Add("cancel");
			}
			public void choice(TUCommandWindow tucw, int c) {
				Add("choice " + c);
			}
		}

		static TUCommandWindow menu() {
			TUCommandWindow tucw = new TUCommandWindow(1, 3, 0, 0, 100, 90, 0xFF000080);
			tucw.set(new string[] { "a", "b", "c" });
			return tucw;
		}

		[Fact]
		public void theNewestWindowTakesKeysAndTheRestReachTheGame() {
			Log log = new Log();
			List<int> cursor = new List<int>();
			int down = -1;
			bool enabled = true;
			Game.run(g => {
				TUCommandWindow older = menu(), newer = menu();
				newer.setChoice(log);
				// Up wraps from 0 to 2 and Down from 2 to 0; with one column, Right and Left move
				// between 0 and 2 here.
				foreach (Keys k in new Keys[] { Keys.Down, Keys.Up, Keys.Up, Keys.Down, Keys.Right, Keys.Left }) {
					g.press(k);
					cursor.Add(newer.m_iCursor);
				}
				g.press(Keys.Down);
				g.press(Keys.Z);
				// Z reports the cursor row, 1, and Escape reports a cancel to the listener.
				g.press(Keys.Escape);
				newer.setChoice(null);
				// Without a listener Escape disables the window, and the older window takes the
				// next key.
				g.press(Keys.Escape);
				enabled = newer.isEnable();
				g.press(Keys.Down);
				cursor.Add(older.m_iCursor);
				older.close();
				// Only this press reaches the game; the windows took every earlier one.
				g.press(Keys.Down);
				down = g.m_iKeyDown;
			});
			Assert.Equal(new int[] { 1, 0, 2, 0, 2, 0, 1 }, cursor.ToArray());
			Assert.Equal(new string[] { "choice 1", "cancel" }, log.ToArray());
			Assert.False(enabled);
			Assert.Equal(1, down);
		}

		[Fact]
		public void heldKeysCountUpEachFrame() {
			int held = 0, frames = 0;
			Game.run(g => g.wmKeyDown(Keys.Space), null, g => {
				held = g.getKeyStatus()[(int)Keys.Space];
				frames = g.m_iTimerCount;
				return frames >= 3;
			});
			// A held key counts 1 on the press and one more each frame.
			Assert.Equal(frames + 1, held);
		}

		static int angle(params Keys[] keys) {
			// Keys are released afterwards because TUKey is used statically and its state would
			// carry into the next call.
			foreach (Keys k in keys) TUKey.wmDown((int)k);
			int a = TUKeyPad.getAngle8();
			foreach (Keys k in keys) TUKey.wmUp((int)k);
			return a;
		}

		[Fact]
		public void keypadGivesEightDirectionsAndNoneForOppositeKeys() {
			Assert.Equal(-1, angle());
			Assert.Equal(0, angle(Keys.Right));
			// Directions count counter-clockwise from right in eighths, so right and up together
			// give 1.
			Assert.Equal(1, angle(Keys.Right, Keys.Up));
			Assert.Equal(4, angle(Keys.Left));
			Assert.Equal(5, angle(Keys.Left, Keys.Down));
			Assert.Equal(7, angle(Keys.Right, Keys.Down));
			Assert.Equal(-1, angle(Keys.Right, Keys.Left));
			Assert.Equal(-1, angle(Keys.Up, Keys.Down));
		}

		[Fact]
		public void everyKeyCodePassesThroughToTheGame() {
			int down = 0;
			Game.run(g => {
				// With no window open, every code from 0 to 255 reaches the game.
				for (int k = 0; k < 256; k++) g.press((Keys)k);
				down = g.m_iKeyDown;
			});
			Assert.Equal(256, down);
		}
	}
}
