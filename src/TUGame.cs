/*
 * Runs the game loop on a Windows Forms panel and exposes static drawing, input, random and
 * resource helpers that forward to one shared TUPanel and one shared window manager. Constructing
 * a game sets the shared instance, calls the wmCreate hook, builds the panel at the stored client
 * size and then blocks in Application.Run until the form closes. Key events pass through wmKeyDown
 * to TUKey and then wmKeyPress. setFrameRate starts a timer whose handler stops it, runs the due
 * frames through countTimer and restarts it with the wait until the next frame.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace jp.sytelio.free.tugame {
	public class TUGame : TUPanelListener {
		protected static TUWindowMgr<ITUWindow> s_tuwm = new TUWindowMgr<ITUWindow>();

		private static TUGame s_o;
		private static Random s_rand = new Random();
		protected static TUPanel s_tup;
		private static int s_iClientHeight = 480;
		private static int s_iClientWidth = 640;

		private Timer m_timer;
		private float m_fFrameRate;
		private long m_lTimerStart;
		public int m_iTimerCount = 0;

		public TUGame() {
			create();
		}

		/// <summary>
		/// The size is stored before create because the panel is built from it there.
		/// </summary>
		public TUGame(int width, int height) {
			setClientSize(width, height);
			create();
		}

		private void create() {
			s_o = this;
			// Runs before this game's panel is built, so the static helpers that forward to s_tup
			// have no panel of this game yet.
			wmCreate();
			s_tup = new TUPanel(this, s_iClientWidth, s_iClientHeight);
			Application.Run(s_tup);
		}

		public virtual void wmCreate() {
		}
		public virtual void wmLoad() {
		}
		public virtual void wmKeyDown() {
		}
		public virtual void wmKeyDown(Keys code) {
			this.wmKeyDown((int)code);
		}
		public virtual void wmKeyUp(Keys code) {
			this.wmKeyUp((int)code);
		}
		public virtual void wmKeyDown(int code) {
			TUKey.wmDown(code);
			this.wmKeyPress();
		}
		public virtual bool wmKeyPress() {
			// When TUMain.wmKeyPress returns false, the parameterless wmKeyDown hook runs and no
			// repaint is requested; otherwise the panel is invalidated.
			if (!TUMain.wmKeyPress()) {
				this.wmKeyDown();
				return false;
			}
			repaint();
			return true;
		}
		public virtual void wmKeyUp(int code) {
			TUKey.wmUp(code);
		}
		public virtual void wmPaint() {
			s_tuwm.draw();
		}
		public virtual void wmTimer() {
		}

		public static int add(TUWindow tuw) {
			return s_tuwm.add(tuw);
		}

		public static void clearResolution(Bitmap bmp) {
			s_tup.clearResolution(bmp);
		}

		public static void draw(TU2DDraw d) {
			s_tup.draw(d);
		}

		public static void draw(string s) {
			s_tup.draw(s);
		}

		public static void draw(TUSprite s) {
			s_tup.draw(s);
		}

		public static void draw(TU2DDraw d, float x, float y) {
			s_tup.draw(d, x, y);
		}

		public static void draw(TU2DDraw d, float x, float y, float ax, float ay) {
			s_tup.draw(d, x, y, ax, ay);
		}

		public static void draw(String s, float x, float y) {
			s_tup.draw(s, x, y);
		}

		public static void drawRoundRect(float x, float y, float width, float height, float arcWidth, float arcHeight) {
			s_tup.drawRoundRect(x, y, width, height, arcWidth, arcHeight);
		}

		public static void fillArc(float x, float y, float width, float height, float startAngle, float arcAngle) {
			s_tup.fillArc(x, y, width, height, startAngle, arcAngle);
		}

		public static void fillRect(float x, float y, float width, float height) {
			s_tup.fillRect(x, y, width, height);
		}

		public sbyte getKeyPadA() {
			return TUKeyPad.getA();
		}

		public sbyte[] getKeyStatus() {
			// Returns TUKey's own array, so a caller's writes change the shared key state.
			return TUKey.s_sbaKey;
		}

		public static Graphics getGraphics() {
			return s_tup.getGraphics();
		}

		public static TUPanel getTUPanel() {
			return s_tup;
		}

		public static float getHeightf() {
			return s_tup.getHeightf();
		}

		public static float getWidthf() {
			return s_tup.getWidthf();
		}

		public static int getHeightp() {
			return s_tup.getHeightp();
		}

		public static int getWidthp() {
			return s_tup.getWidthp();
		}

		public static ITUWindow getWindow(int idx) {
			return s_tuwm.get(idx);
		}

		public static void println<T>(T arg) {
			Console.WriteLine(arg);
		}

		public static Boolean isWindow(int idx) {
			return s_tuwm.isEnable(idx);
		}

		public static Bitmap readBMP(string fname) {
			// The name is taken relative to the program's base directory by plain concatenation.
			string filename = AppDomain.CurrentDomain.BaseDirectory + fname;
			return new Bitmap(filename);
		}

		public static Bitmap readBMP(string fname, bool cr) {
			Bitmap bmp = readBMP(fname);
			if (cr) {
				clearResolution(bmp);
			}
			return bmp;
		}

		public static float random() {
			// A whole number below 2^24 over 2^24 is exact in a float, so the result stays below 1.
			return s_rand.Next(1 << 24) / (float)(1 << 24);
		}

		public static int random(int n) {
			return s_rand.Next(n);
		}

		public static int randomInt(int n) {
			return s_rand.Next(n);
		}

		public static Boolean remove(TUWindow tuw) {
			return s_tuwm.remove(tuw);
		}

		public static void repaint() {
			s_tup.Invalidate();
		}

		public static void setAspectRatio(Boolean b) {
			s_tup.setAspectRatio(b);
		}

		public static void setBackground(int rgb) {
			s_tup.setBackground(rgb);
		}

		public static void setBackground(uint argb) {
			s_tup.setBackground(argb);
		}

		public static void setClientSize(int width, int height) {
			s_iClientWidth = width;
			s_iClientHeight = height;
		}

		public static void setColor(TUColor tuc) {
			s_tup.setColor(tuc);
		}

		public static void setColor(int argb) {
			s_tup.setColor(argb);
		}

		public static void setColor(uint argb) {
			s_tup.setColor(argb);
		}

		public static void setDesktopLocation(int x, int y) {
			s_tup.setDesktopLocation(x, y);
		}

		public static void setFont(float size) {
			s_tup.setFont(size);
		}

		public void setFrameRate(float a) {
			m_fFrameRate = a;
			startTimer();
		}

		public static void setOrtho(float width, float height) {
			s_tup.setOrtho(width, height);
		}

		public void startTimer() {
			if (m_timer == null) {
				m_timer = new Timer();
				m_timer.Tick += new EventHandler(eventProcessor);
			}
			m_lTimerStart = timeGetTime();
			// An interval of 1 makes the first tick come as soon as the message loop allows;
			// timer() then sets the real wait.
			m_timer.Interval = 1;
			m_timer.Start();
		}

		private void eventProcessor(object sender, EventArgs e) {
			// Stopping first keeps ticks from piling up while timer() runs; timer() restarts the
			// timer when it is done.
			m_timer.Stop();
			timer();
		}

		public static void setScale(float x, float y) {
			s_tup.setScale(x, y);
		}

		public static void setStartLocation(int x, int y) {
			s_tup.setStartLocation(x, y);
		}

		public static void setStroke(float width) {
			s_tup.setStroke(width);
		}

		public static void setWindowEnable(Boolean[] ba) {
			s_tuwm.setEnable(ba);
		}

		public static long timeGetTime() {
			// Milliseconds of the local clock, from DateTime ticks of 100 ns each.
			return System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
		}

		private int countTimer() {
			wmTimer();
			m_iTimerCount++;
			TUKey.countTimer();
			// Milliseconds until the next frame is due. At 60 frames per second, frame 3 is due at
			// 50 ms, so 40 ms elapsed gives 10.
			return (int)(m_iTimerCount * 1000 / m_fFrameRate - (timeGetTime() - m_lTimerStart));
		}

		public void timer() {
			int t;
			// Each pass runs one frame. While the result is below 1, the next frame is already
			// late, so frames run back to back to catch up.
			for (t = countTimer(); t < 1; t = countTimer()) {
				if (m_iTimerCount <= 1) {
					// While the counter is still 1 or below, lateness is not caught up: the start
					// time is moved so that this frame counts as on time, and the wait becomes 1
					// ms.
					m_lTimerStart = timeGetTime() - (long)(m_iTimerCount * 1000 / m_fFrameRate);
					t = 1;
					break;
				}
			}
			// The loop leaves t at 1 or more, which a timer interval needs.
			m_timer.Interval = t;
			m_timer.Start();
		}
	}
}
