using System;

using DevComponents.DotNetBar;

namespace OblaLio.Ribbon
{
	/// <summary>
	/// Ribbon combo box that, when anchored right with a preferred width, shrinks to whatever space
	/// is left between its left edge and the available width.
	/// </summary>
	internal class AutoSizeComboBoxItem : ComboBoxItem, IAutoSizeItem
	{
		private bool anchorRight;
		private int? preferredWidth;

		private const int minimumWidth = 30; // pixels

		public bool AnchorRight { get { return this.anchorRight; } set { this.anchorRight = value; } }

		public int? PreferredWidth { get { return this.preferredWidth; } set { this.preferredWidth = value; } }

		public void ResizeToFit(int availableWidth)
		{
			if (!this.anchorRight)
				return;

			if (!this.preferredWidth.HasValue)
				// Resizing to fit the available space in this case will involve looping through all of the remaining items on the ribbon,
				// measuring them, summing their widths, and binary searching to see if there's space for the combo box
				// to reclaim space to fit slightly more width.
				// 
				// However, until this is done there's no concept of a 'PreferredWidth' for the item - a lot of the layout code
				// assumes that it can just query the width of an item without worrying about this context -
				// and so replacing that behaviour would involve adding a lot of extra fiddly handling around the item container etc.
				// 
				// Until a case comes up where this is actually needed, it would probably be better just to reuse the same 'preferred width'
				// on the combo box regardless of available space
				return;

			// Width left from the combo's left edge, e.g. 500 available with the combo at X=380
			// leaves 120.
			int availableSpaceRightOfItem = availableWidth - this.ComboBoxEx.Location.X;

			// Clamped to [30, PreferredWidth]: with preferred 150 and 120 left it gets 120; with
			// only 10 left it still keeps 30 and overflows.
			this.ComboWidth = Math.Max(minimumWidth, Math.Min(availableSpaceRightOfItem, this.PreferredWidth.Value));
		}
	}
}
