/*
 * Shows a border's on/off flag and a colour and width for each of the four sides as an editable
 * panel, and converts between those controls and a BorderStyleSelection. The constructor builds
 * the controls, then loads an initial selection through SetSelection. GetSelection reads the
 * current control values back into a new object. The selection holds widths as float while the
 * spin editors hold decimal, so each direction casts.
 */
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace M4
{
	public class ctlBorderStyle : UserControl
	{
		private System.ComponentModel.IContainer components;
		private TableLayoutPanel tlpMain;
		private RadLabel radLabel5;
		private RadCheckBox chbDrawBorder;
		private RadLabel radLabel3;
		private RadLabel radLabel1;
		private RadLabel radLabel4;
		private RadLabel radLabel2;
		private RadLabel lblColor;
		private RadLabel lblWidth;
		private CutomUI.ctlColorSelector ctlColorBottom;
		private CutomUI.ctlColorSelector ctlColorTop;
		private CutomUI.ctlColorSelector ctlColorRight;
		private CutomUI.ctlColorSelector ctlColorLeft;
		private RadSpinEditor numBotWidth;
		private RadSpinEditor numTopWidth;
		private RadSpinEditor numRightWidth;
		private RadSpinEditor numLeftWidth;
		/// <summary>
		/// InitializeComponent must run first, because SetSelection writes into controls that exist
		/// only after it creates them.
		/// </summary>
		public ctlBorderStyle(BorderStyleSelection selection)
		{
			this.InitializeComponent();

			this.SetSelection(selection);
		}

		public void SetSelection(BorderStyleSelection selection)
		{
			// A null selection leaves the controls as they are, such as the designer defaults of a
			// checked box and white colours.
			if (selection == null)
			{
				return;
			}

			this.chbDrawBorder.Checked = selection.DrawBorder;
			this.ctlColorBottom.Value = selection.BotColor;
			this.ctlColorTop.Value = selection.TopColor;
			this.ctlColorRight.Value = selection.RightColor;
			this.ctlColorLeft.Value = selection.LeftColor;
			// The float-to-decimal cast throws OverflowException for NaN, infinity, or values
			// beyond decimal's range.
			this.numBotWidth.Value = (decimal)selection.BotWidth;
			this.numTopWidth.Value = (decimal)selection.TopWidth;
			this.numRightWidth.Value = (decimal)selection.RightWidth;
			this.numLeftWidth.Value = (decimal)selection.LeftWidth;
		}

		public BorderStyleSelection GetSelection()
		{
			// Each call builds a fresh object, so later edits in the panel do not change a
			// selection that was already returned.
			return new BorderStyleSelection {
				DrawBorder = this.chbDrawBorder.Checked,
				BotColor = this.ctlColorBottom.Value,
				TopColor = this.ctlColorTop.Value,
				RightColor = this.ctlColorRight.Value,
				LeftColor = this.ctlColorLeft.Value,
				BotWidth = (float)this.numBotWidth.Value,
				TopWidth = (float)this.numTopWidth.Value,
				RightWidth = (float)this.numRightWidth.Value,
				LeftWidth = (float)this.numLeftWidth.Value,
			};
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
			this.chbDrawBorder = new Telerik.WinControls.UI.RadCheckBox();
			this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
			this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
			this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
			this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
			this.lblColor = new Telerik.WinControls.UI.RadLabel();
			this.lblWidth = new Telerik.WinControls.UI.RadLabel();
			this.ctlColorBottom = new CutomUI.ctlColorSelector();
			this.ctlColorTop = new CutomUI.ctlColorSelector();
			this.ctlColorRight = new CutomUI.ctlColorSelector();
			this.ctlColorLeft = new CutomUI.ctlColorSelector();
			this.numBotWidth = new Telerik.WinControls.UI.RadSpinEditor();
			this.numTopWidth = new Telerik.WinControls.UI.RadSpinEditor();
			this.numRightWidth = new Telerik.WinControls.UI.RadSpinEditor();
			this.numLeftWidth = new Telerik.WinControls.UI.RadSpinEditor();
			this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
			this.tlpMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chbDrawBorder)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblColor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numBotWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numTopWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numRightWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numLeftWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
			this.SuspendLayout();
			// 
			// tlpMain
			// 
			this.tlpMain.ColumnCount = 3;
			this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpMain.Controls.Add(this.chbDrawBorder, 0, 0);
			this.tlpMain.Controls.Add(this.radLabel4, 0, 5);
			this.tlpMain.Controls.Add(this.radLabel3, 0, 4);
			this.tlpMain.Controls.Add(this.radLabel2, 0, 3);
			this.tlpMain.Controls.Add(this.radLabel1, 0, 2);
			this.tlpMain.Controls.Add(this.lblColor, 1, 1);
			this.tlpMain.Controls.Add(this.lblWidth, 2, 1);
			this.tlpMain.Controls.Add(this.ctlColorBottom, 1, 2);
			this.tlpMain.Controls.Add(this.ctlColorTop, 1, 3);
			this.tlpMain.Controls.Add(this.ctlColorRight, 1, 4);
			this.tlpMain.Controls.Add(this.ctlColorLeft, 1, 5);
			this.tlpMain.Controls.Add(this.numBotWidth, 2, 2);
			this.tlpMain.Controls.Add(this.numTopWidth, 2, 3);
			this.tlpMain.Controls.Add(this.numRightWidth, 2, 4);
			this.tlpMain.Controls.Add(this.numLeftWidth, 2, 5);
			this.tlpMain.Controls.Add(this.radLabel5, 0, 1);
			this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpMain.Location = new System.Drawing.Point(0, 0);
			this.tlpMain.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.tlpMain.Name = "tlpMain";
			this.tlpMain.RowCount = 6;
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tlpMain.Size = new System.Drawing.Size(255, 201);
			this.tlpMain.TabIndex = 0;
			// 
			// chbDrawBorder
			// 
			this.chbDrawBorder.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbDrawBorder.Location = new System.Drawing.Point(0, 5);
			this.chbDrawBorder.Margin = new System.Windows.Forms.Padding(0, 5, 4, 5);
			this.chbDrawBorder.Name = "chbDrawBorder";
			this.chbDrawBorder.Size = new System.Drawing.Size(83, 18);
			this.chbDrawBorder.TabIndex = 0;
			this.chbDrawBorder.Text = "Draw Border";
			this.chbDrawBorder.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
			// 
			// radLabel4
			// 
			this.radLabel4.Location = new System.Drawing.Point(0, 169);
			this.radLabel4.Margin = new System.Windows.Forms.Padding(0, 5, 4, 5);
			this.radLabel4.Name = "radLabel4";
			this.radLabel4.Size = new System.Drawing.Size(25, 18);
			this.radLabel4.TabIndex = 2;
			this.radLabel4.Text = "Left";
			// 
			// radLabel3
			// 
			this.radLabel3.Location = new System.Drawing.Point(0, 133);
			this.radLabel3.Margin = new System.Windows.Forms.Padding(0, 5, 4, 5);
			this.radLabel3.Name = "radLabel3";
			this.radLabel3.Size = new System.Drawing.Size(33, 18);
			this.radLabel3.TabIndex = 2;
			this.radLabel3.Text = "Right";
			// 
			// radLabel2
			// 
			this.radLabel2.Location = new System.Drawing.Point(0, 97);
			this.radLabel2.Margin = new System.Windows.Forms.Padding(0, 5, 4, 5);
			this.radLabel2.Name = "radLabel2";
			this.radLabel2.Size = new System.Drawing.Size(25, 18);
			this.radLabel2.TabIndex = 2;
			this.radLabel2.Text = "Top";
			// 
			// radLabel1
			// 
			this.radLabel1.Location = new System.Drawing.Point(0, 61);
			this.radLabel1.Margin = new System.Windows.Forms.Padding(0, 5, 4, 5);
			this.radLabel1.Name = "radLabel1";
			this.radLabel1.Size = new System.Drawing.Size(43, 18);
			this.radLabel1.TabIndex = 1;
			this.radLabel1.Text = "Bottom";
			// 
			// lblColor
			// 
			this.lblColor.Location = new System.Drawing.Point(91, 33);
			this.lblColor.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.lblColor.Name = "lblColor";
			this.lblColor.Size = new System.Drawing.Size(39, 18);
			this.lblColor.TabIndex = 3;
			this.lblColor.Text = "Color  ";
			// 
			// lblWidth
			// 
			this.lblWidth.Location = new System.Drawing.Point(159, 33);
			this.lblWidth.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.lblWidth.Name = "lblWidth";
			this.lblWidth.Size = new System.Drawing.Size(36, 18);
			this.lblWidth.TabIndex = 4;
			this.lblWidth.Text = "Width";
			// 
			// ctlColorBottom
			// 
			this.ctlColorBottom.BackColor = System.Drawing.Color.White;
			this.ctlColorBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlColorBottom.Location = new System.Drawing.Point(92, 61);
			this.ctlColorBottom.Margin = new System.Windows.Forms.Padding(5);
			this.ctlColorBottom.Name = "ctlColorBottom";
			this.ctlColorBottom.ShowBasicColors = true;
			this.ctlColorBottom.ShowCustomColors = true;
			this.ctlColorBottom.ShowProfessionalColors = true;
			this.ctlColorBottom.ShowSystemColors = true;
			this.ctlColorBottom.ShowWebColors = true;
			this.ctlColorBottom.Size = new System.Drawing.Size(58, 26);
			this.ctlColorBottom.TabIndex = 5;
			this.ctlColorBottom.Value = System.Drawing.Color.White;
			// 
			// ctlColorTop
			// 
			this.ctlColorTop.BackColor = System.Drawing.Color.White;
			this.ctlColorTop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlColorTop.Location = new System.Drawing.Point(92, 97);
			this.ctlColorTop.Margin = new System.Windows.Forms.Padding(5);
			this.ctlColorTop.Name = "ctlColorTop";
			this.ctlColorTop.ShowBasicColors = true;
			this.ctlColorTop.ShowCustomColors = true;
			this.ctlColorTop.ShowProfessionalColors = true;
			this.ctlColorTop.ShowSystemColors = true;
			this.ctlColorTop.ShowWebColors = true;
			this.ctlColorTop.Size = new System.Drawing.Size(58, 26);
			this.ctlColorTop.TabIndex = 6;
			this.ctlColorTop.Value = System.Drawing.Color.White;
			// 
			// ctlColorRight
			// 
			this.ctlColorRight.BackColor = System.Drawing.Color.White;
			this.ctlColorRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlColorRight.Location = new System.Drawing.Point(92, 133);
			this.ctlColorRight.Margin = new System.Windows.Forms.Padding(5);
			this.ctlColorRight.Name = "ctlColorRight";
			this.ctlColorRight.ShowBasicColors = true;
			this.ctlColorRight.ShowCustomColors = true;
			this.ctlColorRight.ShowProfessionalColors = true;
			this.ctlColorRight.ShowSystemColors = true;
			this.ctlColorRight.ShowWebColors = true;
			this.ctlColorRight.Size = new System.Drawing.Size(58, 26);
			this.ctlColorRight.TabIndex = 7;
			this.ctlColorRight.Value = System.Drawing.Color.White;
			// 
			// ctlColorLeft
			// 
			this.ctlColorLeft.BackColor = System.Drawing.Color.White;
			this.ctlColorLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlColorLeft.Location = new System.Drawing.Point(92, 169);
			this.ctlColorLeft.Margin = new System.Windows.Forms.Padding(5);
			this.ctlColorLeft.Name = "ctlColorLeft";
			this.ctlColorLeft.ShowBasicColors = true;
			this.ctlColorLeft.ShowCustomColors = true;
			this.ctlColorLeft.ShowProfessionalColors = true;
			this.ctlColorLeft.ShowSystemColors = true;
			this.ctlColorLeft.ShowWebColors = true;
			this.ctlColorLeft.Size = new System.Drawing.Size(58, 27);
			this.ctlColorLeft.TabIndex = 8;
			this.ctlColorLeft.Value = System.Drawing.Color.White;
			// 
			// numBotWidth
			// 
			this.numBotWidth.AutoSize = false;
			this.numBotWidth.DecimalPlaces = 2;
			this.numBotWidth.Dock = System.Windows.Forms.DockStyle.Fill;
			this.numBotWidth.Location = new System.Drawing.Point(159, 61);
			this.numBotWidth.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.numBotWidth.Name = "numBotWidth";
			// 
			// 
			// 
			this.numBotWidth.RootElement.MinSize = new System.Drawing.Size(0, 0);
			this.numBotWidth.Size = new System.Drawing.Size(92, 26);
			this.numBotWidth.TabIndex = 9;
			this.numBotWidth.TabStop = false;
			// 
			// numTopWidth
			// 
			this.numTopWidth.AutoSize = false;
			this.numTopWidth.DecimalPlaces = 2;
			this.numTopWidth.Dock = System.Windows.Forms.DockStyle.Fill;
			this.numTopWidth.Location = new System.Drawing.Point(159, 97);
			this.numTopWidth.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.numTopWidth.Name = "numTopWidth";
			// 
			// 
			// 
			this.numTopWidth.RootElement.MinSize = new System.Drawing.Size(0, 0);
			this.numTopWidth.Size = new System.Drawing.Size(92, 26);
			this.numTopWidth.TabIndex = 10;
			this.numTopWidth.TabStop = false;
			// 
			// numRightWidth
			// 
			this.numRightWidth.AutoSize = false;
			this.numRightWidth.DecimalPlaces = 2;
			this.numRightWidth.Dock = System.Windows.Forms.DockStyle.Fill;
			this.numRightWidth.Location = new System.Drawing.Point(159, 133);
			this.numRightWidth.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.numRightWidth.Name = "numRightWidth";
			// 
			// 
			// 
			this.numRightWidth.RootElement.MinSize = new System.Drawing.Size(0, 0);
			this.numRightWidth.Size = new System.Drawing.Size(92, 26);
			this.numRightWidth.TabIndex = 11;
			this.numRightWidth.TabStop = false;
			// 
			// numLeftWidth
			// 
			this.numLeftWidth.AutoSize = false;
			this.numLeftWidth.DecimalPlaces = 2;
			this.numLeftWidth.Dock = System.Windows.Forms.DockStyle.Fill;
			this.numLeftWidth.Location = new System.Drawing.Point(159, 169);
			this.numLeftWidth.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.numLeftWidth.Name = "numLeftWidth";
			// 
			// 
			// 
			this.numLeftWidth.RootElement.MinSize = new System.Drawing.Size(0, 0);
			this.numLeftWidth.Size = new System.Drawing.Size(92, 27);
			this.numLeftWidth.TabIndex = 12;
			this.numLeftWidth.TabStop = false;
			// 
			// radLabel5
			// 
			this.radLabel5.Location = new System.Drawing.Point(0, 33);
			this.radLabel5.Margin = new System.Windows.Forms.Padding(0, 5, 4, 5);
			this.radLabel5.Name = "radLabel5";
			this.radLabel5.Size = new System.Drawing.Size(42, 18);
			this.radLabel5.TabIndex = 13;
			this.radLabel5.Text = "Border:";
			// 
			// ctlBorderStyle
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.tlpMain);
			this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.Name = "ctlBorderStyle";
			this.Size = new System.Drawing.Size(255, 201);
			this.tlpMain.ResumeLayout(false);
			this.tlpMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chbDrawBorder)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblColor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numBotWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numTopWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numRightWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numLeftWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
