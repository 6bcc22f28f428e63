/*
 * Dialog that creates or edits an expert advisor: a name, description, buy and sell scripts, alert
 * messages, a signal display setting for each side, a sound flag and an optional password. The
 * first constructor starts empty. The second fills the controls through LoadExpertAdvisor, which
 * records the item in _currentExpertAdvisor, and that field later decides whether a save is a
 * create, an update or a rename. cmdSave_Click validates the input, builds an ExpertAdvisor from
 * the controls and from GetBuySignalInfo/GetSellSignalInfo, and encrypts its serialized form into
 * a wrapper. It then updates the caller's list and writes that whole list to ExpertAdvisors.grf.
 * The help icons and the Preview button show desktop alerts built by DisplayHelp and ShowPopup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Linq;
using M4.Properties;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using M4.Forms;
using Modulus.TradeScript;
using Telerik.WinControls.Data;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.Primitives;

namespace M4
{
	/// <summary>
	/// Setting DialogResult to None in the save paths keeps the modal form open after a failed
	/// check. DialogResult becomes OK only once the list has been written.
	/// </summary>
	public class frmEditExpertAdvisor: RadForm
	{
		/// <summary>
		/// This is the caller's own list, held by reference. Adding or removing items here changes
		/// that list, and the full list is what gets serialized on save.
		/// </summary>
		private List<ItemWrapper> _mExpertAdvisors;
		/// <summary>
		/// Null while creating a new advisor and set by LoadExpertAdvisor while editing. On save it
		/// decides whether the wrapper is reused, whether the old encryption is kept, whether the
		/// name is checked for duplicates and whether a rename happens.
		/// </summary>
		private ItemWrapper _currentExpertAdvisor;
		
		/// <summary>
		/// One alert is shared by every help icon. DisplayHelp hides and reshows it, so hovering a
		/// second icon replaces the first text instead of stacking alerts.
		/// </summary>
		private readonly RadDesktopAlert _mPopup = new RadDesktopAlert();
		/// <summary>
		/// Marker shown in the password box when the item is already protected. Save compares the
		/// box with it to tell whether the user typed anything new.
		/// </summary>
		private string filledPasswordText = "******";
        #region Properties

        /// <summary>
        /// Returns the raw, untrimmed text, so spaces count toward the length check and the
        /// duplicate-name comparison.
        /// </summary>
        public string EAName
        {
            get
            {
                return txtName.Text;
            }
        }

		#endregion

		#region Constructors
		/// <summary>
		/// Create mode: checking both "Bar color" radios overrides the Symbol default set in
		/// InitializeComponent, so a new advisor starts with bar-colour signals.
		/// </summary>
		public frmEditExpertAdvisor(List<ItemWrapper> expertAdvisors)
		{
			InitializeComponent();
			this.FormElement.TitleBar.TitlePrimitive.ForeColor = Color.White;
			this.Icon = IconHelper.ProgramIcon;
			
			_mExpertAdvisors = expertAdvisors;
			chkBuyBarColor.IsChecked = true;
			chkSellBarColor.IsChecked = true;
			
			SetIcons();
		}

		/// <summary>
		/// Edit mode: the radios keep their designer defaults unless the loaded advisor carries
		/// signal properties.
		/// </summary>
		public frmEditExpertAdvisor(List<ItemWrapper> expertAdvisors, ItemWrapper ea)
		{
			InitializeComponent();
			this.FormElement.TitleBar.TitlePrimitive.ForeColor = Color.White;
			this.Icon = IconHelper.ProgramIcon;

			_mExpertAdvisors = expertAdvisors;

			// Only the marker goes into the box, never the real password. If the box still holds
			// the marker at save time, the existing protection is kept.
			if (ea.HasPassword)
			{
				txtPassword.Text = filledPasswordText;
			}
			LoadExpertAdvisor(ea);
			SetIcons();
		}
		#endregion

		#region Events
		private void picHelp1_MouseEnter(object sender, EventArgs e)
		{
			DisplayHelp("Expert Advisor Description", "<html>Type the description for your expert advisor here (up to 1000 characters).<br/>The description should normally explain the basics of your trading system.");
		}

		private void picHelp2_MouseEnter(object sender, EventArgs e)
		{
			DisplayHelp("Expert Advisor Message", "<html>This is the message that will be displayed in the popup window whenever<br/>your expert advisor generates a signal. You may enclose constants within brackets,<br/>separated by a pipe character. For example you may write text such as the following:<br/>'The SMA just crossed <font=Verdana><b>[over|under]</b> the close, generating a <b><font=Verdana>[buy|sell]</b> signal'.<br/>The first value will be interpreted for long positions while the second value<br/>will be interpreted for short positions. You can also use HTML formatted text.");
		}

		private void picHelp3_MouseEnter(object sender, EventArgs e)
		{
			DisplayHelp("Buy Script", "Enter a script to execute for long positions here.");
		}

		private void picHelp4_MouseEnter(object sender, EventArgs e)
		{
			DisplayHelp("Sell Script", "Enter a script to execute for short positions here.");
		}

		private void cmdSave_Click(object sender, EventArgs e)
		{			
			string errorMessage = null;

			// A name such as "AB" is rejected here even though it is not empty, because any name
			// or script shorter than three characters fails.
			if (EAName.Length < 3)
			{
				errorMessage = "EA Name cannot be empty!";
			}
			else if (txtBuyScript.Text.Length < 3 || txtSellScript.Text.Length < 3)
			{
				errorMessage = "EA script cannot be empty!";
			}

			if (!string.IsNullOrEmpty(errorMessage))
			{
				RadMessageBox.Show(errorMessage, "Error:", MessageBoxButtons.OK, RadMessageIcon.Error);
				this.DialogResult = DialogResult.None;
                return;
			}

			// Names with parentheses or angle brackets are rejected before any duplicate or
			// password handling runs.
			if (EAName.Contains("(") || EAName.Contains(")") || EAName.Contains(">") || EAName.Contains("<"))
			{
				RadMessageBox.Show("Script name may not contain special characters", "Error:", MessageBoxButtons.OK, RadMessageIcon.Error);
				this.DialogResult = DialogResult.None;
				return;
			}
      
			// The duplicate check runs for a new item when the list has entries, or for an edited
			// item whose name changed. Editing without a rename skips it, so an item never
			// collides with itself. The match uses case-sensitive string equality, so "Trend" and
			// "trend" can both exist.
			if (((_mExpertAdvisors != null && _mExpertAdvisors.Count > 0) && _currentExpertAdvisor == null)
				|| ((_currentExpertAdvisor != null) && (EAName != _currentExpertAdvisor.Name)))
			{
				ItemWrapper iprox = _mExpertAdvisors.FirstOrDefault(a => a.Name == EAName);
				if (iprox != null)
				{
					RadMessageBox.Show("Expert Advisor with such name already exist", "Error:", MessageBoxButtons.OK, RadMessageIcon.Error);
          return;   
				} 
			}

            // True means the typed password is used for encryption. False on an edited item means
            // its previous encrypted data is passed instead.
            var saveWithNewPassword = false;

            // Protected item whose marker was replaced: an empty box asks to remove the password,
            // otherwise to replace it. Yes applies the typed text, No keeps the old protection and
            // Cancel aborts the save. New items get no prompt and use the box text directly.
            if ((_currentExpertAdvisor != null) && (_currentExpertAdvisor.HasPassword) && (txtPassword.Text != filledPasswordText))
            {
                var messageboxResult = RadMessageBox.Show(String.IsNullOrWhiteSpace(txtPassword.Text) ? "Save item without password?" : "Apply new password to item?", "Password protection", MessageBoxButtons.YesNoCancel, RadMessageIcon.Error);

                if (messageboxResult == DialogResult.Yes)
                {
                    saveWithNewPassword = true;
                }
                else if (messageboxResult == DialogResult.Cancel)
                {
                    return;
                }
            }
            else if ((_currentExpertAdvisor != null) && (!_currentExpertAdvisor.HasPassword) && (!String.IsNullOrEmpty(txtPassword.Text)))
            {
                var messageboxResult = RadMessageBox.Show("Apply password to item?", "Password protection", MessageBoxButtons.YesNoCancel, RadMessageIcon.Error);

                if (messageboxResult == DialogResult.Yes)
                {
                    saveWithNewPassword = true;
                }
                else if (messageboxResult == DialogResult.Cancel)
                {
                    return;
                }              
            }

            //Validate buy script
            errorMessage = ValidateScript(txtBuyScript.Text);
		    // Any non-empty ValidateScript text counts as an error. The buy script is checked
		    // first, so a sell-script error only appears once the buy script passes.
		    if (!string.IsNullOrEmpty(errorMessage))
		    {
		      RadMessageBox.Show(errorMessage, "Buy Script Error:", MessageBoxButtons.OK, RadMessageIcon.Error);
		      this.DialogResult = DialogResult.None;
		      return;
          }
          //validate sell script
          errorMessage = ValidateScript(txtSellScript.Text);
          if (!string.IsNullOrEmpty(errorMessage))
          {
            RadMessageBox.Show(errorMessage, "Sell Script Error:", MessageBoxButtons.OK, RadMessageIcon.Error);
            this.DialogResult = DialogResult.None;
            return;
          }
		    
            // When editing, the existing wrapped object is changed in place. A new ExpertAdvisor
            // is made only when there is no current item or unwrapping yields null.
            ExpertAdvisor iprox2 = null;
            try
            {
                if (_currentExpertAdvisor != null)
                {
                    iprox2 = _currentExpertAdvisor.GetWrappedObject<ExpertAdvisor>();
                }
                if (iprox2 == null)
                {
                    iprox2 = new ExpertAdvisor();
                }
                
                // Both signal settings are read before any field is assigned. A missing symbol
                // therefore throws before the reused object is touched.
                var buySignalProps = GetBuySignalInfo();
                var sellSignalProps = GetSellSignalInfo();

                iprox2.Name = EAName;
				iprox2.Description = txtDescription.Text;
				iprox2.BuyScript = txtBuyScript.Text;
				iprox2.SellScript = txtSellScript.Text;
                iprox2.BuyAlertMessage = txtBuyMessage.Text;
                iprox2.SellAlertMessage = txtSellMessage.Text;
                iprox2.License = frmMain.LicenseKey;
                iprox2.BuySignalProperties = buySignalProps;
                iprox2.SellSignalProperties = sellSignalProps;
                iprox2.PlaySound = chkPlaySound.Checked;

			}
			catch(ExpertAdvisorFormatException oe)
			{
				RadMessageBox.Show(oe.Message, "Error:", MessageBoxButtons.OK, RadMessageIcon.Error);
				return;
			}
#region Serialize & Encrypt & Save
			// Used only to pass the old entry to DeleteExpertAdvisor when the advisor is renamed.
			ExpertAdvisorIO iprox3 = new ExpertAdvisorIO();

			// Editing reuses the wrapper already in the list, so an in-place update needs no Add.
			ItemWrapper iprox4 = _currentExpertAdvisor ?? new ItemWrapper();

			iprox4.Type = StoreItemType.ExpertAdviser;

			var serializedExpertAdvisor = iprox2.ProtoSerialize();

			// For an edited item without a new password, the previous SerializedData is passed
			// instead of a password. It is read on the right-hand side before this same wrapper's
			// SerializedData is overwritten. In every other case the typed text is used, which may
			// be empty.
			iprox4.SerializedData = (_currentExpertAdvisor != null && !saveWithNewPassword)
				? StoreSecurity.EncryptStoreData(serializedExpertAdvisor, _currentExpertAdvisor.SerializedData)
				: StoreSecurity.EncryptStoreData(serializedExpertAdvisor, txtPassword.Text);

			iprox4.DeserializedData = iprox2;

			// True only when an existing advisor gets a new name, for example "A" edited to "B".
			// The old entry goes to DeleteExpertAdvisor along with the list, and the same wrapper,
			// now named "B", is added back below.
			bool toCreateNew = _currentExpertAdvisor != null && _currentExpertAdvisor.Name != EAName;
			if (toCreateNew)
			{
				try
				{
					iprox3.DeleteExpertAdvisor(_currentExpertAdvisor, _mExpertAdvisors);	
				}
				catch(ExpertAdvisorIOException ie)
				{
					RadMessageBox.Show(ie.Message, "Error:", MessageBoxButtons.OK, RadMessageIcon.Error);
					return;
				}
			}

			iprox4.Name = iprox2.Name;

			// The non-short-circuit | evaluates both plain booleans and gives the same result as
			// ||. The wrapper is added for a new item or after a rename.
			if (_currentExpertAdvisor == null | toCreateNew)
			{
				_mExpertAdvisors.Add(iprox4);
			}
		
			try
			{
                // Make sure the directory exists.
                Utils.CreateDirectoryIfNotExist(PathConstants.MyDocuments);

                // The whole list is written in one pass with BinaryFormatter, and FileShare.None
                // keeps other handles off the file while it is written.
                BinaryFormatter iprox5 = new BinaryFormatter();
                using (FileStream LocalFile = new FileStream(Path.Combine(PathConstants.MyDocuments, "ExpertAdvisors.grf"), FileMode.OpenOrCreate, FileAccess.Write, FileShare.None))
                {
                    iprox5.Serialize(LocalFile, _mExpertAdvisors);
                }

				#endregion
			}
			catch(ExpertAdvisorIOException ie)
			{
				RadMessageBox.Show(ie.Message, "Error:", MessageBoxButtons.OK, RadMessageIcon.Error);
				return;
			}
			catch(IOException ioe)
			{
				// A new item is taken out of the list again, so Save can be retried.
				if (_currentExpertAdvisor == null)
					_mExpertAdvisors.Remove(iprox4);
				RadMessageBox.Show(ioe.Message, "Error:", MessageBoxButtons.OK, RadMessageIcon.Error);
				return;
			}
			catch(UnauthorizedAccessException uae)
			{
				if (_currentExpertAdvisor == null)
					_mExpertAdvisors.Remove(iprox4);
				RadMessageBox.Show(uae.Message, "Error:", MessageBoxButtons.OK, RadMessageIcon.Error);
				return;
			}
			catch(System.Runtime.Serialization.SerializationException se)
			{
				// A serialization failure is handled like the I/O cases: a newly added wrapper is
				// removed so the list matches the last successful state.
				if (_currentExpertAdvisor == null)
					_mExpertAdvisors.Remove(iprox4);
				RadMessageBox.Show(se.Message, "Error:", MessageBoxButtons.OK, RadMessageIcon.Error);
				return;
			}
			// Processes pending window messages before the modal success box opens.
			Application.DoEvents();
			RadMessageBox.Show(this, "'" + iprox2.Name + "' expert advisor saved!", "Success", MessageBoxButtons.OK, RadMessageIcon.Info);
			// Reached only after the file has been written, so OK means the list on disk includes
			// this advisor.
			this.DialogResult = DialogResult.OK;


		}

		/// <summary>
		/// Preview builds a throwaway ExpertAdvisor holding only the buy message, so only the buy
		/// side is previewed. Failures while playing the sound are ignored.
		/// </summary>
		private void cmdPReview_Click(object sender, EventArgs e)
		{
			ExpertAdvisor ea = new ExpertAdvisor();
			ea.BuyAlertMessage = txtBuyMessage.Text;
			ShowPopup(txtName.Text, ea.ParseMessage(AlertSide.Buy));
			if (chkPlaySound.Checked)
			{
				try
				{
                    UnmanagedMethods.PlaySound(Path.Combine(PathConstants.DefaultSoundsPath, "ExpertAdvisorBuyAlert.wav"), 0, (uint)0x00020000L | (uint)0x0001L);
				}
				catch(Exception){}
			}
		}
		/// <summary>
		/// Performs script validation
		/// </summary>
		/// <param name="scriptText">string scriptText</param>
		/// <returns>string, sctipt validation error message, if validation passes returns empty string;</returns>
	  private string ValidateScript(string scriptText)
	  {
      Validator validator = new Validator() { License = "YOUR-TRADESCRIPT-LICENSE-KEY" };
	    validator.Validate(scriptText);
	    
	    // ScriptHelp is handed back as the error text, and cmdSave_Click treats null or empty as
	    // valid.
	    return validator.ScriptHelp;
	  }

		/// <summary>
		/// The first key pressed while the marker is shown empties the box. Typing then starts
		/// fresh instead of extending the asterisks, and save sees text that differs from the
		/// marker.
		/// </summary>
		private void txtPassword_KeyDown(object sender, KeyEventArgs e)
		{
			if (txtPassword.Text == filledPasswordText)
			{
				e.Handled = true;
				txtPassword.Text = "";
			}
		}

		/// <summary>
		/// The dialog receives the button's current Tag, which is null until a symbol has been
		/// chosen. Only OK writes the result back, through ChangeSymbolProperties, into the Tag
		/// that GetBuySignalInfo/GetSellSignalInfo read.
		/// </summary>
		private void BtnSymbol_Click(object sender, EventArgs e)
		{
			var btn = sender as RadButton;
			using (frmFontDialog dialog = new frmFontDialog())
			{
				dialog.SymbolProperties = btn.Tag as EADisplayProperties;
				if (dialog.ShowDialog().IsOk())
				{
					ChangeSymbolProperties(btn, dialog.SymbolProperties);
				}
			}
		}

		/// <summary>
		/// Shared by all six radios. Each side's three editors are enabled only next to the option
		/// that is checked.
		/// </summary>
		private void ChkSignalProperties_ToggleStateChanged(object sender, StateChangedEventArgs args)
		{
			cmbBuyBarColor.Enabled = chkBuyBarColor.IsChecked;
			cmbBuyBannerColor.Enabled = chkBuyBannerColor.IsChecked;
			btnBuySymbol.Enabled =  chkBuySymbol.IsChecked;

			cmbSellBarColor.Enabled = chkSellBarColor.IsChecked;
			cmbSellBannerColor.Enabled = chkSellBannerColor.IsChecked;
			btnSellSymbol.Enabled = chkSellSymbol.IsChecked;
		}

		/// <summary>
		/// Gives the four colour-picker dialogs the program icon. The casts assume each
		/// ColorDialogForm is a RadColorDialogForm.
		/// </summary>
		private void SetIcons()
		{
			var buyBannerDialog = cmbBuyBannerColor.ColorDialog.ColorDialogForm as RadColorDialogForm;
			var sellBannerDialog = cmbSellBannerColor.ColorDialog.ColorDialogForm as RadColorDialogForm;
			var buyBarDialog = cmbBuyBarColor.ColorDialog.ColorDialogForm as RadColorDialogForm;
			var sellBarDialog = cmbSellBarColor.ColorDialog.ColorDialogForm as RadColorDialogForm;

			buyBannerDialog.Icon = sellBannerDialog.Icon = buyBarDialog.Icon = sellBarDialog.Icon = IconHelper.ProgramIcon;
		}
		#endregion

		/// <summary>
		/// The alert opens at the mouse position. Content is measured at 350 px wide and 50 px
		/// added, so text 120 px tall gives a 350×170 alert. Any exception is swallowed, and the
		/// help simply does not appear.
		/// </summary>
		private void DisplayHelp (string title, string text)
		{
			try
			{
				_mPopup.CaptionText = title;
				_mPopup.AutoClose = true;
				_mPopup.FadeAnimationFrames = 10;
				_mPopup.FadeAnimationSpeed = 15;
				_mPopup.AutoCloseDelay = 2;
				_mPopup.PopupAnimationFrames = 2;
				_mPopup.ScreenPosition = AlertScreenPosition.Manual;
				_mPopup.Popup.Location = Control.MousePosition;
				_mPopup.ContentText = text;
				_mPopup.Popup.LoadElementTree();
				RadDesktopAlertElement rdae = (RadDesktopAlertElement)_mPopup.Popup.RootElement.Children[0];
				rdae.ContentElement.Measure(new SizeF(350, float.PositiveInfinity));
				_mPopup.FixedSize = new Size(350, (int)rdae.ContentElement.DesiredSize.Height + 50);
				_mPopup.ContentImage = Resources.ExpertAdvisorSmall;
				_mPopup.Hide();
				_mPopup.Show();
			}
			catch (Exception) { }
		}

#region EALoading
		/// <summary>
		/// _currentExpertAdvisor is set even when unwrapping returns null, so a later save still
		/// counts as an edit of this wrapper.
		/// </summary>
		private void LoadExpertAdvisor(ItemWrapper item)
		{
			ExpertAdvisor ea = item.GetWrappedObject<ExpertAdvisor>();

			_currentExpertAdvisor = item;

			if (ea != null)
			{
				txtName.Text = ea.Name;
				// Line endings are normalized for the multiline box. "a\r\nb" becomes "a\nb" and
				// then "a\r\nb", a lone "\n" becomes "\r\n", and a lone "\r" is dropped.
				txtDescription.Text = ea.Description.Replace("\r", "").Replace("\n", "\r\n");
				txtBuyMessage.Text = ea.BuyAlertMessage;
				txtSellMessage.Text = ea.SellAlertMessage;
				txtBuyScript.Text = ea.BuyScript;
				txtSellScript.Text = ea.SellScript;

				if (ea.BuySignalProperties != null)
				{
					// Exactly one radio per side follows the stored Type. Only the matching editor
					// receives the stored values, and a symbol is put back into the button's Tag
					// so saving without reopening the dialog keeps it.
					bool isBanner = ea.BuySignalProperties.Type == EADisplayType.BannerColor;
					bool isBar = ea.BuySignalProperties.Type == EADisplayType.BarColor;
					bool isSymbol = ea.BuySignalProperties.Type == EADisplayType.Symbol;

					chkBuyBannerColor.IsChecked = isBanner;
					chkBuyBarColor.IsChecked = isBar;
					chkBuySymbol.IsChecked = isSymbol;

					if (isBanner)
					{
						cmbBuyBannerColor.Value = ea.BuySignalProperties.Color;
					}
					else if (isBar)
					{
						cmbBuyBarColor.Value = ea.BuySignalProperties.Color;
					}
					else if (isSymbol)
					{
						ChangeSymbolProperties(btnBuySymbol, ea.BuySignalProperties);
					}
      
				}
								
				if (ea.SellSignalProperties != null)
				{
					bool isBanner = ea.SellSignalProperties.Type == EADisplayType.BannerColor;
					bool isBar = ea.SellSignalProperties.Type == EADisplayType.BarColor;
					bool isSymbol = ea.SellSignalProperties.Type == EADisplayType.Symbol;

					chkSellBannerColor.IsChecked = isBanner;
					chkSellBarColor.IsChecked = isBar;
					chkSellSymbol.IsChecked = isSymbol;

					if (isBanner)
					{
						cmbSellBannerColor.Value = ea.SellSignalProperties.Color;
					}
					else if (isBar)
					{
						cmbSellBarColor.Value = ea.SellSignalProperties.Color;
					}
					else if (isSymbol)
					{
						ChangeSymbolProperties(btnSellSymbol, ea.SellSignalProperties);
					}
				}

				chkPlaySound.Checked = ea.PlaySound;
			}
		}

		/// <summary>
		/// Inserts "&lt;br/&gt;" before every 50th original character. index counts the 5
		/// characters already inserted, so a 120-character message gets breaks at 0, 55 and 110,
		/// matching original positions 0, 50 and 100. Position 0 means the text always starts on a
		/// new line.
		/// </summary>
		internal void ShowPopup(string name, string message)
		{
			try
			{
				RadDesktopAlert popup = new RadDesktopAlert();
				if (!string.IsNullOrEmpty(message))
				{
					int len = message.Length;
					int index = 0;
					for (int i=0;i<len; i++)
					{
						if(i%50==0)
						{
							message = message.Insert(i+index, "<br/>");
							index += 5;
						}
					}
				}
				popup.ContentText = "<html><font=Arial><size=9><color=White><b>" + name + "</b><br/><br/>" + message;
				popup.ScreenPosition = AlertScreenPosition.TopLeft;
				popup.Popup.LoadElementTree();
				RadDesktopAlertElement rdae = (RadDesktopAlertElement)popup.Popup.RootElement.Children[0];
				rdae.ContentElement.Measure(new SizeF(350, float.PositiveInfinity));
				popup.FixedSize = new Size(350, (int)rdae.ContentElement.DesiredSize.Height + 50);
				// With AutoClose off, the preview stays on screen until the user closes it.
				popup.AutoClose = false;
				popup.FadeAnimationSpeed = 10;
				popup.FadeAnimationFrames = 20;
				popup.Show();
			}
			catch(Exception) {}
		}
#endregion

		/// <summary>
		/// Banner colour wins over bar colour, and Symbol is the fallback. For Symbol, the new
		/// object is replaced by the instance stored in the button's Tag. If none exists,
		/// ExpertAdvisorFormatException is thrown, and cmdSave_Click reports it.
		/// </summary>
		private EADisplayProperties GetBuySignalInfo()
		{
			bool isBanner =  chkBuyBannerColor.IsChecked;
			bool isBar = chkBuyBarColor.IsChecked;

			EADisplayProperties props = new EADisplayProperties { Type = isBanner ? EADisplayType.BannerColor : isBar ? EADisplayType.BarColor : EADisplayType.Symbol};


			switch (props.Type)
			{
				case EADisplayType.BannerColor:
					props.Color = cmbBuyBannerColor.Value;
					break;
				case EADisplayType.BarColor:
					props.Color = cmbBuyBarColor.Value;
					break;
				case EADisplayType.Symbol:
					props = btnBuySymbol.Tag as EADisplayProperties;
					if (props == null)
					{
						throw new ExpertAdvisorFormatException("Properties for buy script display result not found.");
					}
					break;
			}
			return props;
		}

		/// <summary>
		/// Mirrors GetBuySignalInfo using the sell controls, so changes to one side's rules need
		/// the same change here.
		/// </summary>
		private EADisplayProperties GetSellSignalInfo()
		{
			bool isBanner =  chkSellBannerColor.IsChecked;
			bool isBar = chkSellBarColor.IsChecked;

			EADisplayProperties props = new EADisplayProperties { Type = isBanner ? EADisplayType.BannerColor : isBar ? EADisplayType.BarColor : EADisplayType.Symbol};


			switch (props.Type)
			{
				case EADisplayType.BannerColor:
					props.Color = cmbSellBannerColor.Value;
					break;
				case EADisplayType.BarColor:
					props.Color = cmbSellBarColor.Value;
					break;
				case EADisplayType.Symbol:
					props = btnSellSymbol.Tag as EADisplayProperties;
					if (props == null)
					{
						throw new ExpertAdvisorFormatException("Properties for sell script display result not found.");
					} 
					break;
			}
			return props;
		}

		/// <summary>
		/// Stores the properties in Tag first, where save reads them. The button then shows the
		/// symbol in the chosen font family, keeping its own font size, and in the chosen colour.
		/// </summary>
		private void ChangeSymbolProperties (RadButton btn, EADisplayProperties props)
		{
			btn.Tag = props;
			btn.Font = new Font(props.FontType, btn.Font.Size);
			btn.Text = props.Symbol;
			btn.ForeColor = props.Color;
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Disposes the designer's component container, which owns imageList1, then the form
		/// itself.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds and lays out all controls and subscribes the event handlers, so renaming a
		/// handler needs the matching subscription changed here. Symbol starts checked on both
		/// sides, and cmdCancel is the form's CancelButton with DialogResult Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditExpertAdvisor));
			this.cmdSave = new Telerik.WinControls.UI.RadButton();
			this.cmdCancel = new Telerik.WinControls.UI.RadButton();
			this.RadGroupBox2 = new Telerik.WinControls.UI.RadGroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.cmbSellBarColor = new Telerik.WinControls.UI.RadColorBox();
			this.cmbSellBannerColor = new Telerik.WinControls.UI.RadColorBox();
			this.chkSellBannerColor = new Telerik.WinControls.UI.RadRadioButton();
			this.chkSellBarColor = new Telerik.WinControls.UI.RadRadioButton();
			this.chkSellSymbol = new Telerik.WinControls.UI.RadRadioButton();
			this.btnSellSymbol = new Telerik.WinControls.UI.RadButton();
			this.grpBuyMessage = new Telerik.WinControls.UI.RadGroupBox();
			this.txtBuyMessage = new Telerik.WinControls.UI.RadTextBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.grpSellMessage = new Telerik.WinControls.UI.RadGroupBox();
			this.txtSellMessage = new Telerik.WinControls.UI.RadTextBox();
			this.picHelp2 = new System.Windows.Forms.PictureBox();
			this.radPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.cmbBuyBarColor = new Telerik.WinControls.UI.RadColorBox();
			this.cmbBuyBannerColor = new Telerik.WinControls.UI.RadColorBox();
			this.chkBuyBannerColor = new Telerik.WinControls.UI.RadRadioButton();
			this.chkBuyBarColor = new Telerik.WinControls.UI.RadRadioButton();
			this.chkBuySymbol = new Telerik.WinControls.UI.RadRadioButton();
			this.btnBuySymbol = new Telerik.WinControls.UI.RadButton();
			this.RadGroupBox5 = new Telerik.WinControls.UI.RadGroupBox();
			this.txtBuyScript = new Telerik.WinControls.UI.RadTextBox();
			this.picHelp3 = new System.Windows.Forms.PictureBox();
			this.RadGroupBox22 = new Telerik.WinControls.UI.RadGroupBox();
			this.txtSellScript = new Telerik.WinControls.UI.RadTextBox();
			this.picHelp4 = new System.Windows.Forms.PictureBox();
			this.RadGroupBox1 = new Telerik.WinControls.UI.RadGroupBox();
			this.radGroupBox6 = new Telerik.WinControls.UI.RadGroupBox();
			this.txtPassword = new Telerik.WinControls.UI.RadTextBox();
			this.RadGroupBox12 = new Telerik.WinControls.UI.RadGroupBox();
			this.txtName = new Telerik.WinControls.UI.RadTextBox();
			this.RadGroupBox4 = new Telerik.WinControls.UI.RadGroupBox();
			this.picHelp1 = new System.Windows.Forms.PictureBox();
			this.txtDescription = new Telerik.WinControls.UI.RadTextBox();
			this.cmdPReview = new Telerik.WinControls.UI.RadButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.nLineControl1 = new CutomUI.Line();
			this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
			this.tlpSave = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.chkPlaySound = new Telerik.WinControls.UI.RadCheckBox();
			((System.ComponentModel.ISupportInitialize)(this.cmdSave)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmdCancel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RadGroupBox2)).BeginInit();
			this.RadGroupBox2.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbSellBarColor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbSellBannerColor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkSellBannerColor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkSellBarColor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkSellSymbol)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnSellSymbol)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpBuyMessage)).BeginInit();
			this.grpBuyMessage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtBuyMessage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpSellMessage)).BeginInit();
			this.grpSellMessage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtSellMessage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picHelp2)).BeginInit();
			this.radPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbBuyBarColor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbBuyBannerColor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkBuyBannerColor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkBuyBarColor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkBuySymbol)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnBuySymbol)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RadGroupBox5)).BeginInit();
			this.RadGroupBox5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtBuyScript)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picHelp3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RadGroupBox22)).BeginInit();
			this.RadGroupBox22.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtSellScript)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picHelp4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RadGroupBox1)).BeginInit();
			this.RadGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radGroupBox6)).BeginInit();
			this.radGroupBox6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtPassword)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RadGroupBox12)).BeginInit();
			this.RadGroupBox12.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RadGroupBox4)).BeginInit();
			this.RadGroupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picHelp1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDescription)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmdPReview)).BeginInit();
			this.tlpSave.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkPlaySound)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// cmdSave
			// 
			this.cmdSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdSave.Location = new System.Drawing.Point(773, 3);
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.Size = new System.Drawing.Size(75, 23);
			this.cmdSave.TabIndex = 7;
			this.cmdSave.Text = "&Save";
			this.cmdSave.ThemeName = "VisualStudio2012Dark";
			this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(854, 3);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.TabIndex = 8;
			this.cmdCancel.Text = "&Cancel";
			this.cmdCancel.ThemeName = "VisualStudio2012Dark";
			// 
			// RadGroupBox2
			// 
			this.RadGroupBox2.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.RadGroupBox2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.RadGroupBox2.BackColor = System.Drawing.Color.Transparent;
			this.RadGroupBox2.Controls.Add(this.tableLayoutPanel1);
			this.RadGroupBox2.Controls.Add(this.grpBuyMessage);
			this.RadGroupBox2.Controls.Add(this.grpSellMessage);
			this.RadGroupBox2.Controls.Add(this.radPanel1);
			this.RadGroupBox2.Controls.Add(this.RadGroupBox5);
			this.RadGroupBox2.Controls.Add(this.RadGroupBox22);
			this.RadGroupBox2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.RadGroupBox2.HeaderText = "Buy && Sell Scripts";
			this.RadGroupBox2.Location = new System.Drawing.Point(12, 206);
			this.RadGroupBox2.Name = "RadGroupBox2";
			this.RadGroupBox2.Size = new System.Drawing.Size(938, 300);
			this.RadGroupBox2.TabIndex = 11;
			this.RadGroupBox2.Text = "Buy && Sell Scripts";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 6;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 18.55204F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.76471F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 19.49685F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.62683F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.24729F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.27983F));
			this.tableLayoutPanel1.Controls.Add(this.cmbSellBarColor, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.cmbSellBannerColor, 5, 0);
			this.tableLayoutPanel1.Controls.Add(this.chkSellBannerColor, 4, 0);
			this.tableLayoutPanel1.Controls.Add(this.chkSellBarColor, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.chkSellSymbol, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.btnSellSymbol, 3, 0);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(24, 245);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(898, 36);
			this.tableLayoutPanel1.TabIndex = 35;
			// 
			// cmbSellBarColor
			// 
			this.cmbSellBarColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbSellBarColor.AutoSize = false;
			this.cmbSellBarColor.Location = new System.Drawing.Point(165, 4);
			this.cmbSellBarColor.Margin = new System.Windows.Forms.Padding(0);
			this.cmbSellBarColor.Name = "cmbSellBarColor";
			this.cmbSellBarColor.Size = new System.Drawing.Size(104, 27);
			this.cmbSellBarColor.TabIndex = 34;
			this.cmbSellBarColor.ThemeName = "VisualStudio2012Dark";
			this.cmbSellBarColor.Value = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			// 
			// cmbSellBannerColor
			// 
			this.cmbSellBannerColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbSellBannerColor.AutoSize = false;
			this.cmbSellBannerColor.Location = new System.Drawing.Point(796, 6);
			this.cmbSellBannerColor.Margin = new System.Windows.Forms.Padding(0);
			this.cmbSellBannerColor.Name = "cmbSellBannerColor";
			this.cmbSellBannerColor.Size = new System.Drawing.Size(102, 24);
			this.cmbSellBannerColor.TabIndex = 33;
			this.cmbSellBannerColor.ThemeName = "VisualStudio2012Dark";
			this.cmbSellBannerColor.Value = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			// 
			// chkSellBannerColor
			// 
			this.chkSellBannerColor.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.chkSellBannerColor.Location = new System.Drawing.Point(636, 9);
			this.chkSellBannerColor.Margin = new System.Windows.Forms.Padding(0);
			this.chkSellBannerColor.Name = "chkSellBannerColor";
			this.chkSellBannerColor.RadioCheckAlignment = System.Drawing.ContentAlignment.MiddleRight;
			this.chkSellBannerColor.Size = new System.Drawing.Size(86, 18);
			this.chkSellBannerColor.TabIndex = 31;
			this.chkSellBannerColor.TabStop = false;
			this.chkSellBannerColor.Text = "Banner color";
			this.chkSellBannerColor.ThemeName = "VisualStudio2012Dark";
			this.chkSellBannerColor.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.ChkSignalProperties_ToggleStateChanged);
			// 
			// chkSellBarColor
			// 
			this.chkSellBarColor.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.chkSellBarColor.Location = new System.Drawing.Point(0, 9);
			this.chkSellBarColor.Margin = new System.Windows.Forms.Padding(0);
			this.chkSellBarColor.Name = "chkSellBarColor";
			this.chkSellBarColor.RadioCheckAlignment = System.Drawing.ContentAlignment.MiddleRight;
			this.chkSellBarColor.Size = new System.Drawing.Size(68, 18);
			this.chkSellBarColor.TabIndex = 32;
			this.chkSellBarColor.TabStop = false;
			this.chkSellBarColor.Text = "Bar color";
			this.chkSellBarColor.ThemeName = "VisualStudio2012Dark";
			this.chkSellBarColor.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.ChkSignalProperties_ToggleStateChanged);
			// 
			// chkSellSymbol
			// 
			this.chkSellSymbol.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.chkSellSymbol.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkSellSymbol.Location = new System.Drawing.Point(325, 9);
			this.chkSellSymbol.Margin = new System.Windows.Forms.Padding(0);
			this.chkSellSymbol.Name = "chkSellSymbol";
			this.chkSellSymbol.RadioCheckAlignment = System.Drawing.ContentAlignment.MiddleRight;
			this.chkSellSymbol.Size = new System.Drawing.Size(60, 18);
			this.chkSellSymbol.TabIndex = 30;
			this.chkSellSymbol.Text = "Symbol";
			this.chkSellSymbol.ThemeName = "VisualStudio2012Dark";
			this.chkSellSymbol.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
			this.chkSellSymbol.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.ChkSignalProperties_ToggleStateChanged);
			// 
			// btnSellSymbol
			// 
			this.btnSellSymbol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSellSymbol.Location = new System.Drawing.Point(442, 4);
			this.btnSellSymbol.Margin = new System.Windows.Forms.Padding(0);
			this.btnSellSymbol.Name = "btnSellSymbol";
			this.btnSellSymbol.Size = new System.Drawing.Size(121, 27);
			this.btnSellSymbol.TabIndex = 29;
			this.btnSellSymbol.Text = "Symbol";
			this.btnSellSymbol.ThemeName = "VisualStudio2012Dark";
			this.btnSellSymbol.Click += new System.EventHandler(this.BtnSymbol_Click);
			// 
			// grpBuyMessage
			// 
			this.grpBuyMessage.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.grpBuyMessage.Controls.Add(this.txtBuyMessage);
			this.grpBuyMessage.Controls.Add(this.pictureBox1);
			this.grpBuyMessage.HeaderText = "Message:";
			this.grpBuyMessage.Location = new System.Drawing.Point(480, 22);
			this.grpBuyMessage.Name = "grpBuyMessage";
			this.grpBuyMessage.Size = new System.Drawing.Size(442, 85);
			this.grpBuyMessage.TabIndex = 32;
			this.grpBuyMessage.Text = "Message:";
			// 
			// txtBuyMessage
			// 
			this.txtBuyMessage.AcceptsReturn = true;
			this.txtBuyMessage.AcceptsTab = true;
			this.txtBuyMessage.AutoSize = false;
			this.txtBuyMessage.Location = new System.Drawing.Point(83, 21);
			this.txtBuyMessage.MaxLength = 1000;
			this.txtBuyMessage.MinimumSize = new System.Drawing.Size(0, 24);
			this.txtBuyMessage.Multiline = true;
			this.txtBuyMessage.Name = "txtBuyMessage";
			this.txtBuyMessage.RootElement.MinSize = new System.Drawing.Size(0, 24);
			this.txtBuyMessage.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtBuyMessage.Size = new System.Drawing.Size(347, 52);
			this.txtBuyMessage.TabIndex = 2;
			this.txtBuyMessage.ThemeName = "VisualStudio2012Dark";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::M4.Properties.Resources.HelpBox;
			this.pictureBox1.Location = new System.Drawing.Point(27, 34);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(24, 24);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 15;
			this.pictureBox1.TabStop = false;
			// 
			// grpSellMessage
			// 
			this.grpSellMessage.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.grpSellMessage.Controls.Add(this.txtSellMessage);
			this.grpSellMessage.Controls.Add(this.picHelp2);
			this.grpSellMessage.HeaderText = "Message:";
			this.grpSellMessage.Location = new System.Drawing.Point(480, 154);
			this.grpSellMessage.Name = "grpSellMessage";
			this.grpSellMessage.Size = new System.Drawing.Size(442, 85);
			this.grpSellMessage.TabIndex = 31;
			this.grpSellMessage.Text = "Message:";
			// 
			// txtSellMessage
			// 
			this.txtSellMessage.AcceptsReturn = true;
			this.txtSellMessage.AcceptsTab = true;
			this.txtSellMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
			this.txtSellMessage.AutoSize = false;
			this.txtSellMessage.Location = new System.Drawing.Point(83, 21);
			this.txtSellMessage.MaxLength = 1000;
			this.txtSellMessage.MinimumSize = new System.Drawing.Size(0, 24);
			this.txtSellMessage.Multiline = true;
			this.txtSellMessage.Name = "txtSellMessage";
			this.txtSellMessage.RootElement.MinSize = new System.Drawing.Size(0, 24);
			this.txtSellMessage.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtSellMessage.Size = new System.Drawing.Size(347, 51);
			this.txtSellMessage.TabIndex = 2;
			this.txtSellMessage.ThemeName = "VisualStudio2012Dark";
			// 
			// picHelp2
			// 
			this.picHelp2.Image = global::M4.Properties.Resources.HelpBox;
			this.picHelp2.Location = new System.Drawing.Point(27, 34);
			this.picHelp2.Name = "picHelp2";
			this.picHelp2.Size = new System.Drawing.Size(24, 24);
			this.picHelp2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picHelp2.TabIndex = 15;
			this.picHelp2.TabStop = false;
			// 
			// radPanel1
			// 
			this.radPanel1.ColumnCount = 6;
			this.radPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 18.55204F));
			this.radPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.76471F));
			this.radPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 19.49685F));
			this.radPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.62683F));
			this.radPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.24729F));
			this.radPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.27983F));
			this.radPanel1.Controls.Add(this.cmbBuyBarColor, 1, 0);
			this.radPanel1.Controls.Add(this.cmbBuyBannerColor, 5, 0);
			this.radPanel1.Controls.Add(this.chkBuyBannerColor, 4, 0);
			this.radPanel1.Controls.Add(this.chkBuyBarColor, 0, 0);
			this.radPanel1.Controls.Add(this.chkBuySymbol, 2, 0);
			this.radPanel1.Controls.Add(this.btnBuySymbol, 3, 0);
			this.radPanel1.Location = new System.Drawing.Point(24, 112);
			this.radPanel1.Name = "radPanel1";
			this.radPanel1.RowCount = 1;
			this.radPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
			this.radPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
			this.radPanel1.Size = new System.Drawing.Size(898, 36);
			this.radPanel1.TabIndex = 30;
			// 
			// cmbBuyBarColor
			// 
			this.cmbBuyBarColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbBuyBarColor.AutoSize = false;
			this.cmbBuyBarColor.Location = new System.Drawing.Point(165, 4);
			this.cmbBuyBarColor.Margin = new System.Windows.Forms.Padding(0);
			this.cmbBuyBarColor.Name = "cmbBuyBarColor";
			this.cmbBuyBarColor.Size = new System.Drawing.Size(104, 27);
			this.cmbBuyBarColor.TabIndex = 34;
			this.cmbBuyBarColor.ThemeName = "VisualStudio2012Dark";
			this.cmbBuyBarColor.Value = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			// 
			// cmbBuyBannerColor
			// 
			this.cmbBuyBannerColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbBuyBannerColor.AutoSize = false;
			this.cmbBuyBannerColor.Location = new System.Drawing.Point(796, 6);
			this.cmbBuyBannerColor.Margin = new System.Windows.Forms.Padding(0);
			this.cmbBuyBannerColor.Name = "cmbBuyBannerColor";
			this.cmbBuyBannerColor.Size = new System.Drawing.Size(102, 24);
			this.cmbBuyBannerColor.TabIndex = 33;
			this.cmbBuyBannerColor.ThemeName = "VisualStudio2012Dark";
			this.cmbBuyBannerColor.Value = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			// 
			// chkBuyBannerColor
			// 
			this.chkBuyBannerColor.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.chkBuyBannerColor.Location = new System.Drawing.Point(636, 9);
			this.chkBuyBannerColor.Margin = new System.Windows.Forms.Padding(0);
			this.chkBuyBannerColor.Name = "chkBuyBannerColor";
			this.chkBuyBannerColor.RadioCheckAlignment = System.Drawing.ContentAlignment.MiddleRight;
			this.chkBuyBannerColor.Size = new System.Drawing.Size(86, 18);
			this.chkBuyBannerColor.TabIndex = 31;
			this.chkBuyBannerColor.TabStop = false;
			this.chkBuyBannerColor.Text = "Banner color";
			this.chkBuyBannerColor.ThemeName = "VisualStudio2012Dark";
			this.chkBuyBannerColor.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.ChkSignalProperties_ToggleStateChanged);
			// 
			// chkBuyBarColor
			// 
			this.chkBuyBarColor.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.chkBuyBarColor.Location = new System.Drawing.Point(0, 9);
			this.chkBuyBarColor.Margin = new System.Windows.Forms.Padding(0);
			this.chkBuyBarColor.Name = "chkBuyBarColor";
			this.chkBuyBarColor.RadioCheckAlignment = System.Drawing.ContentAlignment.MiddleRight;
			this.chkBuyBarColor.Size = new System.Drawing.Size(68, 18);
			this.chkBuyBarColor.TabIndex = 32;
			this.chkBuyBarColor.TabStop = false;
			this.chkBuyBarColor.Text = "Bar color";
			this.chkBuyBarColor.ThemeName = "VisualStudio2012Dark";
			this.chkBuyBarColor.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.ChkSignalProperties_ToggleStateChanged);
			// 
			// chkBuySymbol
			// 
			this.chkBuySymbol.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.chkBuySymbol.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkBuySymbol.Location = new System.Drawing.Point(325, 9);
			this.chkBuySymbol.Margin = new System.Windows.Forms.Padding(0);
			this.chkBuySymbol.Name = "chkBuySymbol";
			this.chkBuySymbol.RadioCheckAlignment = System.Drawing.ContentAlignment.MiddleRight;
			this.chkBuySymbol.Size = new System.Drawing.Size(60, 18);
			this.chkBuySymbol.TabIndex = 30;
			this.chkBuySymbol.Text = "Symbol";
			this.chkBuySymbol.ThemeName = "VisualStudio2012Dark";
			this.chkBuySymbol.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
			this.chkBuySymbol.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.ChkSignalProperties_ToggleStateChanged);
			// 
			// btnBuySymbol
			// 
			this.btnBuySymbol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBuySymbol.Location = new System.Drawing.Point(442, 4);
			this.btnBuySymbol.Margin = new System.Windows.Forms.Padding(0);
			this.btnBuySymbol.Name = "btnBuySymbol";
			this.btnBuySymbol.Size = new System.Drawing.Size(121, 27);
			this.btnBuySymbol.TabIndex = 29;
			this.btnBuySymbol.Text = "Symbol";
			this.btnBuySymbol.ThemeName = "VisualStudio2012Dark";
			this.btnBuySymbol.Click += new System.EventHandler(this.BtnSymbol_Click);
			// 
			// RadGroupBox5
			// 
			this.RadGroupBox5.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.RadGroupBox5.Controls.Add(this.txtBuyScript);
			this.RadGroupBox5.Controls.Add(this.picHelp3);
			this.RadGroupBox5.HeaderText = "Buy Script:";
			this.RadGroupBox5.Location = new System.Drawing.Point(24, 22);
			this.RadGroupBox5.Name = "RadGroupBox5";
			this.RadGroupBox5.Size = new System.Drawing.Size(442, 85);
			this.RadGroupBox5.TabIndex = 5;
			this.RadGroupBox5.Text = "Buy Script:";
			// 
			// txtBuyScript
			// 
			this.txtBuyScript.AcceptsReturn = true;
			this.txtBuyScript.AcceptsTab = true;
			this.txtBuyScript.AutoSize = false;
			this.txtBuyScript.Location = new System.Drawing.Point(83, 21);
			this.txtBuyScript.MinimumSize = new System.Drawing.Size(0, 24);
			this.txtBuyScript.Multiline = true;
			this.txtBuyScript.Name = "txtBuyScript";
			this.txtBuyScript.RootElement.MinSize = new System.Drawing.Size(0, 24);
			this.txtBuyScript.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtBuyScript.Size = new System.Drawing.Size(347, 52);
			this.txtBuyScript.TabIndex = 3;
			this.txtBuyScript.ThemeName = "VisualStudio2012Dark";
			// 
			// picHelp3
			// 
			this.picHelp3.Image = global::M4.Properties.Resources.HelpBox;
			this.picHelp3.Location = new System.Drawing.Point(27, 28);
			this.picHelp3.Name = "picHelp3";
			this.picHelp3.Size = new System.Drawing.Size(24, 24);
			this.picHelp3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picHelp3.TabIndex = 14;
			this.picHelp3.TabStop = false;
			this.picHelp3.MouseEnter += new System.EventHandler(this.picHelp3_MouseEnter);
			// 
			// RadGroupBox22
			// 
			this.RadGroupBox22.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.RadGroupBox22.Controls.Add(this.txtSellScript);
			this.RadGroupBox22.Controls.Add(this.picHelp4);
			this.RadGroupBox22.HeaderText = "Sell Script:";
			this.RadGroupBox22.Location = new System.Drawing.Point(24, 154);
			this.RadGroupBox22.Name = "RadGroupBox22";
			this.RadGroupBox22.Size = new System.Drawing.Size(442, 85);
			this.RadGroupBox22.TabIndex = 6;
			this.RadGroupBox22.Text = "Sell Script:";
			// 
			// txtSellScript
			// 
			this.txtSellScript.AcceptsReturn = true;
			this.txtSellScript.AcceptsTab = true;
			this.txtSellScript.AutoSize = false;
			this.txtSellScript.Location = new System.Drawing.Point(83, 21);
			this.txtSellScript.MinimumSize = new System.Drawing.Size(0, 24);
			this.txtSellScript.Multiline = true;
			this.txtSellScript.Name = "txtSellScript";
			this.txtSellScript.RootElement.MinSize = new System.Drawing.Size(0, 24);
			this.txtSellScript.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtSellScript.Size = new System.Drawing.Size(347, 51);
			this.txtSellScript.TabIndex = 4;
			this.txtSellScript.ThemeName = "VisualStudio2012Dark";
			// 
			// picHelp4
			// 
			this.picHelp4.Image = global::M4.Properties.Resources.HelpBox;
			this.picHelp4.Location = new System.Drawing.Point(27, 37);
			this.picHelp4.Name = "picHelp4";
			this.picHelp4.Size = new System.Drawing.Size(24, 24);
			this.picHelp4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picHelp4.TabIndex = 13;
			this.picHelp4.TabStop = false;
			this.picHelp4.MouseEnter += new System.EventHandler(this.picHelp4_MouseEnter);
			// 
			// RadGroupBox1
			// 
			this.RadGroupBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.RadGroupBox1.BackColor = System.Drawing.Color.Transparent;
			this.RadGroupBox1.Controls.Add(this.radGroupBox6);
			this.RadGroupBox1.Controls.Add(this.RadGroupBox12);
			this.RadGroupBox1.Controls.Add(this.RadGroupBox4);
			this.RadGroupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.RadGroupBox1.HeaderText = "Properties ";
			this.RadGroupBox1.Location = new System.Drawing.Point(12, 15);
			this.RadGroupBox1.Name = "RadGroupBox1";
			this.RadGroupBox1.Size = new System.Drawing.Size(935, 185);
			this.RadGroupBox1.TabIndex = 10;
			this.RadGroupBox1.Text = "Properties ";
			// 
			// radGroupBox6
			// 
			this.radGroupBox6.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.radGroupBox6.Controls.Add(this.txtPassword);
			this.radGroupBox6.HeaderText = "Password:";
			this.radGroupBox6.Location = new System.Drawing.Point(480, 21);
			this.radGroupBox6.Name = "radGroupBox6";
			this.radGroupBox6.Size = new System.Drawing.Size(442, 51);
			this.radGroupBox6.TabIndex = 7;
			this.radGroupBox6.Text = "Password:";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(83, 18);
			this.txtPassword.MaxLength = 50;
			this.txtPassword.MinimumSize = new System.Drawing.Size(0, 24);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '●';
			this.txtPassword.RootElement.MinSize = new System.Drawing.Size(0, 24);
			this.txtPassword.Size = new System.Drawing.Size(347, 24);
			this.txtPassword.TabIndex = 0;
			this.txtPassword.ThemeName = "VisualStudio2012Dark";
			this.txtPassword.UseSystemPasswordChar = true;
			this.txtPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPassword_KeyDown);
			// 
			// RadGroupBox12
			// 
			this.RadGroupBox12.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.RadGroupBox12.Controls.Add(this.txtName);
			this.RadGroupBox12.HeaderText = "EA Name:";
			this.RadGroupBox12.Location = new System.Drawing.Point(24, 21);
			this.RadGroupBox12.Name = "RadGroupBox12";
			this.RadGroupBox12.Size = new System.Drawing.Size(442, 51);
			this.RadGroupBox12.TabIndex = 2;
			this.RadGroupBox12.Text = "EA Name:";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(83, 18);
			this.txtName.MaxLength = 50;
			this.txtName.MinimumSize = new System.Drawing.Size(0, 24);
			this.txtName.Name = "txtName";
			this.txtName.RootElement.MinSize = new System.Drawing.Size(0, 24);
			this.txtName.Size = new System.Drawing.Size(347, 24);
			this.txtName.TabIndex = 0;
			this.txtName.ThemeName = "VisualStudio2012Dark";
			// 
			// RadGroupBox4
			// 
			this.RadGroupBox4.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.RadGroupBox4.Controls.Add(this.picHelp1);
			this.RadGroupBox4.Controls.Add(this.txtDescription);
			this.RadGroupBox4.HeaderText = "Description:";
			this.RadGroupBox4.Location = new System.Drawing.Point(24, 78);
			this.RadGroupBox4.Name = "RadGroupBox4";
			this.RadGroupBox4.Size = new System.Drawing.Size(898, 88);
			this.RadGroupBox4.TabIndex = 5;
			this.RadGroupBox4.Text = "Description:";
			// 
			// picHelp1
			// 
			this.picHelp1.Image = global::M4.Properties.Resources.HelpBox;
			this.picHelp1.Location = new System.Drawing.Point(27, 31);
			this.picHelp1.Name = "picHelp1";
			this.picHelp1.Size = new System.Drawing.Size(24, 24);
			this.picHelp1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picHelp1.TabIndex = 16;
			this.picHelp1.TabStop = false;
			this.picHelp1.MouseEnter += new System.EventHandler(this.picHelp1_MouseEnter);
			// 
			// txtDescription
			// 
			this.txtDescription.AcceptsReturn = true;
			this.txtDescription.AcceptsTab = true;
			this.txtDescription.AutoSize = false;
			this.txtDescription.Location = new System.Drawing.Point(83, 21);
			this.txtDescription.MaxLength = 1000;
			this.txtDescription.MinimumSize = new System.Drawing.Size(0, 24);
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.RootElement.MinSize = new System.Drawing.Size(0, 24);
			this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtDescription.Size = new System.Drawing.Size(803, 55);
			this.txtDescription.TabIndex = 1;
			this.txtDescription.ThemeName = "VisualStudio2012Dark";
			// 
			// cmdPReview
			// 
			this.cmdPReview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdPReview.Location = new System.Drawing.Point(692, 3);
			this.cmdPReview.Name = "cmdPReview";
			this.cmdPReview.Size = new System.Drawing.Size(75, 23);
			this.cmdPReview.TabIndex = 6;
			this.cmdPReview.Text = "&Preview";
			this.cmdPReview.ThemeName = "VisualStudio2012Dark";
			this.cmdPReview.Click += new System.EventHandler(this.cmdPReview_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "Close_Normal.bmp");
			this.imageList1.Images.SetKeyName(1, "Close_Over.bmp");
			this.imageList1.Images.SetKeyName(2, "Close_Down.bmp");
			// 
			// nLineControl1
			// 
			this.nLineControl1.BorderColor = System.Drawing.SystemColors.ButtonHighlight;
			this.nLineControl1.Dark3dColor = System.Drawing.SystemColors.ControlDark;
			this.nLineControl1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			this.nLineControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.nLineControl1.Light3dColor = System.Drawing.SystemColors.ControlLightLight;
			this.nLineControl1.Location = new System.Drawing.Point(3, 3);
			this.nLineControl1.Name = "nLineControl1";
			this.nLineControl1.Size = new System.Drawing.Size(932, 2);
			this.nLineControl1.TabIndex = 18;
			this.nLineControl1.TabStop = false;
			this.nLineControl1.Text = "nLineControl1";
			// 
			// tlpSave
			// 
			this.tlpSave.ColumnCount = 1;
			this.tlpSave.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpSave.Controls.Add(this.nLineControl1, 0, 0);
			this.tlpSave.Controls.Add(this.tableLayoutPanel3, 0, 1);
			this.tlpSave.Location = new System.Drawing.Point(12, 512);
			this.tlpSave.Name = "tlpSave";
			this.tlpSave.RowCount = 2;
			this.tlpSave.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpSave.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpSave.Size = new System.Drawing.Size(938, 47);
			this.tlpSave.TabIndex = 19;
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.ColumnCount = 4;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.Controls.Add(this.cmdPReview, 1, 0);
			this.tableLayoutPanel3.Controls.Add(this.cmdSave, 2, 0);
			this.tableLayoutPanel3.Controls.Add(this.cmdCancel, 3, 0);
			this.tableLayoutPanel3.Controls.Add(this.chkPlaySound, 0, 0);
			this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 11);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 1;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel3.Size = new System.Drawing.Size(932, 33);
			this.tableLayoutPanel3.TabIndex = 19;
			// 
			// chkPlaySound
			// 
			this.chkPlaySound.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.chkPlaySound.Location = new System.Drawing.Point(3, 7);
			this.chkPlaySound.Name = "chkPlaySound";
			this.chkPlaySound.Size = new System.Drawing.Size(184, 18);
			this.chkPlaySound.TabIndex = 9;
			this.chkPlaySound.Text = "Play sound on condition fulfilled";
			this.chkPlaySound.ThemeName = "VisualStudio2012Dark";
			// 
			// frmEditExpertAdvisor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(965, 571);
			this.Controls.Add(this.tlpSave);
			this.Controls.Add(this.RadGroupBox2);
			this.Controls.Add(this.RadGroupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MinimizeBox = false;
			this.Name = "frmEditExpertAdvisor";
			this.RootElement.ApplyShapeToControl = true;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Expert Advisor";
			this.ThemeName = "VisualStudio2012Dark";
			((System.ComponentModel.ISupportInitialize)(this.cmdSave)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmdCancel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RadGroupBox2)).EndInit();
			this.RadGroupBox2.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbSellBarColor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbSellBannerColor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkSellBannerColor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkSellBarColor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkSellSymbol)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnSellSymbol)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpBuyMessage)).EndInit();
			this.grpBuyMessage.ResumeLayout(false);
			this.grpBuyMessage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtBuyMessage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpSellMessage)).EndInit();
			this.grpSellMessage.ResumeLayout(false);
			this.grpSellMessage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtSellMessage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picHelp2)).EndInit();
			this.radPanel1.ResumeLayout(false);
			this.radPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbBuyBarColor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbBuyBannerColor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkBuyBannerColor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkBuyBarColor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkBuySymbol)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnBuySymbol)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RadGroupBox5)).EndInit();
			this.RadGroupBox5.ResumeLayout(false);
			this.RadGroupBox5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtBuyScript)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picHelp3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RadGroupBox22)).EndInit();
			this.RadGroupBox22.ResumeLayout(false);
			this.RadGroupBox22.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtSellScript)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picHelp4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RadGroupBox1)).EndInit();
			this.RadGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.radGroupBox6)).EndInit();
			this.radGroupBox6.ResumeLayout(false);
			this.radGroupBox6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtPassword)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RadGroupBox12)).EndInit();
			this.RadGroupBox12.ResumeLayout(false);
			this.RadGroupBox12.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RadGroupBox4)).EndInit();
			this.RadGroupBox4.ResumeLayout(false);
			this.RadGroupBox4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picHelp1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDescription)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmdPReview)).EndInit();
			this.tlpSave.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkPlaySound)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private System.ComponentModel.IContainer components = null;
		private Telerik.WinControls.UI.RadButton cmdSave;
		private CutomUI.Line nLineControl1;
		private Telerik.WinControls.UI.RadButton cmdCancel;
		private Telerik.WinControls.UI.RadGroupBox RadGroupBox2;
		private Telerik.WinControls.UI.RadGroupBox RadGroupBox5;
		private Telerik.WinControls.UI.RadTextBox txtBuyScript;
		private Telerik.WinControls.UI.RadGroupBox RadGroupBox22;
		private Telerik.WinControls.UI.RadTextBox txtSellScript;
		private Telerik.WinControls.UI.RadGroupBox RadGroupBox1;
		private Telerik.WinControls.UI.RadGroupBox RadGroupBox12;
		private Telerik.WinControls.UI.RadTextBox txtName;
		private Telerik.WinControls.UI.RadGroupBox RadGroupBox4;
		private Telerik.WinControls.UI.RadTextBox txtDescription;
		private System.Windows.Forms.PictureBox picHelp4;
		private System.Windows.Forms.PictureBox picHelp3;
		private System.Windows.Forms.PictureBox picHelp1;
		private Telerik.WinControls.UI.RadButton cmdPReview;
		private System.Windows.Forms.ImageList imageList1;
		private Telerik.WinControls.UI.RadGroupBox radGroupBox6;
		/// <summary>
		/// Limited to 50 characters and masked. It may hold the marker from filledPasswordText
		/// rather than a real password.
		/// </summary>
		private Telerik.WinControls.UI.RadTextBox txtPassword;
		private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
		/// <summary>
		/// Holds the buy-side display options, with the same six-column layout as tableLayoutPanel1
		/// for the sell side.
		/// </summary>
		private System.Windows.Forms.TableLayoutPanel radPanel1;
		private Telerik.WinControls.UI.RadColorBox cmbBuyBarColor;
		private Telerik.WinControls.UI.RadColorBox cmbBuyBannerColor;
		private Telerik.WinControls.UI.RadRadioButton chkBuyBannerColor;
		private Telerik.WinControls.UI.RadRadioButton chkBuyBarColor;
		private Telerik.WinControls.UI.RadRadioButton chkBuySymbol;
		/// <summary>
		/// Its Tag carries the buy side's symbol EADisplayProperties between the font dialog and
		/// save.
		/// </summary>
		private Telerik.WinControls.UI.RadButton btnBuySymbol;
		private Telerik.WinControls.UI.RadGroupBox grpSellMessage;
		private Telerik.WinControls.UI.RadTextBox txtSellMessage;
		private System.Windows.Forms.PictureBox picHelp2;
		private Telerik.WinControls.UI.RadGroupBox grpBuyMessage;
		private Telerik.WinControls.UI.RadTextBox txtBuyMessage;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private Telerik.WinControls.UI.RadColorBox cmbSellBarColor;
		private Telerik.WinControls.UI.RadColorBox cmbSellBannerColor;
		private Telerik.WinControls.UI.RadRadioButton chkSellBannerColor;
		private Telerik.WinControls.UI.RadRadioButton chkSellBarColor;
		private Telerik.WinControls.UI.RadRadioButton chkSellSymbol;
		/// <summary>
		/// Its Tag carries the sell side's symbol EADisplayProperties in the same way as
		/// btnBuySymbol.
		/// </summary>
		private Telerik.WinControls.UI.RadButton btnSellSymbol;
		private System.Windows.Forms.TableLayoutPanel tlpSave;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private Telerik.WinControls.UI.RadCheckBox chkPlaySound;
	}
}
