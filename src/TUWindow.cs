/*
 * A base window made of a filled background rectangle, an optional rounded border and a list of
 * child drawables. Children are drawn offset by the window's inner origin, which is the rectangle
 * position plus the margin. Construction takes input focus. A key press goes to the first matching
 * pad direction or button in a fixed order, and each handler here returns false so subclasses can
 * override it; a disabled window handles nothing.
 */
using System.Collections.Generic;

namespace jp.sytelio.free.tugame {
	public class TUWindow : ITUWindow,TU2DDraw,TUFocus {

		TU2DRect m_rect;
		TU2DRoundRect m_round;

		public TUFont m_tuf;
		public float m_fFont;

		public float m_fMargin;

		protected List<TU2DDraw> m_vDraw;
		public bool m_bEnable;

		public TUWindow() {
			this.m_rect=new TU2DRect();
			this.m_rect.setFill(true);
			this.m_bEnable=true;
			this.m_vDraw=new List<TU2DDraw>();
			TUMain.setFocus(this);
		}

		public TUWindow(float x,float y,float width,float height,int argb) {
			this.m_rect=new TU2DRect(x,y,width,height);
			this.m_rect.setFill(true);
			this.m_rect.setColor(argb);
			this.m_bEnable=true;
			this.m_vDraw=new List<TU2DDraw>();
			TUMain.setFocus(this);
		}

		public TUWindow(float x, float y, float width, float height, uint argb) {
			this.m_rect = new TU2DRect(x, y, width, height);
			this.m_rect.setFill(true);
			this.m_rect.setColor(argb);
			this.m_bEnable=true;
			this.m_vDraw=new List<TU2DDraw>();
			TUMain.setFocus(this);
		}

		public virtual bool wmKeyPress() {

			if(!m_bEnable){
				return false;
			}
			// Only one handler runs per press, checked in the order down, up, left, right, A, B.
			if (TUKeyPad.isDown()) {
				return wmKeyPadPressDown();

			}
			if (TUKeyPad.isUp()) {
				return wmKeyPadPressUp();

			}
			if (TUKeyPad.isLeft()) {
				return wmKeyPadPressLeft();

			}
			if (TUKeyPad.isRight()) {
				return wmKeyPadPressRight();

			}
			if (TUKeyPad.isA()) {
				return wmKeyPadPressA();
			}
			if (TUKeyPad.isB()) {
				return wmKeyPadPressB();
			}
			return false;
		}

		public virtual int add(TU2DDraw d) {
			this.m_vDraw.Add(d);
			// The single and list overloads return the last added index, while the array overloads
			// return the index of the first one added.
			return m_vDraw.Count-1;
		}

		public int add<T>(List<T> ld) where T : TU2DDraw {
			foreach (TU2DDraw d in ld) {
				m_vDraw.Add(d);
			}
			return m_vDraw.Count-1;
		}

		public virtual int add(TU2DDraw[] da) {
			return add(da, 0, da.Length);
		}

		public virtual int add(TU2DDraw[] da,int off,int len) {
			int idx=this.m_vDraw.Count;
			while(len-- > 0){
				add(da[off++]);
			}
			return idx;
		}

		public int add(string s,float x,float y) {
			m_vDraw.Add(new TU2DString(s,x,y));
			return m_vDraw.Count-1;
		}

		public int add(string s,float x,float y,int argb) {
			m_vDraw.Add(new TU2DString(s,x,y,argb));
			return m_vDraw.Count-1;
		}

		public int add(string s,float x,float y,uint argb) {
			m_vDraw.Add(new TU2DString(s,x,y,argb));
			return m_vDraw.Count-1;
		}

		public void clearDraw() {
			m_vDraw.Clear();
		}

		public void close(){
			this.m_bEnable=false;
		}

		public int countDraw() {
			return m_vDraw.Count;
		}

		public virtual void draw() {
			draw(0,0);
		}

		public void draw(TU2DDraw d) {
			draw(d, 0, 0);
		}

		public virtual void draw(float x,float y) {
			
			TUGame.draw(m_rect,x,y);
			// The border is placed relative to the rectangle's corner, so its margin offsets sit
			// inside the background.
			TUGame.draw(m_round,x+m_rect.getX(),y+m_rect.getY());
			// 子も描く
			foreach (TU2DDraw d in m_vDraw) {
				// Children get the window's inner origin added through draw(d,x,y), so their own
				// coordinates are relative to the margin.
				draw(d,x,y);
			}
		}

		public void draw(string t,float x,float y) {
			TUGame.setFont(m_fFont);
			TUGame.draw(t,x+getX(),y+getY());
		}

		public void draw<T>(T t,float x,float y) where T : TU2DDraw{
			TUGame.draw(t,x+getX(),y+getY());
		}

		public void draw<T>(T t,float x,float y,float ax, float ay) where T : TU2DDraw {
			TUGame.setFont(m_fFont);
			TUGame.draw(t,x+getX(),y+getY(),ax,ay);
		}

		public TU2DDraw get(int idx){
			// Only indexes at or beyond the count return null; a negative index throws from the
			// list.
			if (countDraw() <= idx) {
				return null;
			}
			return m_vDraw[idx];
		}

		public float getHeight(){
			// The margin is removed from both sides, so a 200-high window with margin 10 gives
			// 180.
			return this.m_rect.getHeight()-this.m_fMargin*2;
		}

		public float getWidth(){
			return this.m_rect.getWidth()-this.m_fMargin*2;
		}

		public float getX(){
			return this.m_rect.getX()+this.m_fMargin;
		}

		public float getY(){
			return this.m_rect.getY()+this.m_fMargin;
		}

		public virtual bool isEnable() {
			return this.m_bEnable;
		}

		public bool remove(TU2DDraw d) {
			return m_vDraw.Remove(d);
		}

		public void removeDraw(int idx) {
			m_vDraw.RemoveAt(idx);
		}

		public void set(TUFont tuf) {
			this.m_tuf=tuf;
		}

		public void setBorder(float stroke,float margin, int argb) {
			// A zero or negative stroke removes the border.
			if (stroke <= 0) {
				this.m_round=null;
				return;
			}
			// The border is inset by the margin on each side and its corner arcs are twice the
			// margin; with a 200×100 rectangle and margin 8, it is 184×84 at (8,8) with 16×16
			// arcs.
			float margin2=margin*2;
			this.m_round=new TU2DRoundRect(
				margin,margin,
				m_rect.getWidth()-margin2,m_rect.getHeight()-margin2,
				margin2,margin2
			);
			this.m_round.setColor(argb);
			this.m_round.setFill(false);
			this.m_round.setStroke(stroke);
		}

		public void setColor(int argb) {
			TUGame.setColor(argb);
		}

		public virtual void setEnable(bool b) {
			m_bEnable=b;
		}

		public void setFont(float size) {
			// The size is stored so the string and aligned draw overloads can reapply it before
			// they draw.
			this.m_fFont=size;
			TUGame.setFont(size);
		}

		public void setMargin(float m) {
			this.m_fMargin=m;
		}

		public virtual bool wmKeyPadPressA() {
			return false;
		}

		public virtual bool wmKeyPadPressB() {
			return false;
		}

		public virtual bool wmKeyPadPressDown() {
			return false;
		}

		public virtual bool wmKeyPadPressUp() {
			return false;
		}

		public virtual bool wmKeyPadPressLeft() {
			return false;
		}

		public virtual bool wmKeyPadPressRight() {
			return false;
		}

		public void setColor(uint argb) {
			TUGame.setColor(argb);
		}

		public void setBorder(float stroke, float margin, uint argb) {
			// Reinterprets the colour bits as int, so 0xFF000000 keeps its alpha.
			this.setBorder(stroke, margin, (int)argb);
		}
	}
}
