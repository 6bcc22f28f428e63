/*
 * A display row for one trading broker account. It shows the account name, edit and delete icons,
 * a connect toggle, a details link and the broker's small logo. It keeps its connected state in
 * step with the broker's ConnectionChanged event, and it turns clicks into events for the owner to
 * act on. The owner must dispose the row so that the broker subscription is dropped.
 */
using M4.Trading.Base;
using System;
using System.Windows.Forms;

namespace M4.Trading.Controls
{
    public partial class AccountRow : UserControl, IDisposable
    {
        private bool _isConnected;
        public bool IsConnected
        {
            get
            {
                return _isConnected;
            }
            set
            {
                // The UI is refreshed only on a real change, so setting the same value twice does
                // no repaint.
                if(_isConnected != value)
                {
                    _isConnected = value;
                    UpdateUI();
                }
            }
        }

        public string AccountName
        {
            get
            {
                return lblAccountName.Text;
            }
            set
            {
                lblAccountName.Text = value;
            }
        }

        public ITradingBroker Broker { get; }

        public event Action<AccountRow> OnAccountEdit;
        public event Action<AccountRow> OnAccountDelete;
        public event Action<AccountRow> DetailsRequested;
        public event Action<AccountRow, bool> ChangeConnection;

        public AccountRow(ITradingBroker broker)
        {
            // The controls must exist before IsConnected is set, because the setter may call
            // UpdateUI. The broker must not be null.
            InitializeComponent();
            Broker = broker;
            IsConnected = Broker.IsConnected;
            picBrokerConnectorIcon.Image = broker.BrokerSmallLogo;
            broker.ConnectionChanged += Broker_ConnectionChanged;
            // This explicit call is needed when the broker starts disconnected. The setter then
            // sees false equal to the default and skips UpdateUI.
            UpdateUI();
        }

        private void UpdateUI()
        {
            // Broker events may arrive on another thread, so the update is re-posted to the
            // control's thread.
            if(InvokeRequired)
            {
                BeginInvoke((MethodInvoker)delegate { UpdateUI(); });
                return;
            }

            if(IsConnected)
            {
                btnConnect.BackColor = System.Drawing.Color.FromArgb(111, 0, 0);
                btnConnect.Text = "Disconnect";
                picConnected.Image = Properties.Resources.connected;
            }
            else
            {
                btnConnect.BackColor = System.Drawing.Color.FromArgb(0, 51, 51);
                btnConnect.Text = "Connect";
                picConnected.Image = Properties.Resources.disconnected;
            }
        }

        private void PicEdit_Click(object sender, EventArgs e)
        {
            OnAccountEdit?.Invoke(this);
        }

        private void PicDelete_Click(object sender, EventArgs e)
        {
            OnAccountDelete?.Invoke(this);
        }

        private void LblViewDetails_Click(object sender, EventArgs e)
        {
            DetailsRequested?.Invoke(this);
        }

        private void BtnConnect_Click(object sender, EventArgs e)
        {
            btnConnect.Enabled = false;
            // The state is flipped at once and the new value is passed on. Whoever handles
            // ChangeConnection does the actual connect or disconnect. A later broker event can
            // still overwrite the state.
            IsConnected = !IsConnected;
            ChangeConnection?.Invoke(this, IsConnected);
            btnConnect.Enabled = true;
        }

        private void Broker_ConnectionChanged(ITradingBroker sender, string message, bool connected)
        {
            // The message argument is ignored; only the flag drives the display.
            IsConnected = connected;
        }

        void IDisposable.Dispose()
        {
            if(Broker != null)
            {
                // Unsubscribing stops the broker from holding a reference to this disposed row.
                Broker.ConnectionChanged -= Broker_ConnectionChanged;
            }
            base.Dispose();
            GC.SuppressFinalize(this);
        }
    }
}
