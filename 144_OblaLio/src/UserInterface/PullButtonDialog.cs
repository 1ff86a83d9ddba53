/*
 * Base for pull-tool dialogs that show a row of tool option buttons. AddButton creates buttons in
 * the order it is called, passing the current count as each button's index. SetButtonLocation then
 * lays them out left to right from a given point.
 */
using System.Collections.Generic;
using System.Drawing;

using OblaLio.UICommands;
using OblaLio.UserInterface.DxUI;

namespace OblaLio.UserInterface
{
	internal abstract class PullButtonDialog : PullDialog
	{				
		const int buttonSpacing = 3;
		const int offsetX = 15;
		const int offsetY = 30;

		readonly List<ToolOptionButton> buttons = new List<ToolOptionButton>();
		protected PullButtonDialog(GraphicsScene view, PullTool pullTool) : base(view, pullTool) { }

		protected ToolOptionButton[] Buttons
		{
			// Returns a new array, so callers cannot add to or remove from the internal list.
			get { return buttons.ToArray(); }
		}

		protected void AddButton(UICommand command)
		{
			var button = ToolOptionButton.AddButton(this, command, this.buttons.Count, 0, 0, ToolOptionButtonSize.Normal, true);
			this.buttons.Add(button);
		}

		protected void SetButtonLocation(Point location)
		{
			// The row starts 15 right and 30 below location; each later button sits its
			// predecessor's width plus 3 further right. For example, at (100,100) with 24-wide
			// buttons, x is 115, then 142.
			Point buttonPosition = new Point(location.X + offsetX, location.Y + offsetY);
			foreach (var button in this.buttons)
			{
				button.Location = buttonPosition;
				buttonPosition.Offset(button.Width + PullButtonDialog.buttonSpacing, 0);
			}
		}
	}
}
