/*
 * Settings dialog for the news reader. Load fills the controls from Properties.Settings, rebuilds
 * the inactive feed list from RSSFeeds.txt, restarts the reader's auto-refresh timer and applies
 * localized captions. OK writes the text boxes and both spinners back to the settings and saves
 * them; Cancel closes without saving.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace M4
{
	public class frmNewsSettings : Telerik.WinControls.UI.RadForm
	{
		private System.ComponentModel.IContainer components;
		Telerik.WinControls.UI.RadLabel lblActive;
		Telerik.WinControls.UI.RadTextBoxControl txtActive;
		Telerik.WinControls.UI.RadLabel lblInactive;
		Telerik.WinControls.UI.RadTextBoxControl txtInactive;
		Telerik.WinControls.UI.RadSpinEditor numericUpDown1;
		Telerik.WinControls.UI.RadLabel lblDeleteOlderThan;
		Telerik.WinControls.UI.RadLabel lblDays;
		Telerik.WinControls.UI.RadLabel lblMinutes;
		Telerik.WinControls.UI.RadLabel lblRefreshEvery;
		Telerik.WinControls.UI.RadSpinEditor numericUpDown2;
		Telerik.WinControls.UI.RadLabel lblErrors;
		Telerik.WinControls.UI.RadTextBoxControl txtErrorLog;
		internal Telerik.WinControls.UI.RadButton cmdOK;
		internal Telerik.WinControls.UI.RadButton cmdCancel;
		/// <summary>
		/// Holds the localized captions, which ApplyLanguage looks up by key.
		/// </summary>
		System.Resources.ResourceManager _locRM = new System.Resources.ResourceManager("M4.NewsReader.Globalization.Language", typeof(M4.NewsReader).Assembly);
		public frmNewsSettings()
		{
			InitializeComponent();
			this.FormElement.TitleBar.TitlePrimitive.ForeColor = Color.White;
			this.Icon = IconHelper.ProgramIcon;
		}
		private void cmdOK_Click(object sender, EventArgs e)
		{
			Properties.Settings.Default.ErrorLog = txtErrorLog.Text;
			Properties.Settings.Default.ActiveFeeds = txtActive.Text;
			Properties.Settings.Default.InactiveFeeds = txtInactive.Text;
			// Going by the labels, History is the number of days after which news is deleted and
			// Refresh is the auto-refresh interval in minutes. Both spinners allow values from 1
			// to 5000.
			Properties.Settings.Default.History = (int)numericUpDown1.Value;
			Properties.Settings.Default.Refresh = (int)numericUpDown2.Value;
			Properties.Settings.Default.Save();
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		private void frmNewsSettings_Load(object sender, EventArgs e)
		{
			txtErrorLog.Text = Properties.Settings.Default.ErrorLog;
			txtActive.Text = Properties.Settings.Default.ActiveFeeds;

			numericUpDown1.Value = Properties.Settings.Default.History;
			numericUpDown2.Value = Properties.Settings.Default.Refresh;

			// (InactiveFeeds(i.e.txtInactive) is filled from RSSFeeds.txt)
			if (System.IO.File.Exists("RSSFeeds.txt"))
			{
				using (StreamReader reader = new StreamReader("RSSFeeds.txt"))
				{
					// The stored inactive list is replaced on every load by the file's lines that
					// are not active feeds.
					Properties.Settings.Default.InactiveFeeds = "";
					string line;
					while ((line = reader.ReadLine()) != null)
					{
						// This is a substring test, so a line is dropped if it appears anywhere in
						// the active text. An empty line is always dropped.
						if (!txtActive.Text.Contains(line))
							Properties.Settings.Default.InactiveFeeds += line + "\n";
					}

				}
			}

			// If the list is empty, txtInactive keeps its designer default text.
			if (Properties.Settings.Default.InactiveFeeds != "")
			{
				txtInactive.Text = Properties.Settings.Default.InactiveFeeds;
			}

			if (NewsReader.GInstance != null && !NewsReader.GInstance.IsDisposed)
			{
				NewsReader.GInstance.AutoRefreshTimer.Stop();
				// Runs during Load, so the timer uses the saved Refresh value. Minutes become
				// milliseconds: 5 gives 300000.
				NewsReader.GInstance.AutoRefreshTimer.Interval = (int)numericUpDown2.Value * 60000;
				NewsReader.GInstance.AutoRefreshTimer.Start();
			}
			ApplyLanguage();

		}
		void ApplyLanguage()
		{
			// The ampersand makes the caption's first letter the Alt access key.
			cmdOK.Text = "&" + _locRM.GetString("OK");
			cmdCancel.Text = "&" + _locRM.GetString("Cancel");
			lblDeleteOlderThan.Text = _locRM.GetString("DeleteOlderThan");
			lblRefreshEvery.Text = _locRM.GetString("AutoRefresh");
			lblMinutes.Text = _locRM.GetString("Minutes");
			lblDays.Text = _locRM.GetString("Days");
			lblActive.Text = _locRM.GetString("ActiveFeeds");
			lblInactive.Text = _locRM.GetString("InactiveFeeds");
			lblErrors.Text = _locRM.GetString("ErrorLog");
			Text = _locRM.GetString("RSSSettings");
		}
		private void cmdCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Cancel is the form's CancelButton and returns DialogResult.Cancel, so Escape also closes
		/// the dialog.
		/// </summary>
		void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNewsSettings));
			this.lblActive = new Telerik.WinControls.UI.RadLabel();
			this.lblInactive = new Telerik.WinControls.UI.RadLabel();
			this.numericUpDown1 = new Telerik.WinControls.UI.RadSpinEditor();
			this.lblDeleteOlderThan = new Telerik.WinControls.UI.RadLabel();
			this.lblDays = new Telerik.WinControls.UI.RadLabel();
			this.lblMinutes = new Telerik.WinControls.UI.RadLabel();
			this.lblRefreshEvery = new Telerik.WinControls.UI.RadLabel();
			this.numericUpDown2 = new Telerik.WinControls.UI.RadSpinEditor();
			this.lblErrors = new Telerik.WinControls.UI.RadLabel();
			this.txtErrorLog = new Telerik.WinControls.UI.RadTextBoxControl();
			this.txtInactive = new Telerik.WinControls.UI.RadTextBoxControl();
			this.txtActive = new Telerik.WinControls.UI.RadTextBoxControl();
			this.cmdOK = new Telerik.WinControls.UI.RadButton();
			this.cmdCancel = new Telerik.WinControls.UI.RadButton();
			((System.ComponentModel.ISupportInitialize)(this.lblActive)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblInactive)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblDeleteOlderThan)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblDays)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblMinutes)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblRefreshEvery)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblErrors)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtErrorLog)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtInactive)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtActive)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmdOK)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmdCancel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// lblActive 
			// 
			this.lblActive.Location = new System.Drawing.Point(18, 86);
			this.lblActive.Name = "lblActive";
			this.lblActive.Size = new System.Drawing.Size(91, 18);
			this.lblActive.TabIndex = 7;
			this.lblActive.Text = "Active RSS Feeds";
			// 
			// lblInactive 
			// 
			this.lblInactive.Location = new System.Drawing.Point(18, 208);
			this.lblInactive.Name = "lblInactive";
			this.lblInactive.Size = new System.Drawing.Size(98, 18);
			this.lblInactive.TabIndex = 9;
			this.lblInactive.Text = "Inactive RSS Feeds";
			// 
			// numericUpDown1 
			// 
			this.numericUpDown1.Location = new System.Drawing.Point(162, 45);
			this.numericUpDown1.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
			this.numericUpDown1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(59, 20);
			this.numericUpDown1.TabIndex = 1;
			this.numericUpDown1.TabStop = false;
			this.numericUpDown1.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
			// 
			// lblDeleteOlderThan 
			// 
			this.lblDeleteOlderThan.Location = new System.Drawing.Point(18, 47);
			this.lblDeleteOlderThan.Name = "lblDeleteOlderThan";
			this.lblDeleteOlderThan.Size = new System.Drawing.Size(125, 18);
			this.lblDeleteOlderThan.TabIndex = 11;
			this.lblDeleteOlderThan.Text = "Delete news older than ";
			// 
			// lblDays 
			// 
			this.lblDays.Location = new System.Drawing.Point(242, 47);
			this.lblDays.Name = "lblDays";
			this.lblDays.Size = new System.Drawing.Size(31, 18);
			this.lblDays.TabIndex = 12;
			this.lblDays.Text = "days.";
			// 
			// lblMinutes 
			// 
			this.lblMinutes.Location = new System.Drawing.Point(242, 17);
			this.lblMinutes.Name = "lblMinutes";
			this.lblMinutes.Size = new System.Drawing.Size(49, 18);
			this.lblMinutes.TabIndex = 15;
			this.lblMinutes.Text = "minutes.";
			// 
			// lblRefreshEvery 
			// 
			this.lblRefreshEvery.Location = new System.Drawing.Point(18, 17);
			this.lblRefreshEvery.Name = "lblRefreshEvery";
			this.lblRefreshEvery.Size = new System.Drawing.Size(98, 18);
			this.lblRefreshEvery.TabIndex = 14;
			this.lblRefreshEvery.Text = "Auto refresh every";
			// 
			// numericUpDown2 
			// 
			this.numericUpDown2.Location = new System.Drawing.Point(162, 15);
			this.numericUpDown2.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
			this.numericUpDown2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDown2.Name = "numericUpDown2";
			this.numericUpDown2.Size = new System.Drawing.Size(59, 20);
			this.numericUpDown2.TabIndex = 0;
			this.numericUpDown2.TabStop = false;
			this.numericUpDown2.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			// 
			// lblErrors 
			// 
			this.lblErrors.Location = new System.Drawing.Point(18, 329);
			this.lblErrors.Name = "lblErrors";
			this.lblErrors.Size = new System.Drawing.Size(52, 18);
			this.lblErrors.TabIndex = 17;
			this.lblErrors.Text = "Error Log";
			// 
			// txtErrorLog 
			// 
			this.txtErrorLog.AcceptsReturn = true;
			this.txtErrorLog.AutoScroll = true;
			this.txtErrorLog.EnableKeyMap = true;
			this.txtErrorLog.Location = new System.Drawing.Point(21, 345);
			this.txtErrorLog.Multiline = true;
			this.txtErrorLog.Name = "txtErrorLog";
			this.txtErrorLog.Size = new System.Drawing.Size(447, 95);
			this.txtErrorLog.TabIndex = 5;
			// 
			// txtInactive 
			// 
			this.txtInactive.AcceptsReturn = true;
			this.txtInactive.AutoScroll = true;
			this.txtInactive.EnableKeyMap = true;
			this.txtInactive.Location = new System.Drawing.Point(21, 224);
			this.txtInactive.Multiline = true;
			this.txtInactive.Name = "txtInactive";
			this.txtInactive.Size = new System.Drawing.Size(447, 95);
			this.txtInactive.TabIndex = 4;
			this.txtInactive.Text = resources.GetString("txtInactive.Text");
			// 
			// txtActive 
			// 
			this.txtActive.AcceptsReturn = true;
			this.txtActive.AutoScroll = true;
			this.txtActive.EnableKeyMap = true;
			this.txtActive.Location = new System.Drawing.Point(21, 102);
			this.txtActive.Multiline = true;
			this.txtActive.Name = "txtActive";
			this.txtActive.Size = new System.Drawing.Size(447, 95);
			this.txtActive.TabIndex = 2;
			// 
			// cmdOK 
			// 
			this.cmdOK.Location = new System.Drawing.Point(308, 464);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(77, 23);
			this.cmdOK.TabIndex = 33;
			this.cmdOK.Text = "&OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel 
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(391, 464);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(77, 23);
			this.cmdCancel.TabIndex = 34;
			this.cmdCancel.Text = "&Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// frmNewsSettings
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(488, 510);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.lblErrors);
			this.Controls.Add(this.txtErrorLog);
			this.Controls.Add(this.lblMinutes);
			this.Controls.Add(this.lblRefreshEvery);
			this.Controls.Add(this.numericUpDown2);
			this.Controls.Add(this.lblDays);
			this.Controls.Add(this.lblDeleteOlderThan);
			this.Controls.Add(this.numericUpDown1);
			this.Controls.Add(this.lblInactive);
			this.Controls.Add(this.txtInactive);
			this.Controls.Add(this.lblActive);
			this.Controls.Add(this.txtActive);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "frmNewsSettings";
			this.RootElement.ApplyShapeToControl = true;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "News Reader Settings";
			this.Load += new System.EventHandler(this.frmNewsSettings_Load);
			((System.ComponentModel.ISupportInitialize)(this.lblActive)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblInactive)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblDeleteOlderThan)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblDays)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblMinutes)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblRefreshEvery)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblErrors)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtErrorLog)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtInactive)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtActive)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmdOK)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmdCancel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

	}
}
