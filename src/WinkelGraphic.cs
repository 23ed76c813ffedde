/*
 * Draws a round dial with a red pointer for an angle in gon, where 0 points up and values run
 * clockwise. Setting Winkel stores the value, turns the pointer on and invalidates the control, so
 * OnRender recomputes the pointer end through calcXpYp.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Schacht {
	public class WinkelGraphic : Control {
		FormattedText formattedText;

		/// <summary>
		/// Der Wert muss zwischen 0.0 und 400.0 liegen. (400.0: Wert im Uhrzeigersinn nach oben)
		/// </summary>
		public Double Winkel {
			get {
				return winkel;
			}
			set {
				winkel = value;
				isWinkel = true;
				InvalidateVisual();
			}
		}

		Double linkerRand = 0, fontHeight = 0;
		Color colorText = Colors.Black, colorRand = Colors.Aqua;
		Pen penBlack = new Pen(Brushes.Black, 1);
		Pen penRand = new Pen(Brushes.Black, 5);
		Pen penZuAblauf = new Pen(Brushes.Red, 10);
		Double winkel = 0;
		bool isWinkel = false;

		public WinkelGraphic() {
			// The sample text is measured once, and its height becomes the margin between the
			// control edge and the circle.
			formattedText = new FormattedText("8888.88",System.Globalization.CultureInfo.GetCultureInfo("DE-de"),
				FlowDirection.LeftToRight, new Typeface("Verdana"), 11, new SolidColorBrush(colorText));
			linkerRand = formattedText.Width;
			fontHeight = formattedText.Height;
		}

		/// <summary>
		/// Berechnet die Weite und Höhe des Zeigers anhand des Kreisradius.
		/// </summary>
		/// <param name="winkel">Wert zwischen 0.0 und 400.0</param>
		/// <param name="r">Radius des Kreises</param>
		/// <param name="xp">Output: Weite des Zeigers</param>
		/// <param name="yp">Output: Höhe des Zeigers</param>
		void calcXpYp(Double winkel, Double r, out Double xp, out Double yp) {
			Double hoehe = 0, weite = 0, winkel_innen = 0, zw = winkel;
			// Folds the angle into one quadrant of 0 to 100 gon, so 150 and 250 both become 50.
			if (zw > 100 && zw <= 200) {
				zw = 100 - (zw - 100);
			} else if (zw > 200 && zw <= 300) {
				zw -= 200;
			} else if (zw > 300 && zw <= 400) {
				zw = 100 - (zw - 300);
			}
			winkel_innen = 100 - zw;
			// Math.PI * 0.005 is π/200, which turns gon into radians. For 50 gon, both offsets are
			// about 0.707 r.
			hoehe = r * Math.Sin(winkel_innen * Math.PI * 0.005);
			weite = r * Math.Cos(winkel_innen * Math.PI * 0.005);

			// The unfolded angle picks the signs, so 150 gives xp positive and yp negative, which
			// points right and down.
			if (winkel >= 0 && winkel <= 100) { xp = weite; yp = hoehe; }
			else if (winkel > 100 && winkel <= 200) { xp = weite; yp = -hoehe; }
			else if (winkel > 200 && winkel <= 300) { xp = -weite; yp = -hoehe; }
			else { xp = -weite; yp = hoehe; }
		}

		protected override void OnRender(DrawingContext dc) {
			base.OnRender(dc);

			Double cw = this.ActualWidth, ch = this.ActualHeight, zw = cw - fontHeight - fontHeight, zh = ch - fontHeight - fontHeight;
			dc.DrawRectangle(Brushes.White, penBlack, new Rect(0, 0, cw, ch));
			dc.DrawEllipse(new SolidColorBrush(colorRand), penRand, new Point(cw * 0.5, ch * 0.5), zw * 0.5, zh * 0.5);
			if (isWinkel) {
				// The pointer length is half the shorter side, so it reaches the control edge,
				// past the inset circle.
				Double xp, yp, r = cw > ch ? ch * 0.5 : cw * 0.5;
				calcXpYp(winkel, r, out xp, out yp);
				Double w = cw * 0.5, h = ch * 0.5;
				// yp is subtracted because screen y grows downward.
				Point P1 = new Point(w, h), P2 = new Point(w + xp, h - yp);
				dc.DrawLine(penZuAblauf, P1, P2);
			}
		}
	}
}
