using System;
using jp.sytelio.free.tugame;

/// <summary>
/// A hero walks a tile map with the arrow keys while a status window counts the steps; a menu
/// writes its choice into a text window, Escape closes it and Z opens it again.
/// </summary>
class Example : TUGameMesh<short>, TUCommandWindow.Listener {
	private static string[] s_saMenu = new string[] { "Talk", "Look", "Rest" };
	private TUSprite4 m_hero;
	private int[] m_iaSteps = new int[1];
	private TUCommandWindow m_menu;
	private TUTextWindow m_text;

	[STAThread]
	static void Main() {
		new Example();
	}

	public override void wmLoad() {
		// chips.csv names the tile sheet: 4 ground tiles in the first row, the hero's frames in the second.
		TUImageChip[] tuica = readTUImageChip(new TUCSV(AppDomain.CurrentDomain.BaseDirectory + "chips.csv"));
		initMesh(40, 30, 1, (short)0);
		setMesh(tuica[0]);
		for (int y = 0; y < 30; y++) {
			for (int x = 0; x < 40; x++) {
				if (x == 0 || y == 0 || x == 39 || y == 29) setMesh(x, y, (short)2);
				else if ((x - 12) * (x - 12) + (y - 18) * (y - 18) < 20) setMesh(x, y, (short)1);
				else if (y == 8) setMesh(x, y, (short)3);
			}
		}
		// One two-frame walk per direction: right, up, left, down.
		m_hero = new TUSprite4(tuica[0], 160, 120, new int[][] {
			new int[] { 8, 9 }, new int[] { 10, 11 }, new int[] { 12, 13 }, new int[] { 14, 15 } }, 8);
		m_hero.setAngle(3);

		TUStatusWindow status = new TUStatusWindow(2, 1, 440, 16, 180, 44, 0xC0000060, 6, 2, 3, 0xFFFFFFFF);
		status.set(0, 0, "Steps");
		status.setColumnRef(1, m_iaSteps);
		add(status);
		m_text = new TUTextWindow(16, 400, 608, 64, 0xC0000060);
		m_text.set("Z chooses, Escape closes the menu.");
		add(m_text);
		m_menu = new TUCommandWindow(1, 3, 440, 80, 180, 110, 0xC0000060);
		m_menu.setMargin(8);
		m_menu.set(s_saMenu);
		m_menu.setCursor(new TU2DRect(0, 0, m_menu.getWidth(), m_menu.getHeight(0)));
		m_menu.setChoice(this);
		m_menu.setCursor(0);
		add(m_menu);
		setFrameRate(30);
	}

	public override void wmTimer() {
		int angle = TUKeyPad.getAngle8();
		// The hero walks only while the menu is closed, and only straight.
		if (!m_menu.isEnable() && angle >= 0 && angle % 2 == 0) {
			m_hero.setAngle(angle / 2);
			m_hero.setMoveSpeed(2);
			m_iaSteps[0]++;
		} else {
			m_hero.setMoveSpeed(0);
		}
		m_hero.count(1);
		repaint();
	}

	public override void wmPaint() {
		base.wmPaint();
		draw(m_hero);
	}

	/// <summary>
	/// Keys that no open window takes come here: Z or Enter opens the menu again.
	/// </summary>
	public override void wmKeyDown() {
		if (TUKeyPad.isA()) m_menu.setCursor(m_menu.m_iCursor);
	}

	public void choice(TUCommandWindow tucw, int c) {
		m_text.set("You chose " + s_saMenu[c] + ".");
	}

	public void cancel(TUCommandWindow tucw) {
		tucw.close();
	}
}
