/*
 * Keeps one account value per feed key in an XML file under MyDocuments. The constructor builds a
 * label and a numeric box, then reads the file through LoadContext and puts the saved value into
 * the box. SavePortfolio writes the box's value back to the same path. The file holds a single
 * serialized double.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace M4
{
    /// <summary>
    /// The portfolio window of a feed: the account value the user keeps for it, saved with the
    /// workspace (PortfolioContext) and to a file of its own when the program closes
    /// (SavePortfolio).
    /// </summary>
    public class ctlPortfolio : UserControl
    {
        /// <summary>
        /// The feed this window belongs to. It also forms part of the file name.
        /// </summary>
        public readonly string selectedFeedKey;
        private readonly NumericUpDown _accountValue;

        public ctlPortfolio(string feedKey, frmMain mainForm, IDataManager dataManager)
        {
            Name = "ctlPortfolio";
            selectedFeedKey = feedKey;
            var label = new Label { Text = "Account value (" + feedKey + ")", Dock = DockStyle.Top, Height = 20 };
            _accountValue = new NumericUpDown { Dock = DockStyle.Top, Maximum = decimal.MaxValue, DecimalPlaces = 2, ThousandsSeparator = true };
            // The label is added last, so it docks to the top first and the numeric box sits below
            // it.
            Controls.Add(_accountValue);
            Controls.Add(label);
            var saved = LoadContext();
            if (saved != null)
                _accountValue.Value = (decimal)saved.AccountValue;
        }

        /// <summary>
        /// Characters that are invalid in file names are split out and joined with "_". For
        /// example, feed key "a:b" gives Portfolio_a_b.xml.
        /// </summary>
        private string FilePath => Path.Combine(PathConstants.MyDocuments, "Portfolio_" + string.Join("_", selectedFeedKey.Split(Path.GetInvalidFileNameChars())) + ".xml");

        public void SavePortfolio()
        {
            Utils.CreateDirectoryIfNotExist(PathConstants.MyDocuments);
            // FileMode.Create overwrites the earlier file for this feed.
            using (var stream = new FileStream(FilePath, FileMode.Create))
                new XmlSerializer(typeof(double)).Serialize(stream, (double)_accountValue.Value);
        }

        private PortfolioContext LoadContext()
        {
            // Without a file there is no saved value, and the box keeps its initial value.
            if (!File.Exists(FilePath))
                return null;
            try
            {
                using (var stream = new FileStream(FilePath, FileMode.Open, FileAccess.Read))
                    return new PortfolioContext((double)new XmlSerializer(typeof(double)).Deserialize(stream), selectedFeedKey);
            }
            catch (Exception)
            {
                // An unreadable or malformed file is treated as if it were missing.
                return null;
            }
        }
    }
}
