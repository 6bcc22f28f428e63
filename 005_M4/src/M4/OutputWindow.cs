/*
 * Builds a tab control holding three detail lists that share one icon list. The three public
 * display methods all route through Add. Add stamps the local time, picks the icon by the enum
 * member's name, puts the entry first and raises the static count event. The icon list must be
 * created before CreateList runs, because each list takes it as its small image list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using M4.Properties;

namespace M4
{
    /// <summary>
    /// The Status Panel: the connection states, messages and alerts that every part of the program
    /// reports through frmMain.WriteOutput, each on its own page, newest first, with its time and
    /// icon. ActiveItemsChanged tells the number of entries, which the panel's tab shows.
    /// </summary>
    public class OutputWindow : UserControl
    {
        /// <summary>
        /// Static, so subscribers hear from every panel instance; the value passed is the raising
        /// panel's own ItemsCount.
        /// </summary>
        public static event Action<long> ActiveItemsChanged;

        private readonly TabControl _pages;
        private readonly ListView _connectionStatus;
        private readonly ListView _messages;
        private readonly ListView _alerts;
        private readonly ImageList _icons;

        public OutputWindow()
        {
            _icons = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16) };
            AddIcon(OutputIcon.Info, Resources._7_Info);
            AddIcon(OutputIcon.Warning, Resources.Warning);
            AddIcon(OutputIcon.Established, Resources._4_Established);
            AddIcon(OutputIcon.NotEstablished, Resources._5_Not_Established);
            AddIcon(OutputIcon.LicenseKeyExpired, Resources._6_License_Key_Expiration);

            // _icons is already assigned here, so each list gets the shared image list rather than
            // null.
            _connectionStatus = CreateList();
            _messages = CreateList();
            _alerts = CreateList();
            _pages = new TabControl { Dock = DockStyle.Fill };
            _pages.TabPages.Add(CreatePage("Connection Status", _connectionStatus));
            _pages.TabPages.Add(CreatePage("Messages", _messages));
            _pages.TabPages.Add(CreatePage("Alerts", _alerts));
            Controls.Add(_pages);
        }

        /// <summary>
        /// The number of entries on all pages.
        /// </summary>
        public long ItemsCount => _connectionStatus.Items.Count + _messages.Items.Count + _alerts.Items.Count;

        public void DisplayConnectionStatus(string message, OutputIcon icon)
        {
            Add(_connectionStatus, message, icon);
        }

        public void DisplayMessage(string message, OutputIcon icon = OutputIcon.Info)
        {
            Add(_messages, message, icon);
        }

        public void DisplayException(string message, OutputIcon icon)
        {
            Add(_alerts, message, icon);
        }

        private void Add(ListView list, string message, OutputIcon icon)
        {
            // The image key is the enum member's name, the same key AddIcon registers. "G" formats
            // the local time with the current culture's short date and long time.
            var item = new ListViewItem(DateTime.Now.ToString("G"), icon.ToString());
            // A null message shows as an empty Message cell.
            item.SubItems.Add(message ?? string.Empty);
            item.ToolTipText = message;
            list.Items.Insert(0, item);
            // Raised after the insert, so the count already includes the new entry, e.g. 4
            // existing items give 5.
            ActiveItemsChanged?.Invoke(ItemsCount);
        }

        private void AddIcon(OutputIcon icon, Image image)
        {
            // A null resource is skipped, so entries using that icon draw without one.
            if (image != null)
                _icons.Images.Add(icon.ToString(), image);
        }

        private ListView CreateList()
        {
            var list = new ListView
            {
                Dock = DockStyle.Fill,
                View = View.Details,
                FullRowSelect = true,
                HeaderStyle = ColumnHeaderStyle.Nonclickable,
                ShowItemToolTips = true,
                SmallImageList = _icons
            };
            // Widths are in pixels; the Message column shows the subitem that Add appends after
            // the time.
            list.Columns.Add("Time", 150);
            list.Columns.Add("Message", 900);
            return list;
        }

        private static TabPage CreatePage(string text, Control content)
        {
            var page = new TabPage(text);
            page.Controls.Add(content);
            return page;
        }
    }
}
