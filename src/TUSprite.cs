/*
 * A positioned image with box collision and several kinds of movement. Drawing goes through the
 * image's drawCenter, and the collision tests treat m_x and m_y as the centre, comparing centre
 * distance against half the summed sizes. Collision size falls back to the image size unless
 * setCollision gives a nonzero value. Movement comes from a key code in 32-unit steps, from a
 * counter array or from TUKeyPad's shared state, and searchv finds the nearest other sprite within
 * a range.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace jp.sytelio.free.tugame {
	public class TUSprite {
		public float m_x, m_y;
		private TUImage m_tui;
		/// <summary>
		/// Zero means the image size is used.
		/// </summary>
		private float m_fCollisionH, m_fCollisionW;
		public float m_fMoveSpeed = 1;

		public TUSprite(TUImage tui) { m_tui = tui; }
		public TUSprite(String fname) { m_tui = new TUImage(fname); }
		public TUSprite(String fname, int x, int y, int w, int h) { m_tui = new TUImage(fname, x, y, w, h); }
		public TUSprite(TUImage tui, float x, float y) {
			m_tui = tui;
			m_x = x;
			m_y = y;
		}
		/// <summary>
		/// The file name is taken relative to the application base directory.
		/// </summary>
		public static Bitmap readBMP(String fname) { return new Bitmap(AppDomain.CurrentDomain.BaseDirectory + fname); }
		/// <summary>
		/// 移動速度を加算する．
		/// </summary>
		/// <param name="a">移動速度</param>
		public void addMoveSpeed(float a) {
			m_fMoveSpeed += a;
		}
		/// <summary>
		/// 描画．
		/// </summary>
		public virtual void draw(Graphics g) {
			m_tui.drawCenter(g, m_x, m_y);
		}
		/// <summary>
		/// オフセット付き描画．
		/// </summary>
		/// <param name="x">Xオフセット</param>
		/// <param name="y">Yオフセット</param>
		public virtual void draw(Graphics g, float x, float y) {
			m_tui.drawCenter(g, m_x + x, m_y + y);
		}
		/// <summary>
		/// Returns the first overlapping sprite in list order, skipping this sprite, or null if
		/// none overlaps.
		/// </summary>
		public T getCollision<T>(List<T> v)
			where T : TUSprite {
			foreach (T spr in v) {
				if (spr != this && isCollision(spr)) return spr;
			}
			return null;
		}
		/// <summary>
		/// (2次元リスト限定) 衝突判定．
		/// </summary>
		public T getCollisionv<T>(List<List<T>> vv)
			where T : TUSprite {
			foreach (List<T> v in vv) {
				foreach (T spr in v) {
					if (spr != this && isCollision(spr)) return spr;
				}
			}
			return null;
		}
		public T getCollisionv<T>(TUList<TUList<T>> vv)
			where T : TUSprite {
			foreach (List<T> v in vv) {
				foreach (T spr in v) {
					if (spr != this && isCollision(spr)) return spr;
				}
			}
			return null;
		}
		public float getCollisionHeight() {
			if (m_fCollisionH != 0) return m_fCollisionH;
			else return getHeight();
		}
		public float getCollisionWidth() {
			if (m_fCollisionW != 0) return m_fCollisionW;
			else return getWidth();
		}
		/// <summary>
		/// Returns the squared distance, so it must be compared with squared ranges.
		/// </summary>
		public float getDistanceS(TUSprite tus) {
			float dx = m_x - tus.m_x;
			float dy = m_y - tus.m_y;
			return dx * dx + dy * dy;
		}
		public float getHeight() { return m_tui.getHeight(); }
		public float getWidth() { return m_tui.getWidth(); }
		/// <summary>
		/// The other sprite's collision size is used on its side, and this sprite's on this side.
		/// </summary>
		public bool isCollision(TUSprite sp) {
			return isCollision(sp.m_x, sp.m_y, sp.getCollisionWidth(), sp.getCollisionHeight());
		}
		public bool isCollision(float x, float y, float w, float h) {
			return isCollision(m_x, m_y, getCollisionWidth(), getCollisionHeight(), x, y, w, h);
		}
		/// <summary>
		/// Touching edges count as a hit; e.g. centres 10 apart with widths 8 and 12 give 10 &lt;=
		/// 10, a hit.
		/// </summary>
		public static bool isCollision(float x0, float y0, float w0, float h0, float x1, float y1, float w1, float h1) {
			return Math.Abs(x0 - x1) <= (w0 + w1) / 2 && Math.Abs(y0 - y1) <= (h0 + h1) / 2;
		}
		/// <summary>
		/// cursor
		/// </summary>
		public void move(int kc) {
			if (kc == (int)System.Windows.Forms.Keys.Right) m_x += 32;
			if (kc == (int)System.Windows.Forms.Keys.Left) m_x -= 32;
			if (kc == (int)System.Windows.Forms.Keys.Up) m_y -= 32;
			if (kc == (int)System.Windows.Forms.Keys.Down) m_y += 32;
		}
		/// <summary>
		/// keypad
		/// </summary>
        public void move(sbyte[] key)
        {
            if (key[(int)System.Windows.Forms.Keys.Right] > 0) m_x += m_fMoveSpeed;
            if (key[(int)System.Windows.Forms.Keys.Left] > 0) m_x -= m_fMoveSpeed;
            if (key[(int)System.Windows.Forms.Keys.Down] > 0) m_y += m_fMoveSpeed;
            if (key[(int)System.Windows.Forms.Keys.Up] > 0) m_y -= m_fMoveSpeed;
        }
        /// <summary>
        /// Same stepping as the array version, but reading TUKeyPad's state.
        /// </summary>
        public void move()
        {
            if (TUKeyPad.isRight()) m_x += m_fMoveSpeed;
            if (TUKeyPad.isLeft()) m_x -= m_fMoveSpeed;
            if (TUKeyPad.isDown()) m_y += m_fMoveSpeed;
            if (TUKeyPad.isUp()) m_y -= m_fMoveSpeed;
        }
		/// <summary>
		/// アクティブなスプライトのサーチ
		/// </summary>
		public TUSprite searchv<T>(List<List<T>> vv, float range)
			where T : TUSprite {
			TUSprite spr = null;
			range *= range;
			foreach (List<T> v in vv) {
				foreach (TUSprite t in v) {
					if (t == this) continue;
					float d = getDistanceS(t);
					if (range > d) {
						range = d;
						spr = t;
					}
				}
			}
			return spr;
		}
		public TUSprite searchv<T>(TUList<TUList<T>> vv, float range)
			where T : TUSprite {
			TUSprite spr = null;
			range *= range;
			foreach (List<T> v in vv) {
				foreach (TUSprite t in v) {
					if (t == this) continue;
					float d = getDistanceS(t);
					if (range > d) {
						range = d;
						spr = t;
					}
				}
			}
			return spr;
		}
		public void set(TUImage tui) {
			m_tui = tui;
		}
		public void setCollision(float width, float height) {
			m_fCollisionW = width;
			m_fCollisionH = height;
		}
		/// <summary>
		/// Virtual, so TUSprite4 can reset its animation when the speed becomes 0.
		/// </summary>
		public virtual void setMoveSpeed(float s) { m_fMoveSpeed = s; }
	}
}
