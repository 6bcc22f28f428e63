using System;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using CutomUI;
using Telerik.WinControls.UI;

namespace M4
{
    /// <summary>
    /// Picks the symbol an expert advisor draws at its signals: a character, its font and its
    /// color. OK hands them back in SymbolProperties.
    /// </summary>
    public class frmFontDialog : RadForm
    {
        private RadLabel lblFont;
        private RadDropDownList cmbFonts;
        private RadLabel lblSymbol;
        private RadTextBox txtSymbol;
        private RadLabel lblColor;
        private ctlColorSelector ctlColor;
        private Label lblPreview;
        private RadButton btnOK;
        private RadButton btnCancel;

        /// <summary>
        /// The symbol shown when the dialog opens, and the one chosen after OK.
        /// </summary>
        public EADisplayProperties SymbolProperties
        {
            get
            {
                return new EADisplayProperties
                {
                    Type = EADisplayType.Symbol,
                    FontType = cmbFonts.Text,
                    Symbol = txtSymbol.Text,
                    Color = ctlColor.Value
                };
            }
            set
            {
                if (value == null)
                {
                    return;
                }

                cmbFonts.Text = value.FontType;
                txtSymbol.Text = value.Symbol;
                ctlColor.Value = value.Color;
                UpdatePreview();
            }
        }

        public frmFontDialog()
        {
            InitializeComponent();
            FormElement.TitleBar.TitlePrimitive.ForeColor = Color.White;
            Icon = IconHelper.ProgramIcon;

            using (var fonts = new InstalledFontCollection())
            {
                cmbFonts.Items.AddRange(fonts.Families.Select(f => f.Name));
            }
            cmbFonts.Text = new EADisplayProperties().FontType;
            txtSymbol.Text = "é";
            ctlColor.Value = Color.Green;
            UpdatePreview();
        }

        private void UpdatePreview()
        {
            lblPreview.Text = txtSymbol.Text;
            lblPreview.ForeColor = ctlColor.Value;
            if (!string.IsNullOrEmpty(cmbFonts.Text))
            {
                lblPreview.Font = new Font(cmbFonts.Text, 24F);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A symbol needs a character to draw.
            if (string.IsNullOrEmpty(txtSymbol.Text))
            {
                return;
            }

            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblFont = new RadLabel { Text = "Font", Location = new Point(12, 14), AutoSize = true };
            this.cmbFonts = new RadDropDownList { Location = new Point(70, 12), Size = new Size(200, 20) };
            this.lblSymbol = new RadLabel { Text = "Symbol", Location = new Point(12, 42), AutoSize = true };
            this.txtSymbol = new RadTextBox { Location = new Point(70, 40), Size = new Size(60, 20), MaxLength = 1 };
            this.lblColor = new RadLabel { Text = "Color", Location = new Point(12, 70), AutoSize = true };
            this.ctlColor = new ctlColorSelector { Location = new Point(70, 68), Size = new Size(60, 20) };
            this.lblPreview = new Label { Location = new Point(160, 40), Size = new Size(110, 50), TextAlign = ContentAlignment.MiddleCenter };
            this.btnOK = new RadButton { Text = "&OK", Location = new Point(100, 104), Size = new Size(80, 24) };
            this.btnCancel = new RadButton { Text = "&Cancel", Location = new Point(190, 104), Size = new Size(80, 24), DialogResult = DialogResult.Cancel };
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.cmbFonts.TextChanged += (s, e) => UpdatePreview();
            this.txtSymbol.TextChanged += (s, e) => UpdatePreview();

            this.ClientSize = new Size(284, 140);
            this.Controls.AddRange(new Control[] { lblFont, cmbFonts, lblSymbol, txtSymbol, lblColor, ctlColor, lblPreview, btnOK, btnCancel });
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Signal Symbol";
        }
    }
}
