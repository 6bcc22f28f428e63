/*
 * Builds a fixed-size dialog in code where the user picks one of the given feeds and types a
 * symbol. Whenever either changes, ShowInfo looks up the stored entry for that pair and copies its
 * four values into the spin editors. OK checks that both are filled and builds a TickerInfo from
 * the controls. It then adds that entry to the manager, or updates the one already stored under
 * the same name, saves the manager and closes. The manager is the caller's instance, so it has
 * already changed and been saved when the dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using M4.Trading.Base.Helpers;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4.Trading.Forms
{
    /// <summary>
    /// Edits how a feed's symbol is shown on the tickers (decimals, pip, pip fraction, big figure);
    /// OK stores the entry in the ticker info manager and saves it.
    /// </summary>
    public class UpdateTickerInfoDialog : RadForm
    {
        private readonly TickerInfoManager _manager;
        private readonly RadDropDownList cmbFeed;
        private readonly RadTextBox txtSymbol;
        private readonly RadSpinEditor numDecimals;
        private readonly RadSpinEditor numPip;
        private readonly RadSpinEditor numPipFraction;
        private readonly RadSpinEditor numBigFigure;

        public UpdateTickerInfoDialog(List<string> feeds, TickerInfoManager manager)
        {
            _manager = manager;
            Text = "Update Ticker Info";
            ClientSize = new Size(280, 230);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;

            cmbFeed = new RadDropDownList { Location = new Point(100, 12), Size = new Size(168, 20), DropDownStyle = RadDropDownStyle.DropDownList };
            foreach (var feed in feeds)
                cmbFeed.Items.Add(feed);
            // Selecting the first feed gives cmbFeed.Text a value before the user acts. With an
            // empty feed list the text stays empty and OK refuses. The SelectedIndexChanged
            // handler is not attached yet, so ShowInfo does not run here.
            if (cmbFeed.Items.Count > 0)
                cmbFeed.SelectedIndex = 0;
            txtSymbol = new RadTextBox { Location = new Point(100, 40), Size = new Size(168, 20) };
            numDecimals = Spin(68);
            numPip = Spin(96);
            numPipFraction = Spin(124);
            numBigFigure = Spin(152);
            // These handlers are attached only after every spin editor exists, because ShowInfo
            // writes to all four of them. Attaching them before the line that sets SelectedIndex
            // would make ShowInfo run against null fields.
            txtSymbol.TextChanged += (s, e) => ShowInfo();
            cmbFeed.SelectedIndexChanged += (s, e) => ShowInfo();

            var labels = new[] { "Feed:", "Symbol:", "Decimals:", "Pip:", "Pip fraction:", "Big figure:" };
            // Labels are spaced 28 pixels apart starting at 14. For example, i = 2 gives y = 70,
            // beside the Decimals editor at 68.
            for (int i = 0; i < labels.Length; i++)
                Controls.Add(new RadLabel { Text = labels[i], Location = new Point(12, 14 + 28 * i) });
            var btnOK = new RadButton { Text = "OK", Location = new Point(112, 194), Size = new Size(75, 24) };
            var btnCancel = new RadButton { Text = "Cancel", Location = new Point(193, 194), Size = new Size(75, 24), DialogResult = DialogResult.Cancel };
            btnOK.Click += btnOK_Click;
            Controls.AddRange(new Control[] { cmbFeed, txtSymbol, numDecimals, numPip, numPipFraction, numBigFigure, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// All inputs share one column and width; only the top position differs, and each value is
        /// capped at 10.
        /// </summary>
        private RadSpinEditor Spin(int top)
        {
            return new RadSpinEditor { Location = new Point(100, top), Size = new Size(168, 20), Maximum = 10 };
        }

        private void ShowInfo()
        {
            // The lookup uses the trimmed symbol and the feed text. When no entry matches, the
            // editors keep what they showed, so a new symbol starts from the previous symbol's
            // values.
            var info = _manager.Get(txtSymbol.Text.Trim(), cmbFeed.Text);
            if (info == null) return;
            numDecimals.Value = info.Decimals;
            numPip.Value = info.Pip;
            numPipFraction.Value = info.PipFraction;
            numBigFigure.Value = info.BigFigure;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            var symbol = txtSymbol.Text.Trim();
            if (string.IsNullOrEmpty(symbol) || string.IsNullOrEmpty(cmbFeed.Text))
            {
                RadMessageBox.Show(this, "Select a feed and enter a symbol.", "Update Ticker Info");
                return;
            }
            var info = new TickerInfo
            {
                Symbol = symbol,
                FeedName = cmbFeed.Text,
                Decimals = (int)numDecimals.Value,
                Pip = (int)numPip.Value,
                PipFraction = (int)numPipFraction.Value,
                BigFigure = (int)numBigFigure.Value
            };
            // Existence is checked by the entry's Name, so pressing OK again for the same entry
            // replaces the stored one instead of adding a second. Save runs in both cases.
            if (_manager.Get(info.Name) == null)
                _manager.Add(info.Name, info);
            else
                _manager.Update(info.Name, info);
            _manager.Save();
            // Setting DialogResult before Close lets a ShowDialog caller see OK. The Cancel button
            // gets its result from its own DialogResult property.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
