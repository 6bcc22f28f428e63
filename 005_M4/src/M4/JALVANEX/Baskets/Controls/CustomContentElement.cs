/*
 * Tree node content that lays out a 20 by 20 button before the node text, used as a colour swatch.
 * The owner sets ShowButton and ButtonBackColor, then calls Synchronize to apply them.
 */
using System;
using System.Drawing;
using CommonObjects;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4.JALVANEX.Baskets.Controls
{
	public class CustomContentElement : TreeNodeContentElement
	{
		#region Private Variables

		LightVisualElement _textElement;
		RadButtonElement _buttonElement;

		#endregion

		#region Properties
		
		public bool ShowButton { get; set; }
		public Color ButtonBackColor
		{
			get
			{
				// Before the child elements exist, reads return Color.Empty and writes are
				// dropped.
				if(_buttonElement != null)
				{
					return _buttonElement.ButtonFillElement.BackColor;
				}
				return Color.Empty;
			}
			set
			{
				if (_buttonElement != null)
				{
					_buttonElement.ButtonFillElement.BackColor = value;
				}
			}
		}

		/// <summary>
		/// Reporting the base type lets themes written for TreeNodeContentElement style this
		/// element too.
		/// </summary>
		protected override Type ThemeEffectiveType
		{
			get
			{
				return typeof(TreeNodeContentElement);
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// Relies on CreateChildElements having built both children. A collapsed button takes no
		/// layout space, so the text moves left.
		/// </summary>
		public override void Synchronize()
		{
			_textElement.Text = NodeElement.Data.Text;
			_buttonElement.Visibility = ShowButton ? ElementVisibility.Visible : ElementVisibility.Collapsed;
		}

		protected override void CreateChildElements()
		{
			var element = new StackLayoutElement();

			element.StretchHorizontally = true;
			element.StretchVertically = true;

			_buttonElement = new RadButtonElement();
			_buttonElement.Click += buttonElement_Click;

			_buttonElement.StretchHorizontally = false;
			_buttonElement.AutoSize = false;
			_buttonElement.Size = new Size(20, 20);

			element.Children.Add(_buttonElement);

			_textElement = new LightVisualElement();
			element.Children.Add(_textElement);

			this.Children.Add(element);
		}

		#endregion

		void buttonElement_Click(object sender, EventArgs e)
		{
			
		}
	}
}
