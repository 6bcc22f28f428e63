/*
 * Login panel that only shows an image and a notice and asks for no input. The settings are stored
 * but never read.
 */
using System;
using System.Windows.Forms;
using System.Configuration;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using Telerik.WinControls;

namespace M4
{
    public partial class ctlIQLoginInfo : System.Windows.Forms.UserControl
    {
        ApplicationSettingsBase _settings;
        
       
        public ctlIQLoginInfo(ApplicationSettingsBase settings)
        {
            InitializeComponent();
            _settings = settings;
            
        }

        void ctlDataServerLoginInfo_Load(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Always returns a pair of empty strings.
        /// </summary>
        public Tuple<string, string>GetLoginData()
        {
            return new Tuple<string, string>("", "");
        }
        
    }
   
}
