/*
 * Displays a number as text through a TU2DCharArray of 32 characters, created on first use. Each
 * draw or width query rewrites that buffer from the current value, full-width flag and colour, so
 * a change shows at once. Height comes from the font if one was given, else from the panel font
 * size.
 */
using System;
using System.Collections.Generic;

namespace jp.sytelio.free.tugame {
	public class TU2DNumber:TU2DShape {
		
		private IConvertible m_n;
		public bool m_bZenkaku;
		
		private TU2DCharArray m_tuca;
		private TUFont m_tuf;
		
		public TU2DNumber(IConvertible n) {
			this.m_n=n;
		}
		
		public TU2DNumber(int n) {
			this.m_n=n;
		}
		
		public TU2DNumber(IConvertible n,bool zen,TUFont tuf) {
			this.m_n=n;
			this.m_bZenkaku=zen;
			this.m_tuf=tuf;
		}
		
		public override void draw () {
			getTU2DCharArray().draw(m_x,m_y);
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
		
		public static List<TU2DNumber> createList(int size) {
			List<TU2DNumber> lt=new List<TU2DNumber>();
			// The pre-decrement adds exactly size zeros, so size 3 adds three and zero or a
			// negative size adds none.
			while (--size >= 0) {
				lt.Add(new TU2DNumber(0));
			}
			return lt;
		}
		
		public TU2DCharArray getTU2DCharArray() {
			if (m_tuca==null) {
				m_tuca=new TU2DCharArray(32,m_tuf);
			}
			// Rewritten on every call, so changes to the number, zenkaku flag or colour show on
			// the next draw.
			m_tuca.set(m_n,m_bZenkaku);
			m_tuca.set(m_color);
			return m_tuca;
		}
		
		public string getString() {
			if (this.m_bZenkaku) {
				return new string(TUCharArray.toZenkaku(this.m_n.ToString()));
			}
			return this.m_n.ToString();
		}
		
		public void setZenkaku(bool zen) {
			this.m_bZenkaku=zen;
		}
	}
}
