/*
 * Shows desktop pop-up alerts and plays sound files. ShowPopup switches to the main form's UI
 * thread when needed and wraps the message into lines. It then reuses a registered alert whose
 * caption matches the title, or builds a new one, sizes it to its content at a fixed width and
 * shows it. Alerts are tracked in the Telerik DesktopAlertManager singleton: ExistAlert searches
 * it by caption, and new alerts are added to it after they are shown.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace M4
{
    public class AlertManager
    {
        /// <summary>
        /// Sounds sit in a "Sounds" subfolder of PathConstants.Res.
        /// </summary>
        public static string SoundsFolder => Path.Combine(PathConstants.Res, "Sounds");
        public static void PlaySound(string fileName)
        {
            // The file name and the flag value go straight to the unmanaged PlaySound call.
            UnmanagedMethods.PlaySound(fileName, 0, 0x20043);
        }
        /// <summary>
        /// Shorthand for the shared DesktopAlertManager instance; it has the same name as the type,
        /// so uses in this class resolve to the instance.
        /// </summary>
        private static DesktopAlertManager DesktopAlertManager=>DesktopAlertManager.Instance;
        public static void ShowPopup(string title, string message, bool autoClose = true,string font= "Arial", int fontSize=9, string fontColor= "White")
        {
            // When called from a worker thread, the call is queued with BeginInvoke and returns
            // before the alert is built.
            if (frmMain.GInstance.InvokeRequired)
                frmMain.GInstance.BeginInvoke((MethodInvoker)(() => ShowPopup(title, message, autoClose,font, fontSize, fontColor))); 
            else
            {
                RadDesktopAlert alert;
                if (!String.IsNullOrEmpty(message))
                {
                    int messageLength = message.Length;
                    int counter = 0;

                    // Inserts "<br/>" before every 50th original character, and counter adds the 5
                    // characters of each earlier insert to the index. A 120-character message gets
                    // breaks before original characters 0, 50 and 100, so the text also starts
                    // with one. The loop bound is the original length, so the inserted text does
                    // not extend the loop.
                    for (int i = 0; i < messageLength; i++)
                    {

                        if (i % 50 == 0)
                        {
                            message = message.Insert(i + counter, "<br/>");
                            counter = counter + 5;
                        }

                    }
                }

                // The "<html>" prefix is added before the lookup, so captions are stored and
                // matched with it.
                title = "<html>" + title;
                alert = ExistAlert(title);
                var exist = true;
                // The settings below apply only to a new alert; a reused alert keeps its first
                // AutoClose setting and delay and only gets new content.
                if (alert == null)
                {
                    exist = false;
                    alert = new RadDesktopAlert();
                    alert.AutoSize = true;
                    alert.CaptionText = title;
                    alert.ScreenPosition = AlertScreenPosition.TopLeft;
                    alert.AutoClose = autoClose;
                    if (autoClose)
                        alert.AutoCloseDelay =2;
                    alert.FadeAnimationSpeed = 10;
                    alert.FadeAnimationFrames = 20;
                }
                alert.ContentText = String.Format("<html><font={0}><size={1}><color={2}>{3}", font,fontSize,fontColor,message);
                // The element tree is loaded so the content element exists and can be measured
                // below.
                alert.Popup.LoadElementTree();
                var radDesktopAlertElement = alert.Popup.RootElement.Children[0] as RadDesktopAlertElement;
                if (radDesktopAlertElement != null)
                {
                    // Measuring at 350 wide with unbounded height gives the height of the wrapped
                    // text; the alert is then fixed at 350 wide and that height plus 50.
                    radDesktopAlertElement.ContentElement.Measure(new System.Drawing.SizeF(350f,
                        float.PositiveInfinity));
                    alert.FixedSize = new System.Drawing.Size(350,
                        (int) radDesktopAlertElement.ContentElement.DesiredSize.Height + 50);
                }

                alert.Show();
                // Only a newly built alert is registered, so one caption maps to one registered
                // alert.
                if (!exist)
                    DesktopAlertManager.AddAlert(alert);
            }
        }
        /// <summary>
        /// Removes the closing alert from the manager; a sender that is not a RadDesktopAlert is
        /// passed as null.
        /// </summary>
        private static void Alert_Closing(object sender, RadPopupClosingEventArgs args)
        {
            var desktopAlert = sender as RadDesktopAlert;
            DesktopAlertManager.RemoveAlert(desktopAlert);
        }
        private static bool ContainsAlert(string title)
        {
            var result = ExistAlert(title);
            return result != null;
        }
        /// <summary>
        /// A linear scan that returns the first registered alert whose caption equals title
        /// exactly, or null.
        /// </summary>
        private static RadDesktopAlert ExistAlert(string title)
        {
            
            foreach (var item in DesktopAlertManager.GetRegisteredAlerts())
            {
                RadDesktopAlert alert = item;
                if (alert.CaptionText == title)
                    return alert;
            }
            return null;
        }
    }
}
