/*
 * Trains a small feed-forward network on a symbol's daily closes and reports how often it was
 * right and what it calls for the next day. The Run button loads daily history through the main
 * form's data manager and passes the closes to Run. Run turns the closes into returns, trains by
 * online backpropagation, then scores every training day and the window of the last five returns.
 * Window, HiddenLayer, Output and Sigmoid make up the forward pass and are shared by training and
 * scoring. The weights exist only inside Run, so each click starts again from the same seeded
 * weights.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonObjects;
using Telerik.WinControls.UI;

namespace M4
{
    /// <summary>
    /// Run Neural Network: trains a small network (the last five daily returns in, one hidden
    /// layer of four units, the next day's direction out) on a symbol's daily history from a feed,
    /// and shows how often it was right on the history and what it expects for the next day.
    /// </summary>
    public class frmNN : RadForm
    {
        private const int Inputs = 5;
        private const int Hidden = 4;

        private readonly TextBox txtSymbol = new TextBox { Width = 120 };
        private readonly ComboBox cmbFeed = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 160 };
        private readonly TextBox txtResult = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };

        public frmNN()
        {
            Text = "Neural Network";
            Icon = IconHelper.ProgramIcon;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 260);
            var top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
            var btnRun = new RadButton { Text = "Run", Size = new Size(75, 24) };
            btnRun.Click += async (s, e) =>
            {
                // Nothing happens without a data manager, a symbol and a selected feed. The symbol
                // is trimmed and upper-cased before the request, and the closes reach Run in the
                // order the feed returns them.
                var dataManager = frmMain.GInstance?.DataManager;
                if (dataManager == null || string.IsNullOrWhiteSpace(txtSymbol.Text) || cmbFeed.SelectedItem == null)
                    return;
                var answer = await dataManager.GetHistory((string)cmbFeed.SelectedItem, new ManagerSymbol(txtSymbol.Text.Trim().ToUpperInvariant()), ManagerPeriodicity.Daily, 1, 1000);
                txtResult.Text = answer == null || answer.HasError ? "No history: " + answer?.ErrorMessage : Run(answer.Data.Select(b => b.ClosePrice).ToList());
            };
            top.Controls.Add(new Label { Text = "Symbol", AutoSize = true, Margin = new Padding(3, 8, 3, 3) });
            top.Controls.Add(txtSymbol);
            top.Controls.Add(cmbFeed);
            top.Controls.Add(btnRun);
            Controls.Add(txtResult);
            Controls.Add(top);
            foreach (var feed in frmMain.GInstance?.DataManager?.GetFeedsKeys() ?? new List<Tuple<string, FeedStatus>>())
                cmbFeed.Items.Add(feed.Item1);
            if (cmbFeed.Items.Count > 0) cmbFeed.SelectedIndex = 0;
        }

        /// <summary>
        /// Trains on the closes (oldest first) and describes the result.
        /// </summary>
        public static string Run(IList<double> closes)
        {
            var returns = new List<double>();
            for (var i = 1; i < closes.Count; i++)
                returns.Add(closes[i - 1] == 0 ? 0 : closes[i] / closes[i - 1] - 1);
            // Training needs at least one target after the first five-return window, and scoring
            // divides by the number of windows. So seven returns (eight closes) is the least
            // accepted.
            if (returns.Count <= Inputs + 1)
                return "Not enough history: " + closes.Count + " bars.";

            // Seed 1 makes the starting weights, and so the whole result, repeat for the same
            // closes.
            var random = new Random(1);
            // Column Inputs of w1 and entry Hidden of w2 hold the bias weights, and every weight
            // starts in [-0.5, 0.5).
            var w1 = new double[Hidden, Inputs + 1];
            var w2 = new double[Hidden + 1];
            for (var h = 0; h < Hidden; h++)
                for (var i = 0; i <= Inputs; i++)
                    w1[h, i] = random.NextDouble() - 0.5;
            for (var h = 0; h <= Hidden; h++)
                w2[h] = random.NextDouble() - 0.5;

            const double rate = 0.5;
            for (var epoch = 0; epoch < 200; epoch++)
            {
                for (var t = Inputs; t < returns.Count; t++)
                {
                    var x = Window(returns, t);
                    var hidden = HiddenLayer(w1, x);
                    var output = Output(w2, hidden);
                    // A return of exactly 0 is trained as down.
                    var target = returns[t] > 0 ? 1.0 : 0.0;
                    var delta = (target - output) * output * (1 - output);
                    for (var h = 0; h < Hidden; h++)
                    {
                        // This reads w2[h] before it is updated a few lines below. Moving that
                        // update above this line would backpropagate through the already-changed
                        // weight.
                        var hiddenDelta = delta * w2[h] * hidden[h] * (1 - hidden[h]);
                        for (var i = 0; i < Inputs; i++)
                            w1[h, i] += rate * hiddenDelta * x[i];
                        w1[h, Inputs] += rate * hiddenDelta;
                        w2[h] += rate * delta * hidden[h];
                    }
                    w2[Hidden] += rate * delta;
                }
            }

            var right = 0;
            var total = 0;
            // Scoring runs on the same days the network was trained on. For example, 8 closes give
            // 7 returns and 2 scored days, t = 5 and t = 6.
            for (var t = Inputs; t < returns.Count; t++, total++)
                if (Output(w2, HiddenLayer(w1, Window(returns, t))) > 0.5 == returns[t] > 0)
                    right++;
            // t = returns.Count selects the last five returns, whose following day has no close
            // yet.
            var next = Output(w2, HiddenLayer(w1, Window(returns, returns.Count)));
            // The percentage shown belongs to the side called, so an output of 0.3 reads "down
            // (70.0%)".
            return string.Format("Trained on {0} days: right on {1:P1} of them.{2}Next day: {3} ({4:P1}).",
                total, (double)right / total, Environment.NewLine, next > 0.5 ? "up" : "down", next > 0.5 ? next : 1 - next);
        }

        /// <summary>
        /// The window holds returns t-5 to t-1, scaled by 100 so that 0.02 becomes 2.0. t must lie
        /// between Inputs and returns.Count.
        /// </summary>
        private static double[] Window(List<double> returns, int t)
        {
            var x = new double[Inputs];
            for (var i = 0; i < Inputs; i++)
                x[i] = returns[t - Inputs + i] * 100;
            return x;
        }

        /// <summary>
        /// Each hidden unit feeds its bias plus the weighted inputs through the sigmoid, so every
        /// hidden value lies in (0, 1).
        /// </summary>
        private static double[] HiddenLayer(double[,] w1, double[] x)
        {
            var hidden = new double[Hidden];
            for (var h = 0; h < Hidden; h++)
            {
                var sum = w1[h, Inputs];
                for (var i = 0; i < Inputs; i++)
                    sum += w1[h, i] * x[i];
                hidden[h] = Sigmoid(sum);
            }
            return hidden;
        }

        private static double Output(double[] w2, double[] hidden)
        {
            var sum = w2[Hidden];
            for (var h = 0; h < Hidden; h++)
                sum += w2[h] * hidden[h];
            return Sigmoid(sum);
        }

        /// <summary>
        /// Sigmoid(0) is 0.5, the threshold that separates up from down.
        /// </summary>
        private static double Sigmoid(double x) => 1 / (1 + Math.Exp(-x));
    }
}
