// Stand-in for CefSharp.WinForms (Chromium Embedded Framework for .NET): ChromiumWebBrowser and
// CefSettings.
// Plain stand-in: a Control that shows the address it was asked to load. It has no engine: once its
// window exists it reports the address, and an http(s) address of this machine is requested, its
// redirects followed (each address reported), ending in a page loaded (FrameLoadEnd, nothing
// shown or run) or a failed load (LoadError, ConnectionRefused when nothing listens). Any other
// address (outside hosts, files) gets a failed load (LoadError) at once.
using System;
using System.Drawing;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace CefSharp.WinForms
{
    public class CefSettings : CefSettingsBase { }

    public class ChromiumWebBrowser : Control, IBrowser, IFrame
    {
        private const string NoEngineText = "This browser stand-in has no engine and loads no pages.";

        private readonly Label _label;

        public ChromiumWebBrowser(string address)
        {
            _label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            Controls.Add(_label);
            SetAddress(address);
        }

        public string Address { get; private set; }
        public bool IsBrowserInitialized { get; private set; }

        public event EventHandler<IsBrowserInitializedChangedEventArgs> IsBrowserInitializedChanged;
        public event EventHandler<AddressChangedEventArgs> AddressChanged;
        public event EventHandler<LoadingStateChangedEventArgs> LoadingStateChanged;
        public event EventHandler<FrameLoadStartEventArgs> FrameLoadStart;
        public event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd;
        public event EventHandler<LoadErrorEventArgs> LoadError;

        public IBrowser GetBrowser() => IsBrowserInitialized ? this : null;

        /// <summary>Shows the new address and reports it (and its failed load) like a page load.</summary>
        public void Load(string url)
        {
            SetAddress(url);
            if (IsBrowserInitialized)
                ReportLoad();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (IsBrowserInitialized)
                return;
            BeginInvoke(new Action(() =>
            {
                IsBrowserInitialized = true;
                IsBrowserInitializedChanged?.Invoke(this, new IsBrowserInitializedChangedEventArgs(true));
                ReportLoad();
            }));
        }

        private void SetAddress(string address)
        {
            Address = address ?? "";
            _label.Text = Address + Environment.NewLine + Environment.NewLine + NoEngineText;
        }

        private async void ReportLoad()
        {
            AddressChanged?.Invoke(this, new AddressChangedEventArgs(Address));
            LoadingStateChanged?.Invoke(this, new LoadingStateChangedEventArgs());
            FrameLoadStart?.Invoke(this, new FrameLoadStartEventArgs());
            var uri = Uri.TryCreate(Address, UriKind.Absolute, out var u) && (u.Scheme == "http" || u.Scheme == "https") && u.IsLoopback ? u : null;
            using (var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }))
                for (var redirects = 0; uri != null; redirects++)
                {
                    HttpResponseMessage response;
                    try { response = await client.GetAsync(uri); }
                    catch (HttpRequestException e)
                    {
                        var refused = (e.InnerException as System.Net.Sockets.SocketException)?.SocketErrorCode == System.Net.Sockets.SocketError.ConnectionRefused
                            || (e.InnerException as WebException)?.Status == WebExceptionStatus.ConnectFailure;
                        LoadError?.Invoke(this, new LoadErrorEventArgs(refused ? CefErrorCode.ConnectionRefused : CefErrorCode.Failed, e.Message, uri.ToString()));
                        break;
                    }
                    if (response.Headers.Location == null || redirects == 10)
                    {
                        FrameLoadEnd?.Invoke(this, new FrameLoadEndEventArgs(this, this));
                        break;
                    }
                    uri = new Uri(uri, response.Headers.Location);
                    SetAddress(uri.ToString());
                    AddressChanged?.Invoke(this, new AddressChangedEventArgs(Address));
                }
            if (uri == null)
                LoadError?.Invoke(this, new LoadErrorEventArgs(CefErrorCode.Failed, NoEngineText, Address));
            LoadingStateChanged?.Invoke(this, new LoadingStateChangedEventArgs());
        }

        // IBrowser / IFrame: one page, no history, no script engine.
        bool IBrowser.CanGoBack => false;
        bool IBrowser.CanGoForward => false;
        void IBrowser.GoBack() { }
        void IBrowser.GoForward() { }
        string IFrame.Url => Address;

        Task<JavascriptResponse> IFrame.EvaluateScriptAsync(string script, string scriptUrl, int startLine, TimeSpan? timeout) =>
            Task.FromResult(new JavascriptResponse { Success = false, Message = NoEngineText });
    }
}
