using System;
using System.Windows.Forms;

using DevComponents.DotNetBar;

namespace OblaLio.Ribbon
{
	/// <summary>
	/// Slider variant of the right-anchored auto-size items; unlike the others it measures from its
	/// item bounds rather than a hosted control.
	/// </summary>
	internal class AutoSizeSliderItem : SliderItem, IAutoSizeItem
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
				// measuring them, summing their widths, and binary searching to see if there's space for the slider item
				// to reclaim space to fit slightly more width.
				// 
				// However, until this is done there's no concept of a 'PreferredWidth' for the item - a lot of the layout code
				// assumes that it can just query the width of an item without worrying about this context -
				// and so replacing that behaviour would involve adding a lot of extra fiddly handling around the item container etc.
				// 
				// Until a case comes up where this is actually needed, it would probably be better to add an initial
				// PreferredWidth to the slider in XML instead (this information should already exist in the designers)
				return;

			// Bounds.Left is the item's own position on the ribbon, e.g. 700 available with
			// Left=640 leaves 60.
			int availableSpaceRightOfItem = availableWidth - this.Bounds.Left;

			// Never narrower than 30 pixels even when nothing is left, and never wider than
			// PreferredWidth.
			this.Width = Math.Max(minimumWidth, Math.Min(availableSpaceRightOfItem, this.PreferredWidth.Value));
		}
	}
}
