/*
 * Shows a floating toolbar built from ToolBarButtonGroup controls; dialogType decides its
 * placement, its visibility and whether it can be pinned. The Add methods build the groups and
 * hook each button's CheckedChanged and Click. Nothing is laid out until the host first changes
 * visibility, when Initialize runs once and ends in LayOut. LayOut stacks the groups, sizes the
 * dialog, enlarges buttons near the last mouse point and moves the dialog to a spot set per
 * dialogType; it reruns on view changes and UpdateLayout. Tab on the host cycles the checked
 * command.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.UICommands;

namespace OblaLio.UserInterface.DxUI
{
	public class ToolBarDialog : ToolWatchDialog, IToolGuideDialog
	{
		/// <summary>
		/// Pixel metrics for one layout pass: each button gets BigButtonSize or SmallButtonSize by
		/// its ButtonSize, and PreHighLightSize is both the hit square and the size given to a
		/// button near the mouse.
		/// </summary>
		public struct Layout
		{
			/// <summary>
			/// In both presets PreHighLightSize equals the button size.
			/// </summary>
			public static ToolBarDialog.Layout BigLayoutMinimal = new ToolBarDialog.Layout(64, 64, 8, 12, 10, 10, 64);
			public static ToolBarDialog.Layout SmallLayoutMinimal = new ToolBarDialog.Layout(32, 32, 5, 8, 10, 5, 32);
			public Layout(int bigButtonSize, int smallButtonSize, int buttonSpacing, int leftMargin, int topMargin, int groupSpacing, int preHighLightSize)
			{
				this.BigButtonSize = bigButtonSize;
				this.SmallButtonSize = smallButtonSize;
				this.ButtonSpacing = buttonSpacing;
				this.LeftMargin = leftMargin;
				this.TopMargin = topMargin;
				this.GroupSpacing = groupSpacing;
				this.PreHighLightSize = preHighLightSize;
			}
			
			public int BigButtonSize;
			
			public int SmallButtonSize;
			
			public int ButtonSpacing;
			
			public int LeftMargin;
			
			public int TopMargin;
			
			public int GroupSpacing;
			
			public int PreHighLightSize;
		}
		
		
		/// <summary>
		/// Dispose removes both host subscriptions again; this constructor leaves dialogType at the
		/// enum's default.
		/// </summary>
		public ToolBarDialog(GraphicsScene parent, string name) : base(parent)
		{
			this.Name = name;
			this.Parent.Host.VisibleChanged += this.parent_VisibleChanged;
			this.Parent.Host.KeyDown += this.parent_KeyDown;
            autoHide = false;
		}
		
		
		/// <summary>
		/// autoHide is readonly, so only a constructor can set it; this value replaces the false
		/// set by the chained constructor.
		/// </summary>
		public ToolBarDialog(GraphicsScene parent, string name, ToolBarDialogConfig config = ToolBarDialogConfig.Main, bool autoHide = false) : this(parent, name)
		{
			this.dialogType = config;
            this.autoHide = autoHide;
		}
		
		
		public ToolBarDialogConfig DialogType
		{
			get
			{
				return this.dialogType;
			}
		}
		
		
		public bool IsRootToolBar
		{
			get
			{
				return this.dialogType == ToolBarDialogConfig.Main || this.dialogType == ToolBarDialogConfig.Panels || this.dialogType == ToolBarDialogConfig.TopLevel || this.dialogType == ToolBarDialogConfig.Display;
			}
		}

		public bool IsLastUsedToolBar
		{
			get
			{
				return this.dialogType == ToolBarDialogConfig.SketchLastUsed || this.dialogType == ToolBarDialogConfig.EditLastUsed || this.dialogType == ToolBarDialogConfig.SetupLastUsed || this.dialogType == ToolBarDialogConfig.LearnLastUsed;
			}
		}
		
		
		public bool SupportMouseOverExpand
		{
			get
			{
				return this.dialogType == ToolBarDialogConfig.Main || this.dialogType == ToolBarDialogConfig.Panels;
			}
		}
		
		
		/// <summary>
		/// Root and last-used toolbars can never be pinned: the getter reports false for them and
		/// the setter stores false whatever it is given.
		/// </summary>
		public bool Pinned
		{
			get
			{
				bool result;
				if (this.IsRootToolBar || this.IsLastUsedToolBar)
				{
					result = false;
				}
				else
				{
					result = this.pinned;
				}
				return result;
			}
			set
			{
				if (this.IsRootToolBar || this.IsLastUsedToolBar)
				{
					this.pinned = false;
				}
				else
				{
					this.pinned = value;
				}
			}
		}
		
		
		public UICommand LastUsedCommand
		{
			get
			{
				return this.lastUsedCommand;
			}
			set
			{
				this.lastUsedCommand = value;
			}
		}
		
		
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					this.RemoveHandlers();
					this.Parent.Host.VisibleChanged -= this.parent_VisibleChanged;
					this.Parent.Host.KeyDown -= this.parent_KeyDown;
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		
		
		private void RemoveHandlers()
		{
			foreach (ToolBarButtonGroup toolBarButtonGroup in this.ButtonGroups)
			{
				foreach (ToolBarButton toolBarButton in toolBarButtonGroup.Buttons)
				{
					toolBarButton.CheckedChanged -= this.button_CheckedChanged;
					toolBarButton.Click -= this.button_Click;
				}
			}
		}
		
		
		/// <summary>
		/// Detaches button handlers first, while the groups are still in Controls and ButtonGroups
		/// can find them.
		/// </summary>
		public override void RemoveAllControls()
		{
			this.RemoveHandlers();
			base.RemoveAllControls();
		}
		
		
		
		/// <summary>
		/// Recomputed on each access by filtering Controls, so newly added groups appear at once
		/// and other control types are ignored.
		/// </summary>
		private IList<ToolBarButtonGroup> ButtonGroups
		{
			get
			{
				return ListHelper.Filter<Control, ToolBarButtonGroup>(this.Controls);
			}
		}
		
		
		private void parent_VisibleChanged(object sender, EventArgs e)
		{
			if (!this.initialized)
			{
				this.Initialize();
				this.initialized = true;
			}
			// Unsigned range check: dialogType - Sketch from 0 to 3 matches Sketch and the next
			// three values in declaration order, which are hidden. Values below Sketch wrap to
			// large numbers and are shown. This runs on every host change, shown or hidden.
			if ((uint)(this.dialogType - ToolBarDialogConfig.Sketch) <= 3u)
			{
				this.Visible = false;
			}
			else
			{
				this.Visible = true;
			}
		}
		
		
		protected virtual void parent_KeyDown(object sender, KeyEventArgs e)
		{
			if (!e.Handled && this.Parent.Visible && this.Visible && !ApplicationHelper.IsJournalRunning && e.KeyCode == Keys.Tab)
			{
				// Collects the enabled buttons in group order and remembers the checked one; if
				// several are checked, the last one wins.
				List<ToolBarButton> enabledButtons = new List<ToolBarButton>();
				ToolBarButton checkedButton = null;
				foreach (ToolBarButtonGroup toolBarButtonGroup in this.ButtonGroups)
				{
					foreach (ToolBarButton button in toolBarButtonGroup.Buttons)
					{
						if (button.Command.Checked)
						{
							checkedButton = button;
						}
						if (button.Command.Enabled)
						{
							enabledButtons.Add(button);
						}
					}
				}
				if (checkedButton != null && enabledButtons.Count > 1)
				{
					string commandName;
					// Moves to the next enabled button, wrapping: with enabled A, B, C and C
					// checked, A runs. A disabled checked button gives IndexOf -1, so the first
					// enabled button runs.
					if (enabledButtons.IndexOf(checkedButton) != enabledButtons.Count - 1)
					{
						commandName = enabledButtons[enabledButtons.IndexOf(checkedButton) + 1].Command.CommandName;
					}
					else
					{
						commandName = enabledButtons[0].Command.CommandName;
					}
					UICommandManager.Instance.ExecuteUICommand(commandName);
					InteractionWindow.ActiveWindow.SetHandleCursor();
					e.Handled = true;
				}
			}
		}
		
		
		/// <summary>
		/// Initialize ends in LayOut, which returns without changing size or location when no
		/// groups are left.
		/// </summary>
		public void Rebuild()
		{
			this.RemoveAllControls();
			this.Initialize();
		}
		
		
		private void Initialize()
		{
			switch (this.dialogType)
			{
			case ToolBarDialogConfig.Main:
				break;
			case ToolBarDialogConfig.Sketch:
				break;
			case ToolBarDialogConfig.Edit:
				break;
			case ToolBarDialogConfig.Setup:
				break;
			case ToolBarDialogConfig.Learn:
				break;
			case ToolBarDialogConfig.Panels:
				break;
			case ToolBarDialogConfig.SketchLastUsed:
				break;
			case ToolBarDialogConfig.EditLastUsed:
				break;
			case ToolBarDialogConfig.SetupLastUsed:
				break;
			case ToolBarDialogConfig.LearnLastUsed:
				break;
			case ToolBarDialogConfig.TopLevel:
				break;
			case ToolBarDialogConfig.Display:
				break;
			}
			this.LayOut();
		}
		
		
		protected override void OnMouseLeave()
		{
			base.OnMouseLeave();
		}
		
		
		
		/// <summary>
		/// Set in OnMouseMove; disabled buttons count here, unlike in ContainsPoint.
		/// </summary>
		public bool IsInButton { get; private set; }
		
		
		public void UpdateLayout()
		{
			this.LayOut();
		}
		
		
		/// <summary>
		/// Subtracts dialogX and dialogY to get dialog-local coordinates; only points on an enabled
		/// button count, not the gaps between buttons.
		/// </summary>
		public bool ContainsPoint(Point pt)
		{
			pt = new Point(pt.X - this.dialogX, pt.Y - this.dialogY);
			if (this.ContainsInternal(pt))
			{
				foreach (ToolBarButtonGroup toolBarButtonGroup in this.ButtonGroups)
				{
					foreach (ToolBarButton toolBarButton in toolBarButtonGroup.Buttons)
					{
						if (((Control)toolBarButton).Enabled && ((Control)toolBarButton).BoundingBox.Contains(pt))
						{
							return true;
						}
					}
				}
			}
			return false;
		}
		
		
		private bool ContainsInternal(Point point)
		{
			return point.X >= 0 && point.X < base.Size.Width && point.Y >= 0 && point.Y < base.Size.Height;
		}
		
		
		/// <summary>
		/// Same bounds as ContainsInternal, extended 90 pixels left of the dialog's origin, so an
		/// auto-hiding toolbar stays open while the pointer is in that strip.
		/// </summary>
		private bool IsInExpanedArea(Point point)
		{
			return point.X >= -90 && point.X < base.Size.Width && point.Y >= 0 && point.Y < base.Size.Height;
		}
		
		
		protected override void OnMouseMove(Point point)
		{
			base.OnMouseMove(point);
			// Hides toolbars that can be pinned but aren't once the pointer leaves the expanded
			// area; root and last-used toolbars stay visible.
			if (!this.pinned && !this.IsRootToolBar && !this.IsLastUsedToolBar && !this.IsInExpanedArea(point))
			{
				this.Visible = false;
			}
			// Also runs for the first move outside, because lastMousePoint is still inside; that
			// stores the outside point, so later outside moves are skipped.
			if (this.ContainsInternal(point) || this.ContainsInternal(this.lastMousePoint))
			{
				this.lastMousePoint = point;
				bool isInButton = false;
				foreach (ToolBarButtonGroup toolBarButtonGroup in this.ButtonGroups)
				{
					foreach (ToolBarButton toolBarButton in toolBarButtonGroup.Buttons)
					{
						if (((Control)toolBarButton).BoundingBox.Contains(point))
						{
							isInButton = true;
						}
					}
				}
				this.IsInButton = isInButton;
			}
		}
		
		
		/// <summary>
		/// bigButton is left out of LayOut's pre-highlighting; unchecking a button does not clear
		/// it.
		/// </summary>
		private void button_CheckedChanged(object sender, EventArgs e)
		{
			ToolBarButton toolBarButton = sender as ToolBarButton;
			if (toolBarButton.Checked)
			{
				this.bigButton = toolBarButton;
			}
		}
		
		
		/// <summary>
		/// With autoHide set, any button click unpins and hides the dialog.
		/// </summary>
		private void button_Click(object sender, EventArgs e)
		{
			if (this.autoHide)
			{
				this.pinned = false;
				this.Visible = false;
			}
		}
		
		
		/// <summary>
		/// Panels, TopLevel and Display positions depend on the host's client width, so a view move
		/// or resize reruns LayOut.
		/// </summary>
		protected override void ViewLocationOrSizeChanged(object sender, EventArgs e)
		{
			this.LayOut();
		}
		
		
		protected override void ActiveViewChanged(object sender, ValueChangedEventArgs<GraphicsScene> e)
		{
			if (e.OldValue != null)
			{
				e.OldValue.UpdateScene(UpdateSceneType.Default, false, false);
			}
		}
		
		
		private void LayOut()
		{
			// A group can be empty when all its commands were invisible; then nothing is laid out.
			if (this.ButtonGroups.Count != 0 && CollectionHelper.GetFirstMember<ToolBarButtonGroup>(this.ButtonGroups).Buttons.Count != 0)
			{
				Rectangle clientRectangle = this.Parent.ClientRectangle;
				// One preset serves the whole dialog, chosen by the first button: Small or
				// SmallBlankBg picks the small preset, anything else the big one.
				ToolBarDialog.Layout layout = (CollectionHelper.GetFirstMember<ToolBarButton>(CollectionHelper.GetFirstMember<ToolBarButtonGroup>(this.ButtonGroups).Buttons).ButtonSize == ToolBarButtonSize.Small || CollectionHelper.GetFirstMember<ToolBarButton>(CollectionHelper.GetFirstMember<ToolBarButtonGroup>(this.ButtonGroups).Buttons).ButtonSize == ToolBarButtonSize.SmallBlankBg) ? ToolBarDialog.Layout.SmallLayoutMinimal : ToolBarDialog.Layout.BigLayoutMinimal;
				int maxWidth = 0;
				int groupTop = layout.TopMargin;
				base.Location = new Point(0, 0);
				foreach (ToolBarButtonGroup toolBarButtonGroup in this.ButtonGroups)
				{
					toolBarButtonGroup.Location = new Point(layout.LeftMargin, groupTop);
					toolBarButtonGroup.LayOut(layout);
					maxWidth = Math.Max(toolBarButtonGroup.Size.Width, maxWidth);
					groupTop += toolBarButtonGroup.Size.Height + layout.GroupSpacing;
				}
				// The height equals groupTop, keeping one trailing GroupSpacing: one big-layout
				// group 144 wide and 64 high gives groupTop 84 and a size of 168 by 84.
				int height = groupTop - layout.TopMargin;
				base.Size = new Size(maxWidth + 2 * layout.LeftMargin, height + layout.TopMargin);
				Point mappedPoint = this.lastMousePoint;
				ToolGuidePosition toolGuidePosition = UserSettings.Default.ToolGuidePosition;
				// TopLeft mirrors X across the width, BottomRight swaps the axes and mirrors,
				// BottomLeft only swaps, and other positions use the point unchanged.
				switch (toolGuidePosition)
				{
				case ToolGuidePosition.TopLeft:
					mappedPoint = new Point(base.Size.Width - this.lastMousePoint.X, this.lastMousePoint.Y);
					break;
				case ToolGuidePosition.BottomRight:
					mappedPoint = new Point(base.Size.Width - this.lastMousePoint.Y, this.lastMousePoint.X);
					break;
				case ToolGuidePosition.BottomLeft:
					mappedPoint = new Point(this.lastMousePoint.Y, this.lastMousePoint.X);
					break;
				}
				foreach (ToolBarButtonGroup toolBarButtonGroup2 in this.ButtonGroups)
				{
					foreach (ToolBarButton toolBarButton in toolBarButtonGroup2.Buttons)
					{
						if (toolBarButton != this.bigButton && ((Control)toolBarButton).Enabled)
						{
							int x = mappedPoint.X - ((Control)toolBarButton).Location.X;
							int y = mappedPoint.Y - ((Control)toolBarButton).Location.Y;
							bool insideX = x >= 0 && x < layout.PreHighLightSize;
							bool insideY = y >= 0 && y < layout.PreHighLightSize;
							// A button is enlarged when the mapped point lies in the square from
							// its top-left corner: a button at (12, 10) with the point at (40, 30)
							// gives 28 and 20, both under 64.
							if (insideX && insideY)
							{
								((Control)toolBarButton).Size = new Size(layout.PreHighLightSize, layout.PreHighLightSize);
							}
						}
					}
				}
				if (this.dialogType == ToolBarDialogConfig.Display)
				{
					foreach (ToolBarButtonGroup toolBarButtonGroup3 in this.ButtonGroups)
					{
						int buttonIndex = 0;
						foreach (ToolBarButton toolBarButton2 in toolBarButtonGroup3.Buttons)
						{
							// Display toolbars stagger their buttons: indices 0, 2, 4 and so on in
							// each group move up by half their height.
							if (buttonIndex % 2 == 0)
							{
								((Control)toolBarButton2).Location = new Point(((Control)toolBarButton2).Location.X, ((Control)toolBarButton2).Location.Y - toolBarButton2.Height / 2);
							}
							buttonIndex++;
						}
					}
				}
				int baseTop = layout.TopMargin + 8;
				base.Location = new Point(0, baseTop);
				// Types not listed, such as Main, stay at (0, baseTop). The side toolbars step
				// down by 37, Panels is right-aligned, and TopLevel and Display are centered
				// horizontally.
				switch (this.dialogType)
				{
				case ToolBarDialogConfig.Sketch:
					base.Location = new Point(79, baseTop);
					break;
				case ToolBarDialogConfig.SketchLastUsed:
					base.Location = new Point(71, baseTop);
					break;
				case ToolBarDialogConfig.Edit:
					base.Location = new Point(79, baseTop + 37);
					break;
				case ToolBarDialogConfig.EditLastUsed:
					base.Location = new Point(71, baseTop + 74);
					break;
				case ToolBarDialogConfig.Setup:
					base.Location = new Point(79, baseTop + 111);
					break;
				case ToolBarDialogConfig.SetupLastUsed:
					base.Location = new Point(71, baseTop + 148);
					break;
				case ToolBarDialogConfig.Learn:
					base.Location = new Point(79, baseTop + 185);
					break;
				case ToolBarDialogConfig.LearnLastUsed:
					base.Location = new Point(71, baseTop + 222);
					break;
				case ToolBarDialogConfig.Panels:
					base.Location = new Point(clientRectangle.Width - base.Size.Width, baseTop);
					break;
				case ToolBarDialogConfig.TopLevel:
					base.Location = new Point(clientRectangle.Width / 2 - base.Size.Width / 2, -5);
					break;
				case ToolBarDialogConfig.Display:
					base.Location = new Point(clientRectangle.Width / 2 - base.Size.Width / 2, 32);
					break;
				}
			}
		}
		
		
		
		public void AddButton(UICommand command)
		{
			this.AddButton(command, ToolBarButtonSize.Large);
		}



		public void AddButtons(ICollection<UICommand> commands)
		{
			this.AddButtons(commands, ToolBarButtonSize.Large);
		}



		public void AddButtonGroup(ICollection<UICommand> commands)
		{
			this.AddButtonGroup(commands, ButtonGroupAlignment.Horizontal, ToolBarButtonSize.Large);
		}



		public void AddButtonGroup(ICollection<UICommand> commands, ButtonGroupAlignment alignment)
		{
			this.AddButtonGroup(commands, alignment, ToolBarButtonSize.Large);
		}



		public void AddButtonGroup(ICollection<UICommand> commands, int numColumns, int numRows)
		{
			this.AddButtonGroup(commands, numColumns, numRows, ToolBarButtonSize.Large);
		}



		/// <summary>
		/// Each command gets its own one-button group, so AddButtons stacks one group per command.
		/// </summary>
		public void AddButton(UICommand command, ToolBarButtonSize size)
		{
			this.AddButtonGroup(new List<UICommand>(new UICommand[]
			{
				command
			}), size);
		}



		public void AddButtons(ICollection<UICommand> commands, ToolBarButtonSize size)
		{
			foreach (UICommand command in commands)
			{
				this.AddButton(command, size);
			}
		}



		public void AddButtonGroup(ICollection<UICommand> commands, ToolBarButtonSize size)
		{
			this.AddButtonGroup(commands, ButtonGroupAlignment.Horizontal, size);
		}



		/// <summary>
		/// Column or row counts include invisible commands, which leave unused slots.
		/// </summary>
		public void AddButtonGroup(ICollection<UICommand> commands, ButtonGroupAlignment alignment, ToolBarButtonSize size)
		{
			if (alignment == ButtonGroupAlignment.Horizontal)
			{
				this.AddButtonGroup(commands, commands.Count, 1, size);
			}
			else
			{
				this.AddButtonGroup(commands, 1, commands.Count, size);
			}
		}



		public void AddButtonGroup(ICollection<UICommand> commands, int numColumns, int numRows, ToolBarButtonSize size)
		{
			// Null or empty input adds nothing. Invisible commands get no button, and the last
			// checked command becomes bigButton.
			if (commands != null && commands.Count != 0)
			{
				ToolBarButtonGroup toolBarButtonGroup = new ToolBarButtonGroup(this, numColumns, numRows);
				foreach (UICommand uicommand in commands)
				{
					if (uicommand.Visible)
					{
						ToolBarButton toolBarButton = toolBarButtonGroup.AddButton(uicommand, size);
						if (uicommand.Checked)
						{
							this.bigButton = toolBarButton;
						}
					}
				}
				// These two subscriptions are exactly what RemoveHandlers undoes.
				foreach (ToolBarButton toolBarButton2 in toolBarButtonGroup.Buttons)
				{
					toolBarButton2.CheckedChanged += this.button_CheckedChanged;
					toolBarButton2.Click += this.button_Click;
				}
				this.AddControl(toolBarButtonGroup);
			}
		}
		
		
		private bool initialized;
		
		
		private bool pinned;
		
		
		private UICommand lastUsedCommand;
		
		
		private ToolBarButton bigButton;
		
		
		/// <summary>
		/// The last point inside the dialog, or the first point just outside it; pre-highlighting
		/// measures from here.
		/// </summary>
		private Point lastMousePoint;
		
		
		private readonly ToolBarDialogConfig dialogType;
		
		
		private readonly bool autoHide;
	}
}
