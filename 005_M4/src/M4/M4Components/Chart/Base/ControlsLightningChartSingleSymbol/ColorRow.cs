/*
 * Edits one color-scheme row: a boundary value entered as a fraction, a percent or a nominal
 * number, plus a line color and a point color. ActiveField picks which input is live,
 * GetColorSchemeRow reads the first enabled one, and SetColorSchemeRow writes back into the input
 * chosen by Scale with the same 0, 1, 2 numbering. XmlColor carries the Color properties through
 * XmlSerializer as an HTML color string plus an optional Alpha attribute.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Windows.Forms;

namespace M4.M4Components.Chart.Base.ControlsLightningChartSingleSymbol
{
	public partial class ColorRow : UserControl
	{
		/// <summary>
		/// Spider-chart rows collapse columns 1 to 4 to zero width, leaving only the label and the
		/// point color; the fraction is preset to "0" so that, with the fraction box still enabled,
		/// GetColorSchemeRow returns Value 0.
		/// </summary>
		public ColorRow(int i, bool IsSpiderChart)
		{
			InitializeComponent();
			lblValue.Text += " " + i;
			if (IsSpiderChart)
			{
				tlpPanel.ColumnStyles[1].SizeType = System.Windows.Forms.SizeType.Absolute;
				tlpPanel.ColumnStyles[1].Width = 0F;

				tlpPanel.ColumnStyles[2].SizeType = System.Windows.Forms.SizeType.Absolute;
				tlpPanel.ColumnStyles[2].Width = 0F;

				tlpPanel.ColumnStyles[3].SizeType = System.Windows.Forms.SizeType.Absolute;
				tlpPanel.ColumnStyles[3].Width = 0F;

				tlpPanel.ColumnStyles[4].SizeType = System.Windows.Forms.SizeType.Absolute;
				tlpPanel.ColumnStyles[4].Width = 0F;

				txtFraction.Text = "0";
			}
		}

		public ColorRow(string i)
		{
			InitializeComponent();
			lblValue.Text = i + " Value";
		}

		/// <summary>
		/// Read-only mode fixes both the fraction text and the percent to number and hides the
		/// nominal box; leaving it clears them to empty and 0.
		/// </summary>
		public void isReadOnlyRow(bool isReadOnly, int number)
		{
			if (isReadOnly)
			{
				txtFraction.Text = number.ToString();
				numProcent.Value = number;
			}
			else
			{
				txtFraction.Text = "";
				numProcent.Value = 0;
			}
			txtFraction.ReadOnly = isReadOnly;
			numProcent.ReadOnly = isReadOnly;
			numNominal.Visible = !isReadOnly;
		}

		/// <summary>
		/// Enables one input; any number other than 0, 1 or 2 leaves the enabled states unchanged.
		/// </summary>
		public void ActiveField(int number)
		{
			switch (number)
			{
				case 0:
					txtFraction.Enabled = true;
					numProcent.Enabled = false;
					numNominal.Enabled = false;
					break;
				case 1:
					txtFraction.Enabled = false;
					numProcent.Enabled = true;
					numNominal.Enabled = false;
					break;
				case 2:
					txtFraction.Enabled = false;
					numProcent.Enabled = false;
					numNominal.Enabled = true;
					break;
			}
		}

		public ColorSchemeRow GetColorSchemeRow()
		{
			ColorSchemeRow row = new ColorSchemeRow();
			// The first enabled input wins, in the order fraction, percent, nominal; until
			// ActiveField runs all three are enabled, so the fraction branch is taken.
			if (txtFraction.Enabled)
			{
				var fract = txtFraction.Text.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
				row.Fraction = txtFraction.Text;
				// Exactly one slash splits the text, e.g. "3/4" gives 0.75 and "5/0" gives 0;
				// without a slash only "0" and "100" are converted, and any other text leaves
				// Value at 0.
				if (fract.Length == 2)
				{
					row.Value = fract[1] != "0" ? Convert.ToDecimal(fract[0]) / Convert.ToDecimal(fract[1]) : 0;
				}
				else if (txtFraction.Text == "0" || txtFraction.Text == "100")
				{
					row.Value = Convert.ToDecimal(txtFraction.Text);
				}
			}
			else if (numProcent.Enabled)
			{
				// Percent is stored as a ratio, e.g. 25 becomes 0.25; SetColorSchemeRow multiplies
				// by 100 to reverse it.
				row.Value = numProcent.Value / 100;
			}
			else if (numNominal.Enabled)
			{
				row.Value = numNominal.Value;
			}
			row.Color = pnlColorLine.Value;
			row.ColorPoint = ctlColorPoint.Value;
			return row;
		}

		public void SetColorSchemeRow(ColorSchemeRow row, int Scale)
		{
			switch (Scale)
			{
				// Cases 0 and 1 undo an earlier isReadOnlyRow(true) before writing, and only the
				// input matching Scale receives the value.
				case 0:
					if (txtFraction.ReadOnly)
					{
						txtFraction.ReadOnly = false;
						numNominal.Visible = true;
					}
					txtFraction.Text = row.Fraction;
					break;
				case 1:
					if (numProcent.ReadOnly)
					{
						numProcent.ReadOnly = false;
						numNominal.Visible = true;
					}
					numProcent.Value = row.Value * 100;
					break;
				case 2:
					numNominal.Value = row.Value;
					break;
			}
			pnlColorLine.Value = row.Color;
			ctlColorPoint.Value = row.ColorPoint;
		}

		private void txtFraction_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{

		}
	}

	public class ColorScheme
	{
		public int Index2D3D { get; set; }
		public int Scale { get; set; }
		public string Name { get; set; }
		public string ColorObject { get; set; }
		public List<ColorSchemeRow> Rows { get; set; }
	}

	[Serializable]
	public class ColorSchemeRow
	{
		public string Fraction { get; set; }
		public decimal Value { get; set; }

		public double Value1 { get; set; }

		[XmlElement(Type = typeof(XmlColor))]
		public Color Color { get; set; }

		[XmlElement(Type = typeof(XmlColor))]
		public Color ColorPoint { get; set; }

		public ColorSchemeRow Clone()
		{
			return new ColorSchemeRow() { Fraction = this.Fraction, Value = this.Value, Color = this.Color };
		}
	}

	public class XmlColor
	{
		private Color color_ = Color.Black;

		public XmlColor() { }

		public XmlColor(Color c)
		{
			color_ = c;
		}

		public Color ToColor()
		{
			return color_;
		}

		public void FromColor(Color c)
		{
			color_ = c;
		}

		public static implicit operator Color(XmlColor x)
		{
			return x.ToColor();
		}

		public static implicit operator XmlColor(Color c)
		{
			return new XmlColor(c);
		}

		[XmlAttribute]
		public string Web
		{
			get
			{
				return System.Drawing.ColorTranslator.ToHtml(color_);
			}
			set
			{
				// ToHtml drops alpha, so the current alpha is kept here and Web and Alpha can be
				// read in either order; an unparsable string yields opaque black.
				try
				{
					if (Alpha == 255)
						color_ = System.Drawing.ColorTranslator.FromHtml(value);
					else
						color_ = Color.FromArgb(Alpha, System.Drawing.ColorTranslator.FromHtml(value));
				}
				catch (Exception)
				{
					color_ = Color.Black;
				}
			}
		}

		[XmlAttribute]
		public byte Alpha
		{
			get
			{
				return color_.A;
			}
			set
			{
				if (value != color_.A)
					color_ = Color.FromArgb(value, color_);
			}
		}

		/// <summary>
		/// Alpha is omitted when opaque; a new XmlColor starts as opaque black, so a missing
		/// attribute reads back as 255.
		/// </summary>
		public bool ShouldSerializeAlpha()
		{
			return Alpha < 255;
		}
	}
}
