/*
 * Keeps one angle in sync across a gon text box, a degree text box and a slider that stores tenths
 * of a gon, and passes each accepted value to a WinkelGraphic.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Schacht {
	public partial class MainWindow : Window {
		WinkelGraphic winkelGraphic = new WinkelGraphic();

		public MainWindow() {
			InitializeComponent();
		}

		/// <summary>
		/// Setting the gon text after the graphic is added runs its change handler, which fills the
		/// slider and the degree box.
		/// </summary>
		private void Window_Loaded(object sender, RoutedEventArgs e) {
			winkelgrafikPanel.Children.Add(winkelGraphic);
			tWinkelGon.Text = "0.0";
		}

		private void tWinkelGon_TextChanged(object sender, TextChangedEventArgs e) {
			// winkelChange stays set while a handler writes to the other controls, so the events
			// those writes raise return here instead of looping back.
			if (winkelChange) return;
			decimal d;
			if (!decimal.TryParse(tWinkelGon.Text, out d)) return;
			if (d >= 0.0M && d <= 400.0M) {
				winkelChange = true;
				// The slider stores tenths, truncated: 12.34 gon gives 123.
				sliderWinkel.Value = (int)(d * 10.0M);
				winkelGraphic.Winkel = (Double)d;
				d = d * 360 / 400;
				tWinkelGrad.Text = d.ToString("#0.0");
				winkelChange = false;
			}
		}

		private void sliderWinkel_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e) {
			if (winkelChange) return;
			winkelChange = true;
			decimal d = (decimal)(sliderWinkel.Value * 0.1);
			tWinkelGon.Text = d.ToString("#0.0");
			winkelGraphic.Winkel = (Double)d;
			d = d * 360 / 400;
			tWinkelGrad.Text = d.ToString("#0.0");
			winkelChange = false;
		}

		private void tWinkelGrad_TextChanged(object sender, TextChangedEventArgs e) {
			if (winkelChange) return;
			decimal d;
			if (!decimal.TryParse(tWinkelGrad.Text, out d)) return;
			if (d >= 0.0M && d <= 360.0M) {
				d = d * 400 / 360;
				winkelGraphic.Winkel = (Double)d;
				winkelChange = true;
				sliderWinkel.Value = (int)(d * 10.0M);
				tWinkelGon.Text = d.ToString("#0.0");
				winkelChange = false;
			}
		}

		bool winkelChange = false;
	}
}
