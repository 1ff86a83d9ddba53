using System;
using System.Windows.Forms;

using DevComponents.DotNetBar;

namespace OblaLio.Ribbon
{
	/// <summary>
	/// Hosts an arbitrary WinForms control and resizes the hosted control, not the item, when
	/// anchored right with a preferred width.
	/// </summary>
	internal class AutoSizeControlContainerItem : ControlContainerItem, IAutoSizeItem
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
				// measuring them, summing their widths, and binary searching to see if there's space for the control container item
				// to reclaim space to fit slightly more width.
				// 
				// However, until this is done there's no concept of a 'PreferredWidth' for the item - a lot of the layout code
				// assumes that it can just query the width of an item without worrying about this context -
				// and so replacing that behaviour would involve adding a lot of extra fiddly handling around the item container etc.
				// 
				// Until a case comes up where this is actually needed, it would probably be better just to reuse the same 'preferred width'
				// on the containing control regardless of available space
				return;

			// The hosted control's own location and width are used, so it must be non-null before
			// this runs.
			Control containedControl = this.Control;
			int availableSpaceRightOfItem = availableWidth - containedControl.Location.X;

			// Same clamp as the other items: at least 30 pixels, at most PreferredWidth, otherwise
			// the space right of the control; e.g. 600 available, control at X=520, preferred 200
			// gives 80.
			containedControl.Width = Math.Max(minimumWidth, Math.Min(availableSpaceRightOfItem, this.PreferredWidth.Value));
		}
	}
}
