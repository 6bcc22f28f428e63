/*
 * Tree node element that builds a CustomContentElement for its content and is themed like a
 * standard TreeNodeElement.
 */
using System;
using CommonObjects;
using Telerik.WinControls.UI;

namespace M4.JALVANEX.Baskets.Controls
{
	public class CustomTreeNodeElement : TreeNodeElement
	{
		#region Properties

		protected override Type ThemeEffectiveType
		{
			get { return typeof(TreeNodeElement); }
		}

		#endregion

		#region Methods
		
		protected override TreeNodeContentElement CreateContentElement()
		{
			return new CustomContentElement();
		}

		#endregion
	}
}
