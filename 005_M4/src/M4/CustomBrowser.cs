/*
 * A user control that hosts a CefSharp Chromium browser beneath a toolbar with back, forward, an
 * address box and a Go button. Both constructors build the designer layout, hide the load label
 * and call InitBrowser. InitBrowser initializes CEF once per process, creates the
 * ChromiumWebBrowser, hooks its events and docks it in the panel. The IBrowser used for history
 * navigation is filled in only when Chromium reports that it is initialized. CEF raises its events
 * on its own threads, so the handlers re-invoke themselves on the UI thread before touching
 * controls.
 */
using System;
using System.Net.Http;
using System.Windows.Forms;
using CefSharp;
using CefSharp.WinForms;
using CustomUi.Components;

namespace M4
{
    public partial class CustomBrowser : M4Component
    {
        public ChromiumWebBrowser Chromium;
        /// <summary>
        /// Assigned in Browser_IsBrowserInitializedChanged and null until then; the back and
        /// forward handlers read it directly.
        /// </summary>
        public IBrowser Browser;

		/// <summary>
		/// Set only by the constructor that takes a frmMain; the parameterless constructor leaves
		/// it null.
		/// </summary>
		private readonly frmMain _frmMain;

        /// <summary>
        /// Returns whatever is in the address box, which AddressChanged overwrites but the user can
        /// edit before pressing Go.
        /// </summary>
        public string URL
        {
            get { return txtUrl.Text; }
        }

		public CustomBrowser()
        {
            InitializeComponent();

            this.lblLoadInfo.Visible = false;
            this.lblLoadInfo.Text = "";
            this.lblLoadInfo.Tag = "";
            InitBrowser("www.google.com");
        }

        public CustomBrowser(string sURL, frmMain oMain, Control parent = null)
        {
            InitializeComponent();
            // Runs after the designer layout exists but before the browser is created and docked.
            base.InitComponent(parent);
            this._frmMain = oMain;
            this.lblLoadInfo.Visible = false;
            this.lblLoadInfo.Text = "";
            this.lblLoadInfo.Tag = "";
            InitBrowser(sURL);
        }

        #region My Private Functions
        /// <summary>
        /// Browser'ı oluşturur.
        /// </summary>
        /// <param name="url"></param>
        private void InitBrowser(string url = "www.google.com")
        {
            // CEF may be initialized only once per process; the check lets several of these
            // controls share it.
            if (!Cef.IsInitialized)
            {
                Cef.Initialize(new CefSharp.WinForms.CefSettings());
            }
            
                Chromium = new ChromiumWebBrowser(url);	
                // Handlers are attached before the control is added to the panel, where its window
                // and the underlying browser get created, so no early event is missed.
                Chromium.IsBrowserInitializedChanged += Browser_IsBrowserInitializedChanged;
                Chromium.FrameLoadStart += Browser_FrameLoadStart;
                Chromium.FrameLoadEnd += Browser_FrameLoadEnd;
                Chromium.AddressChanged += browser_AddressChanged;
                Chromium.LoadingStateChanged += Browser_LoadingStateChanged;

                pnlBrowser.Controls.Add(Chromium);
                Chromium.Dock = DockStyle.Fill;
				this.OnComponentLoaded();
        }

        /// <summary>
        /// Passes the string to Load unchanged, with no scheme added or checked.
        /// </summary>
        public void Navigate(string url)
        {
            Chromium.Load(url);
        }
        #endregion

		#region ChromiumWebBrowser events
		

        private void Browser_LoadingStateChanged(object sender, LoadingStateChangedEventArgs e)
        {
			
        }

        /// <summary>
        /// When called from a CEF thread, it calls itself again on the UI thread and returns.
        /// Invoke failures, such as those on a disposed control, are swallowed, and the UI-thread
        /// pass does nothing further.
        /// </summary>
        void Browser_FrameLoadEnd(object sender, FrameLoadEndEventArgs e)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new Action<object, FrameLoadEndEventArgs>(Browser_FrameLoadEnd), sender, e);
                }
                catch (Exception)
                {

                }
                return;
            }
            
        }

        void Browser_FrameLoadStart(object sender, FrameLoadStartEventArgs e)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new Action<object, FrameLoadStartEventArgs>(Browser_FrameLoadStart), sender, e);
                }
                catch (Exception)
                {

                }
                return;
            }

  
        }

        /// <summary>
        /// Only stores a reference and touches no control, so it runs on whatever thread CEF uses.
        /// </summary>
        void Browser_IsBrowserInitializedChanged(object sender, IsBrowserInitializedChangedEventArgs e)
        {
            if (e.IsBrowserInitialized)
            {
                Browser = Chromium.GetBrowser();
            }
        }

        void browser_AddressChanged(object sender, AddressChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new Action<object, AddressChangedEventArgs>(browser_AddressChanged), sender, e);
                }
                catch (Exception)
                {

                }
                return;
            }

            // Keeps the address box in step with redirects and followed links.
            this.txtUrl.Text = e.Address;
        }
        #endregion

        private void btnPrev_Click(object sender, EventArgs e)
        {
            // CanGoBack is false when there is no earlier history entry, so the button does
            // nothing then.
            if (Browser.CanGoBack)
            {
                Browser.GoBack();
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (Browser.CanGoForward)
            {
                Browser.GoForward();
            }
        }

        private void btnGo_Click(object sender, EventArgs e)
        {
            Chromium.Load(txtUrl.Text);
        }

        private void txtUrl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Enter in the address box loads the typed text exactly as the Go button does.
            if (e.KeyCode == Keys.Enter)
            {
                Chromium.Load(txtUrl.Text);
            }
        }
       
	}
}
