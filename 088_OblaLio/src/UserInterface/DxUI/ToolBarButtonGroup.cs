/*
 * Arranges toolbar buttons in a grid of columns and rows. Buttons are created through the group's
 * parent dialog and kept in Buttons in the order they are added. LayOut then places and sizes them
 * row by row from the group's own Location and sets the group's Size to the grid's extent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.UICommands;

namespace OblaLio.UserInterface.DxUI
{
	internal class ToolBarButtonGroup : Control
	{
		
		public IList<ToolBarButton> Buttons;
		
		
		public int ButtonsWide;
		
		
		public int ButtonsHigh;


		public ToolBarButton AddButton(UICommand command, ToolBarButtonSize size = ToolBarButtonSize.Large)
		{
			ToolBarButton toolBarButton = ToolBarButton.AddButton(this.Parent, command, 1000 + this.Buttons.Count, 0, 0, size);
			this.Buttons.Add(toolBarButton);
			// When the grid is full, the row count grows to hold every button, rounding up: with 3
			// columns, a fourth button gives (4 + 3 - 1) / 3 = 2 rows.
			if (this.Buttons.Count > this.ButtonsHigh * this.ButtonsWide)
			{
				this.ButtonsHigh = (this.Buttons.Count + this.ButtonsWide - 1) / this.ButtonsWide;
			}
			return toolBarButton;
		}
		
		
		public ToolBarButtonGroup(Dialog parent, int buttonsWide, int buttonsHigh) : base(parent)
		{
			this.controlType = ControlType.ToolBarButtonGroup;
			this.Buttons = new List<ToolBarButton>();
			this.ButtonsWide = buttonsWide;
			this.ButtonsHigh = buttonsHigh;
		}
		
		
		public IEnumerable<UICommand> UICommands
		{
			get
			{
				foreach (ToolBarButton toolBarButton in this.Buttons)
				{
					yield return toolBarButton.Command;
				}
				
				yield break;
			}
		}

		
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					foreach (ToolBarButton toolBarButton in this.Buttons)
					{
						toolBarButton.Dispose();
					}
					this.Buttons.Clear();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		
		
		/// <summary>
		/// The group never claims a point itself; the owning dialog hit-tests its buttons' bounding
		/// boxes instead.
		/// </summary>
		public override bool ContainsPoint(Point pt)
		{
			return false;
		}
		
		
		/// <summary>
		/// Yields 0 to max - 1, or the same indices backwards: max 3 reversed gives 2, 1, 0, and
		/// max 0 yields nothing.
		/// </summary>
		private static IEnumerable<int> WalkIndices(int max, bool reverse)
		{
			int i;
			int previous;
			if (reverse)
			{
				for (i = max - 1; i >= 0; i = previous - 1)
				{
					yield return i;
					previous = i;
				}
			}
			else
			{
				for (i = 0; i < max; i = previous + 1)
				{
					yield return i;
					previous = i;
				}
			}
			yield break;
		}
		
		
		public void LayOut(ToolBarDialog.Layout layout)
		{
			int x = 0;
			int y = 0;
			int maxWidth = 0;
			ToolGuidePosition toolGuidePosition = UserSettings.Default.ToolGuidePosition;
			for (int i = 0; i < this.ButtonsHigh; i++)
			{
				int rowHeight = 0;
				// With the TopLeft or BottomRight guide position the columns are walked backwards,
				// so a row's last button is placed leftmost.
				bool reverse = this.ButtonsWide > 1 && (toolGuidePosition == ToolGuidePosition.TopLeft || toolGuidePosition == ToolGuidePosition.BottomRight);
				foreach (int index in WalkIndices(this.ButtonsWide, reverse))
				{
					int buttonIndex = index + this.ButtonsWide * i;
					// Slots past the last button are skipped, which leaves the final row short.
					if (buttonIndex < this.Buttons.Count)
					{
						ToolBarButton toolBarButton = this.Buttons[buttonIndex];
						int yOffset = 0;
						((Control)toolBarButton).Location = new Point(x + base.Location.X, y + base.Location.Y - yOffset);
						int buttonSize = toolBarButton.ButtonSize == ToolBarButtonSize.Large ? layout.BigButtonSize : layout.SmallButtonSize;
						((Control)toolBarButton).Size = new Size(buttonSize, buttonSize);
						rowHeight = Math.Max(rowHeight, buttonSize);
						x += toolBarButton.Width + layout.ButtonSpacing;
					}
				}
				// x ends each row with one trailing spacing, which the width keeps and the height
				// drops: two 64-pixel buttons with spacing 8 give x 144 and y 72, so the size is
				// 144 by 64.
				maxWidth = Math.Max(maxWidth, x);
				x = 0;
				y += rowHeight + layout.ButtonSpacing;
			}
			base.Size = new Size(maxWidth, y - layout.ButtonSpacing);
		}
	}
}
