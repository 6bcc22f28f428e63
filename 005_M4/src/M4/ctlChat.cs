/*
 * Builds a chat pane in code and opens one TCP connection while the control is being constructed.
 * The constructor lays out the list, text box and Send button, wires Send to a click and to Enter,
 * and then calls Connect. Connect sets _client and _writer and starts a background loop that reads
 * lines and passes each one to the UI thread. Send writes through the shared _writer. Disconnect
 * and Dispose clear it, after which Send does nothing.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Forms;
using M4.Properties;

namespace M4
{
    /// <summary>
    /// Chat & Media: a line-based text chat with the chat server named by the setting
    /// ChatServerAddress (host:port). Loaded tells whether the server could be reached; the window
    /// is opened only then. Lines received are listed, a line typed is sent with Enter or Send.
    /// </summary>
    public class ctlChat : UserControl
    {
        private readonly ListBox _lines;
        private readonly TextBox _text;
        private readonly Button _send;
        /// <summary>
        /// Set by Connect. It is reset to null when the connection fails and by Disconnect.
        /// </summary>
        private TcpClient _client;
        /// <summary>
        /// Null until a connection succeeds and again after Disconnect. Send checks it to decide
        /// whether it can send. AutoFlush pushes each WriteLine to the stream at once.
        /// </summary>
        private StreamWriter _writer;

        public ctlChat(IDataManager dataManager)
        {
            Name = "ctlChat";
            _lines = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
            _text = new TextBox { Dock = DockStyle.Fill };
            _send = new Button { Text = "Send", Dock = DockStyle.Right, Width = 75 };
            var bottom = new Panel { Dock = DockStyle.Bottom, Height = 24 };
            bottom.Controls.Add(_text);
            bottom.Controls.Add(_send);
            // Docking is laid out starting from the last-added control, so the bottom panel takes
            // its 24 pixels before the list fills the rest. Inside the panel, the 75-pixel button
            // is placed before the text box fills the remaining width.
            Controls.Add(_lines);
            Controls.Add(bottom);
            _send.Click += (s, e) => Send();
            // SuppressKeyPress keeps the Enter key from going on to the text box after the line
            // has been sent.
            _text.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) { Send(); e.SuppressKeyPress = true; } };
            // Connect runs inside the constructor, so Loaded is already decided when the caller
            // receives the control.
            Connect();
        }

        public bool Loaded { get; private set; }

        private void Connect()
        {
            try
            {
                // Expects host:port. For example, "host:5000" splits into "host" and "5000". A
                // missing or non-numeric port throws and ends in the catch below.
                var parts = Settings.Default.ChatServerAddress.Split(':');
                _client = new TcpClient();
                // Waits at most three seconds. A timeout throws, and a refused connection comes
                // out of Wait as an exception. Both are handled by the catch.
                if (!_client.ConnectAsync(parts[0], int.Parse(parts[1])).Wait(TimeSpan.FromSeconds(3)))
                    throw new TimeoutException();
                var stream = _client.GetStream();
                _writer = new StreamWriter(stream) { AutoFlush = true };
                var reader = new StreamReader(stream);
                Loaded = true;
                // The loop ends when ReadLineAsync returns null, which happens when the server
                // closes the stream.
                Task.Run(async () =>
                {
                    string line;
                    while ((line = await reader.ReadLineAsync()) != null)
                    {
                        // Copied for each line because line is declared outside the loop. Without
                        // the copy, the queued lambda could add a later value.
                        var received = line;
                        // Lines that arrive before the handle exists or after disposal are
                        // dropped. BeginInvoke needs a handle and runs the add on the UI thread.
                        if (IsHandleCreated && !IsDisposed)
                            BeginInvoke(new Action(() => _lines.Items.Add(received)));
                    }
                });
            }
            catch (Exception)
            {
                // Any failure, whether a bad setting, a timeout or a refusal, leaves the control
                // with no client and Loaded false.
                Loaded = false;
                _client?.Close();
                _client = null;
            }
        }

        private void Send()
        {
            if (_writer == null || string.IsNullOrWhiteSpace(_text.Text))
                return;
            try
            {
                _writer.WriteLine(_text.Text);
                // The local echo, prefixed with "> ", is added only after the write succeeded.
                // After a failure the text stays in the box.
                _lines.Items.Add("> " + _text.Text);
                _text.Clear();
            }
            catch (Exception ex)
            {
                frmMain.GInstance?.WriteOutput(ex);
            }
        }

        public void Disconnect()
        {
            // Clearing _writer first makes later Send calls return before they touch the closed
            // connection.
            _writer = null;
            _client?.Close();
            _client = null;
            Loaded = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Disconnect();
            base.Dispose(disposing);
        }
    }
}
