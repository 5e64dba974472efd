/*
 * A text shape that keeps a string and draws it through a TU2DCharArray built from that string on
 * first use. The characters are copied into the buffer once, while the colour is refreshed on
 * every call. Constructors set the text, position, colour and font, and create builds arrays of
 * these shapes from string arrays or CSV rows.
 */
namespace jp.sytelio.free.tugame {
	public class TU2DString : TU2DShape {

		private string m_s;
		private TU2DCharArray m_ca;

		private TUFont m_tuf;

		public TU2DString(string s) {
			this.m_s=s;
		}

		public TU2DString(string s, TUFont tuf) {
			this.m_s = s;
			this.m_tuf = tuf;
		}
		
		public TU2DString(string s, float x, float y) :base(x,y) {
			this.m_s=s;
		}

		public TU2DString(string s, float x, float y, int argb) :base(x,y) {
			this.m_s=s;
			setColor(argb);
		}
		
		public TU2DString(string s, float x, float y, uint argb) :base(x,y) {
			this.m_s=s;
			setColor(argb);
		}

		public TU2DString(string s, float x, float y,int argb,TUFont tuf) : base(x, y) {
			this.m_s=s;
			setColor(argb);
			set(tuf);
		}

		public TU2DString(string s,float x,float y,int argb,int fsize) : base(x, y) {
			this.m_s = s;
			setColor(argb);
			set(new TUFont(fsize));
		}

		public override void draw() {
			getTU2DCharArray().draw(m_x,m_y);
		}

		public TU2DCharArray getTU2DCharArray() {
			if (this.m_ca==null) {
				// The buffer is cached, so a font set after the first draw or width query does not
				// reach it, though getHeight does use the new font.
				this.m_ca = new TU2DCharArray(m_s.ToCharArray(), this.m_tuf);
			}
			this.m_ca.set(m_color);
			return this.m_ca;
		}

		/// <summary>
		/// Reads a CSV row as text, x, y, colour and, when a fifth column exists, font size. The
		/// base constructor trims and parses x and y, and the colour may be written in hex with a
		/// 0x prefix.
		/// </summary>
		public TU2DString(TUCSV csv, int row)
			: base(csv.get(row, 1), csv.get(row, 2)) {
			this.m_s=csv.get(row, 0);
			setColor(csv.parseInt(row, 3));
			if (csv.column(row) >= 5) {
				setFont(csv.parseInt(row, 4));
			}
		}

		public static TU2DString[] create(TUCSV csv) {
			TU2DString[] ta=new TU2DString[csv.row()];
			for (int i=0; i<csv.row(); i++) {
				ta[i]=new TU2DString(csv, i);
			}
			return ta;
		}

		public static TU2DString[] create(string[] sa) {
			TU2DString[] ta=new TU2DString[sa.Length];
			for (int i=0; i<sa.Length; i++) {
				ta[i]=new TU2DString(sa[i]);
			}
			return ta;
		}

		public static TU2DString[] create(string[] sa,TUFont tuf) {
			TU2DString[] ta=new TU2DString[sa.Length];
			for (int i=0; i<sa.Length; i++) {
				ta[i]=new TU2DString(sa[i], tuf);
			}
			return ta;
		}

		public override float getHeight () {
			if (m_tuf!=null) {
				return m_tuf.getHeight();
			}
			return TUPanel.s_o.getFontSize();
		}

		public override float getWidth () {
			return getTU2DCharArray().getWidth();
		}

		public static int getAscent() {
			return 0;
		}

		public string toString() {
			return this.m_s;
		}

		public TU2DString set(TUFont tuf) {
			this.m_tuf = tuf;
			return this;
		}

		public TU2DString setFont(float size) {
			this.m_tuf=new TUFont(size);
			return this;
		}
	}
}
