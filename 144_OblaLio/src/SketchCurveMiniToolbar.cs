/*
 * Builds a mini toolbar for a sketch curve point that shows one button per non-null sketch
 * constraint or dimension on that point, with an image chosen by its type. Each button gets its
 * own copied UI command, named with a running index. That command's Execute handler deletes the
 * constraint or dimension kept in the button's Tag. Hovering a button highlights that constraint
 * and redraws the active view, while leaving or disposing the button clears the highlight. If an
 * equal-distance button was built, closing the toolbar removes the equal-distance helper
 * dimensions when the license flag is on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevComponents.DotNetBar;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.DCMSketch;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
	internal class SketchCurveMiniToolbar : DynamicMiniToolbar
	{
		private DynamicItemContainer subContainer;

		private ButtonItem subContainerButton;

		/// <summary>
		/// Buttons per row: with 4, created buttons 0–3 form the first row and 4–7 the second.
		/// </summary>
		private int numPerRow = 4;

		/// <summary>
		/// Set by BuildConstraintButtons when it builds an equal-distance button, and read by
		/// OnClosing to decide whether helper dimensions must be removed.
		/// </summary>
		private bool hasCreatedEqualDistance;

		public SketchCurveMiniToolbar()
		{
		}

		/// <summary>
		/// A curve point's toolbar: one delete button for each constraint and dimension on the point, in rows
		/// of numPerRow.
		/// </summary>
		public SketchCurveMiniToolbar(ICurvePoint point)
		{
			IDatum datum = point.GetParent<IDatum>();
			// A point without a datum parent gives an empty toolbar, and subContainer stays null.
			if (datum == null)
			{
				return;
			}
			List<IDCMConstraintProxy> constraints = DCMConstraintHelper.GetSketchConstraintsAndDimensions(datum, point)
				.Where(proxy => proxy != null)
				.Select(proxy => proxy.DCMHelper)
				.ToList();
			// No constraints means no sub-container is added at all.
			if (constraints.Count == 0)
			{
				return;
			}
			subContainer = new DynamicItemContainer();
			BuildConstraintButtons(constraints, subContainer);
			// Turning off collapse-on-click keeps the toolbar open after a delete, so several
			// constraints can be removed in turn; the clicked button is disabled instead.
			WalkSubItemsAndDisableCollapseOnClick(subContainer);
			ItemContainer.SubItems.Add(subContainer);
		}

		/// <summary>
		/// Copies text, hint, image, image resource and journal from the named base command into a
		/// new command called "&lt;base&gt;_&lt;id&gt;", so id 2 gives
		/// "AdvSkDeleteSingleConstraint_2". The new command is passed to UICommands.OverWrite and
		/// returned, which gives each button a separately named command with its own Execute
		/// handler.
		/// </summary>
		private UICommand GetInstancedCommand(string commandName, int id)
		{
			UICommand uICommand = UICommandManager.Instance.GetUICommand(commandName);
			UICommand uICommand2 = new UICommand();
			uICommand2.CommandName = string.Format("{0}_{1}", uICommand.CommandName, id);
			uICommand2.Text = uICommand.Text;
			uICommand2.Hint = uICommand.Hint;
			uICommand2.Image = uICommand.Image;
			uICommand2.ImageResource = uICommand.ImageResource;
			uICommand2.Journal = uICommand.Journal;
			UICommand uICommand3 = uICommand2;
			UICommandManager.Instance.UICommands.OverWrite(uICommand3);
			return uICommand3;
		}

		/// <summary>
		/// The sender is an instanced command, and its first component is the button whose Tag
		/// holds the proxy. The highlight is cleared and the button disabled before anything is
		/// deleted.
		/// </summary>
		private void advSkDeleteSingleConstraintCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
			if (activeWindow != null && uICommand.Components.FirstOrDefault() is ButtonItem buttonItem && buttonItem.Tag is ISketchConstraintProxy sketchConstraintProxy)
			{
				sketchConstraintProxy.IsHighlighted = false;
				buttonItem.Enabled = false;
				// Helper dimensions for equal distance are removed before the constraint itself is
				// deleted.
				if (sketchConstraintProxy.ConstraintType == ConstraintType.EqualDistance)
				{
					EqualDistanceConstraintHelper.RemoveDimensions();
				}
				// Dimensions are deleted through their presentations; plain constraints go through
				// a remove command run in the window's session.
				if (sketchConstraintProxy is ISketchDimensionProxy sketchDimensionProxy)
				{
					IList<IDimensionPresentation> list = DimensionHelper.GetDimensionPresentations(new List<ISketchDimensionProxy> { sketchDimensionProxy });
					if (!list.IsEmpty())
					{
						DeleteDCMDimensionCommand.Execute(activeWindow.RootContext, list);
						return;
					}
				}
				else
				{
					DCMRemoveConstraintCommand item = new DCMRemoveConstraintCommand(activeWindow.RootContext, sketchConstraintProxy);
					activeWindow.Session.ExecuteCommand(item);
				}
			}
		}

		private void advSkDeleteSingleConstraintButton_MouseEnter(object sender, EventArgs e)
		{
			IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
			ButtonItem buttonItem = (ButtonItem)sender;
			// Deleted proxies are skipped, so hovering over a button that is already used neither
			// highlights nor redraws.
			if (!(buttonItem.Tag is ISketchConstraintProxy sketchConstraintProxy) || sketchConstraintProxy.IsDeleted)
			{
				return;
			}
			sketchConstraintProxy.IsHighlighted = true;
			// Lets the selection tool's handler pick up the hovered button.
			if (activeWindow.ActiveTool is SelectionTool selectionTool && selectionTool.Handler != null)
			{
				selectionTool.Handler.UseButtonHoverToInitializeExternalHandler(buttonItem);
			}
			activeWindow.ActiveView.UpdateScene();
		}

		private void advSkDeleteSingleConstraintButton_MouseLeave(object sender, EventArgs e)
		{
			IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
			if (((ButtonItem)sender).Tag is ISketchConstraintProxy sketchConstraintProxy)
			{
				sketchConstraintProxy.IsHighlighted = false;
			}
			activeWindow.ActiveView.UpdateScene();
		}

		/// <summary>
		/// Wired to Disposed, so the highlight is also cleared when a button is disposed along with
		/// the toolbar.
		/// </summary>
		private void advSkDeleteSingleConstraintButton_ButtonClose(object sender, EventArgs e)
		{
			IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
			if (((ButtonItem)sender).Tag is ISketchConstraintProxy sketchConstraintProxy)
			{
				sketchConstraintProxy.IsHighlighted = false;
			}
			activeWindow.ActiveView.UpdateScene();
		}

		/// <summary>
		/// Recursive, so nested row containers and their buttons are all reached; every sub-item is
		/// cast to BaseItem.
		/// </summary>
		private void WalkSubItemsAndDisableCollapseOnClick(BaseItem item)
		{
			if (item != null)
			{
				item.AutoCollapseOnClick = false;
				foreach (object subItem in item.SubItems)
				{
					WalkSubItemsAndDisableCollapseOnClick((BaseItem)subItem);
				}
			}
		}

		/// <summary>
		/// index counts only the buttons actually created, so skipped nulls and midpoints leave no
		/// gaps. For example, 6 kept constraints with numPerRow 4 give rows of 4 and 2, with
		/// command ids 0 to 5.
		/// </summary>
		public void BuildConstraintButtons(List<IDCMConstraintProxy> constraints, DynamicItemContainer constraintContainer, bool ignoreMidpoints = false)
		{
			constraintContainer.MultiLine = true;
			int index = 0;
			DynamicItemContainer dynamicItemContainer = null;
			foreach (IDCMConstraintProxy constraint in constraints)
			{
				// With ignoreMidpoints false, midpoint constraints are kept and get the midpoint
				// image.
				if (constraint == null || ((constraint.DCMConstraintType == DCMConstraintType.Midpoint) & ignoreMidpoints))
				{
					continue;
				}
				// A new row container is started at index 0, 4, 8 and so on.
				if (index % numPerRow == 0)
				{
					dynamicItemContainer = new DynamicItemContainer();
					constraintContainer.SubItems.Add(dynamicItemContainer);
				}
				UICommand instancedCommand = GetInstancedCommand("AdvSkDeleteSingleConstraint", index++);
				instancedCommand.Execute += advSkDeleteSingleConstraintCommand_Execute;
				ButtonItem buttonItem = dynamicItemContainer.AddButton(instancedCommand.CommandName);
				buttonItem.MouseEnter += advSkDeleteSingleConstraintButton_MouseEnter;
				buttonItem.MouseLeave += advSkDeleteSingleConstraintButton_MouseLeave;
				buttonItem.Disposed += advSkDeleteSingleConstraintButton_ButtonClose;
				if (constraint is IDCMDimensionProxy)
				{
					if (constraint.DCMConstraintType == DCMConstraintType.Radius)
					{
						// The curve is read from the first geometry selection's owner. A radius
						// dimension on a curve whose start equals its end, such as a full circle,
						// shows the diameter image; any other curve shows the radius image.
						ITrimmedCurve trimmedCurve = constraint.DCMGeomSelections[0].Owner.GetISketchCurve.TrimmedCurve;
						if (trimmedCurve.StartPoint.Equals(trimmedCurve.EndPoint))
						{
							buttonItem.Image = Properties.ImageResources.DimensionDiameter;
						}
						else
						{
							buttonItem.Image = Properties.ImageResources.DimensionRadius;
						}
					}
					else
					{
						buttonItem.Image = Properties.ImageResources.AdvSk_Dimension;
					}
				}
				else
				{
					// Constraint types not listed here keep whatever image AddButton gave the
					// button.
					switch (constraint.DCMConstraintType)
					{
					case DCMConstraintType.Coincident:
						buttonItem.Image = Properties.ImageResources.AdvSk_Con_Coincident;
						break;
					case DCMConstraintType.PerpendicularLines:
					case DCMConstraintType.PerpendicularLinesRefPoint:
						buttonItem.Image = Properties.ImageResources.AdvSk_Con_Perpendicular;
						break;
					case DCMConstraintType.Parallel:
						buttonItem.Image = Properties.ImageResources.AdvSk_Con_Parallel;
						break;
					case DCMConstraintType.Fixed:
						buttonItem.Image = Properties.ImageResources.AdvSk_Con_Fixed;
						break;
					case DCMConstraintType.Concentric:
						buttonItem.Image = Properties.ImageResources.AdvSk_Con_Concentric;
						break;
					case DCMConstraintType.EqualDistance:
						hasCreatedEqualDistance = true;
						buttonItem.Image = Properties.ImageResources.AdvSk_Con_EqualDistance;
						break;
					case DCMConstraintType.EqualRadiusOrCurvature:
						buttonItem.Image = Properties.ImageResources.AdvSk_Con_EqualRadius;
						break;
					case DCMConstraintType.EqualLength:
						buttonItem.Image = Properties.ImageResources.AdvSk_Con_EqualLength;
						break;
					case DCMConstraintType.Horizontal:
						buttonItem.Image = Properties.ImageResources.AdvSk_Con_Horizontal;
						break;
					case DCMConstraintType.Vertical:
						buttonItem.Image = Properties.ImageResources.AdvSk_Con_Vertical;
						break;
					case DCMConstraintType.Midpoint:
						buttonItem.Image = Properties.ImageResources.AdvSk_Con_Midpoint;
						break;
					case DCMConstraintType.Symmetric:
						buttonItem.Image = Properties.ImageResources.AdvSk_Con_Symmetric;
						break;
					case DCMConstraintType.Tangent:
						buttonItem.Image = Properties.ImageResources.AdvSk_Con_Tangent;
						break;
					case DCMConstraintType.CircularPattern:
						// Circular-pattern constraints show the circular image only for an
						// IDCMCircularPatternProxy and the linear image otherwise.
						buttonItem.Image = ((constraint is IDCMCircularPatternProxy) ? Properties.ImageResources.PatternCircular : Properties.ImageResources.PatternLinear);
						break;
					}
				}
				// If the proxy is not an ISketchConstraintProxy, Tag is null. The hover handlers
				// then only redraw, and Execute does nothing.
				buttonItem.Tag = (constraint.GetConstraintProxy as ISketchConstraintProxy);
			}
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// Removes helper dimensions only if an equal-distance button was built and the license
			// flag is set, then closes as usual.
			if ((License.Instance.IsSuperSketcherEnabled) && hasCreatedEqualDistance)
			{
				EqualDistanceConstraintHelper.RemoveDimensions();
			}
			base.OnClosing(e);
		}
	}
}
