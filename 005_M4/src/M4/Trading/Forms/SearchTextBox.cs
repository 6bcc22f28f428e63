using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace M4.Trading.Forms
{
    /// <summary>
    /// A text box with a button at its right end. Clicking the button, or pressing Enter in the
    /// box, raises Search with the text typed; a date box shows a calendar from it and writes back Text.
    /// </summary>
    public class SearchTextBox : RadTextBox
    {
        private readonly Button _button = new Button { Dock = DockStyle.Right, Width = 22, FlatStyle = FlatStyle.Flat, TabStop = false };

        /// <summary>
        /// The button's element; its Image is drawn on the button, "..." while it has none.
        /// </summary>
        public RadButtonElement searchButton = new RadButtonElement();

        public event EventHandler<SearchBoxEventArgs> Search;

        public SearchTextBox()
        {
            _button.FlatAppearance.BorderSize = 0;
            _button.Paint += Button_Paint;
            _button.Click += (s, e) => OnSearch();
            Controls.Add(_button);
            HostedControl.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                    OnSearch();
            };
        }

        private void Button_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            var image = searchButton.Image;
            if (image != null)
                e.Graphics.DrawImage(image, (_button.Width - image.Width) / 2, (_button.Height - image.Height) / 2, image.Width, image.Height);
            else
                TextRenderer.DrawText(e.Graphics, "...", Font, _button.ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        protected virtual void OnSearch()
        {
            if (Enabled)
                Search?.Invoke(this, new SearchBoxEventArgs { SearchText = Text });
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            _button.Enabled = Enabled;
        }

        public class SearchBoxEventArgs : EventArgs
        {
            public string SearchText { get; set; }
        }
    }
}
