using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace Primzahlen {
	public partial class MainWindow : Window {
		DispatcherTimer timer = new DispatcherTimer();
		Thread arbeitsthread;
		List<uint> primzahlen = new List<uint>();
		object primzahlenSperre = new object();

		public MainWindow() {
			InitializeComponent();
			this.timer.Interval = TimeSpan.FromSeconds(1);
			this.timer.Tick += this.update;
			this.timer.Start();
			this.arbeitsthread = new Thread(bestimmePrimzahlen);
			// A background thread does not keep the process alive after the window closes.
			this.arbeitsthread.IsBackground = true;
			this.arbeitsthread.Start();
		}

		/// <summary>
		/// such ALLE Primzahlen! ;-D
		/// </summary>
		void bestimmePrimzahlen() {
			checked {
				
				// The condition is always true; under checked, i++ at uint.MaxValue throws
				// OverflowException instead of wrapping to 0.
				for (uint i = 2; i <= uint.MaxValue /* <--- realistisch?? :-D */; i++) {
					Thread.Sleep(100);
					// All is true on an empty list, so 2 is added first.
					if (primzahlen.All(p => i % p != 0)) // is 'i' prime?
						lock (primzahlenSperre) { // 'primzahlen' is, of course, not thread safe... the GUI might access it at any time. 
							primzahlen.Add(i);
						}
					}
				}
			}
		

		void update(object sender, EventArgs e) {
			this.zeichenfläche.Children.Clear();
			Polyline poly = new Polyline();
			this.zeichenfläche.Children.Add(poly);
			poly.Stroke = Brushes.Red;
			poly.StrokeThickness = 2;
			poly.Points.Add(new Point(0, this.zeichenfläche.ActualHeight));
			// 'primzahlen' might be changed while drawing. 'lock' to stop this.
			// https://msdn.microsoft.com/en-us/library/c5kehkcz(v=vs.110).aspx
			lock (primzahlenSperre) {   
				for (int i = 0; i < primzahlen.Count; i++) {
					var prime = primzahlen[i];
					// Scaled so the largest prime reaches the right edge: width 200, last 7, prime
					// 3 gives x≈85.7.
					double x = (this.zeichenfläche.ActualWidth / primzahlen.Last()) * prime;
					// Each prime steps y up by height/Count: height 100, four primes, i=1 gives
					// y1=75, y2=50.
					double y1 = (this.zeichenfläche.ActualHeight) * (1-((double)i / primzahlen.Count)); // buttom left of the square
					double y2 = this.zeichenfläche.ActualHeight * (1-(((double)i + 1) / primzahlen.Count)); // upper left 

					poly.Points.Add(new Point(x, y1));
					poly.Points.Add(new Point(x, y2));
				}
			}
		}

	}
}
