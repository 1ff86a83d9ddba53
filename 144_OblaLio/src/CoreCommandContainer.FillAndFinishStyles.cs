/*
 * Keeps ribbon and menu commands in step with the current selection, and runs the handlers behind
 * fill, finish, ribbon, markup, gesture-hint and redline commands. The static and instance update
 * methods walk the selection into a small info struct, then look up each command by its string key
 * in UICommandManager and set its Enabled, Checked or Image from the struct. The Execute handlers
 * act on the active window or root context, often by starting a tool through SetToolCommand. The
 * finish handlers then call UpdateFinishStyleCommands so the check marks match the new state. The
 * Update handlers take the sending UICommand from sender and set its state from the active window,
 * the active tool, key state or the connection status.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Unity;
using Microsoft.Win32;
using OblaLio.Commands;
using OblaLio.Connect;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using WindowState = System.Windows.WindowState;
using Point = System.Drawing.Point;
using System.Drawing.Printing;

namespace OblaLio
{
	using Component = System.ComponentModel.Component;
	/// <summary>
	/// CoreCommandContainer
	/// </summary>
	public partial class CoreCommandContainer : Component
	{
		/// <summary>
		/// Collects what the selection walk finds about fill and rendering, so that several
		/// commands can be set from one pass over the selection.
		/// </summary>
		struct UpdateFillStyleInfo
		{
			public int styleCnt;
			public int renderingCnt;
			public bool allTransparent;
			public bool allOpaque;
			public bool enableStyle;
			public bool fillTransparent;
			public bool fillOpaque;
			public bool fillDefault;
			public bool renderingPlastic;
			public bool renderingMetallic;
			public bool renderingHatch;
			public bool renderingSketch;
		}
		/// <summary>
		/// Fills an UpdateFillStyleInfo from the selection, then sets the fill and rendering
		/// commands from it; a command whose key is not registered is skipped.
		/// </summary>
		internal static void UpdateFillStyleCommands(IInteractionContext context)
		{
			UpdateFillStyleInfo info = new UpdateFillStyleInfo();
			// allTransparent starts true so the walk can only clear it; it is then ANDed with
			// enableStyle, so an empty or style-less selection reads as not all transparent.
			info.allTransparent = true;
			UpdateFillStyleCommands(context.Selection, ref info);
			info.allTransparent = info.allTransparent && info.enableStyle;
			var styleSameAsCommand = UICommandManager.Instance.GetUICommand("StyleSameAs");
			if (styleSameAsCommand != null)
			{
				styleSameAsCommand.Enabled = info.enableStyle;
				if (info.enableStyle)
				{
					// Picks the StyleSameAs icon from the two fill flags: both set gives the
					// indeterminate icon, one set gives that fill's icon, and neither set falls
					// back to the opaque-default icon.
					if (info.fillOpaque && info.fillTransparent)
					{
						styleSameAsCommand.Image = Properties.ImageResources.FillIndeterminate;
					}
					else if (info.fillOpaque && !info.fillTransparent)
					{
						styleSameAsCommand.Image = Properties.ImageResources.FillOpaque;
					}
					else if (!info.fillOpaque && info.fillTransparent)
					{
						styleSameAsCommand.Image = Properties.ImageResources.FillTransparent;
					}
					else
					{
						styleSameAsCommand.Image = Properties.ImageResources.FillOpaqueDefault;
					}
				}
				else
				{
					styleSameAsCommand.Image = Properties.ImageResources.FillOpaqueDefault;
				}
			}
			styleSameAsCommand = UICommandManager.Instance.GetUICommand("StyleTransparent");
			if (styleSameAsCommand != null)
			{
				// The image is the same in both branches, while Checked is written only while the
				// command is enabled, so a disabled command keeps its previous check state.
				styleSameAsCommand.Enabled = info.enableStyle;
				if (info.enableStyle)
				{
					styleSameAsCommand.Checked = info.fillTransparent;
					styleSameAsCommand.Image = Properties.ImageResources.FillTransparent;
				}
				else
				{
					styleSameAsCommand.Image = Properties.ImageResources.FillTransparent;
				}
			}
			styleSameAsCommand = UICommandManager.Instance.GetUICommand("StyleOpaque");
			if (styleSameAsCommand != null)
			{
				styleSameAsCommand.Enabled = info.enableStyle;
				if (info.enableStyle)
				{
					styleSameAsCommand.Checked = info.fillOpaque;
					styleSameAsCommand.Image = Properties.ImageResources.FillOpaque;
				}
				else
				{
					styleSameAsCommand.Image = Properties.ImageResources.FillOpaque;
				}
			}
			styleSameAsCommand = UICommandManager.Instance.GetUICommand("RenderingStyle");
			if (styleSameAsCommand != null)
			{
				styleSameAsCommand.Enabled = info.enableStyle;
				if (info.enableStyle)
				{
					// More than one rendering kind in the selection shows the mixed icon.
					// Otherwise plastic, sketch and hatch are tested in that order, and anything
					// else shows metallic; for example renderingCnt 1 with renderingHatch set
					// gives the hatch icon.
					if (info.renderingCnt > 1)
					{
						styleSameAsCommand.Image = Properties.ImageResources.RenderingMixed;
					}
					else if (info.renderingPlastic)
					{
						styleSameAsCommand.Image = Properties.ImageResources.RenderingPlastic;
					}
					else if (info.renderingSketch)
					{
						styleSameAsCommand.Image = Properties.ImageResources.RenderingSketch;
					}
					else if (info.renderingHatch)
					{
						styleSameAsCommand.Image = Properties.ImageResources.RenderingHatch;
					}
					else
					{
						styleSameAsCommand.Image = Properties.ImageResources.RenderingMetallic;
					}
				}
				else
				{
					styleSameAsCommand.Image = Properties.ImageResources.RenderingDefault;
				}
			}
			// The individual rendering toggles and the transparent override are only updated when
			// ApplicationHelper reports IsDisco.
			if (ApplicationHelper.Instance.IsDisco)
			{
				var renderingPlasticCommand = UICommandManager.Instance.GetUICommand("RenderingPlastic");
				var renderingMetalicCommand = UICommandManager.Instance.GetUICommand("RenderingMetallic");
				var renderingHatchCommand = UICommandManager.Instance.GetUICommand("RenderingHatch");
				var renderingSketchCommand = UICommandManager.Instance.GetUICommand("RenderingSketch");
				var transparent = UICommandManager.Instance.GetUICommand("StyleTransparentOverride");
				if (renderingPlasticCommand != null)
				{
					renderingPlasticCommand.Checked = info.renderingPlastic;
				}
				if (renderingMetalicCommand != null)
				{
					renderingMetalicCommand.Checked = info.renderingMetallic;
				}
				if (renderingHatchCommand != null)
				{
					renderingHatchCommand.Checked = info.renderingHatch;
				}
				if (renderingSketchCommand != null)
				{
					renderingSketchCommand.Checked = info.renderingSketch;
				}
				if (transparent != null)
				{
					transparent.Enabled = info.enableStyle;
					// allTransparent was already ANDed with enableStyle above, so this check can
					// only be on when styling is enabled.
					transparent.Checked = info.allTransparent;
				}
			}
		}

		/// <summary>
		/// Explodes all groups in the active window when that is possible, and otherwise passes the
		/// click to the named group panel when that panel is docked.
		/// </summary>
		private void explodeGroupCommand_Execute(object sender, UICommandEventArgs e)
		{
			if (ExplodeGroupCommand.CanExplodeAll(ActiveWindow))
			{
				ExplodeGroupCommand.Execute(ActiveWindow);
			}
			else if (MainForm.NamedGroupDockItem.Control is NamedGroupPanel panel)
			{
				panel.explodeCommand_Execute(sender, e);
			}
		}

		private void explodeGroupCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			if (ActiveWindow == null)
			{
				command.Enabled = false;
			}
			// When exploding all is not possible and the named group panel is present, the panel's
			// own update sets the command's state instead of this method.
			bool enabled = ExplodeGroupCommand.CanExplodeAll(ActiveWindow);
			if (!enabled && MainForm.NamedGroupDockItem.Control is NamedGroupPanel panel)
			{
				panel.explodeCommand_Update(sender, e);
			}
			else
			{
				command.Enabled = enabled;
			}
		}

		/// <summary>
		/// Last ribbon expanded state that was written to the command; null until the first update,
		/// so the first update always writes text, hint and image.
		/// </summary>
		private bool? lastRibbonExpandedState = null;

		private void ribbonMinimizeExpandCommand_Execute(object sender, UICommandEventArgs e)
		{
			MainForm mainForm = MainForm.Instance;
			if (mainForm != null)
			{
				// Toggles the ribbon; the matching Update handler later changes the text and icon
				// once it sees the new state.
				mainForm.RibbonControl.Expanded = !mainForm.RibbonControl.Expanded;
			}
		}

		private void ribbonMinimizeExpandCommand_Update(object sender, EventArgs e)
		{
			MainForm mainForm = MainForm.Instance;
			if (mainForm == null || mainForm.RibbonControl is null)
			{
				return;
			}

			// Skips the resource lookups and property writes while the ribbon state is unchanged
			// since the last update.
			if (lastRibbonExpandedState.HasValue && mainForm.RibbonControl.Expanded == lastRibbonExpandedState)
				return;

			UICommand command = (UICommand)sender;
			if (mainForm.RibbonControl.Expanded)
			{
				command.Text = Properties.Resources.RibbonMinimizeText;
				command.Hint = Properties.Resources.RibbonMinimizeHint;
				command.Image = Properties.ImageResources.RibbonMinimize;
			}
			else
			{
				command.Text = Properties.Resources.RibbonExpandText;
				command.Hint = Properties.Resources.RibbonExpandHint;
				command.Image = Properties.ImageResources.RibbonExpand;
			}
			lastRibbonExpandedState = mainForm.RibbonControl.Expanded;
		}

		/// <summary>
		/// Applies the matte finish through SetFinishStyleCommand, passing Matte as anyOrSpec and
		/// Default as allOrSpec, then refreshes the finish check marks. Nothing happens when there
		/// is no root context or the selection is empty.
		/// </summary>
		private void renderingFinishMatteCommand_Execute(object sender, UICommandEventArgs e)
		{
			var context = ActiveRootContext;
			if (context is null || context.Selection.Count == 0)
			{
				return;
			}

			var anyOrSpec = FinishStyle.Matte;
			var allOrSpec = FinishStyle.Default;
			SetFinishStyleCommand.Execute(InteractionWindow.ActiveWindow, anyOrSpec, allOrSpec);
			UpdateFinishStyleCommands(context);
		}

		/// <summary>
		/// Empty, so this handler never changes the command's Enabled or Checked state; check marks
		/// come from UpdateFinishStyleCommands.
		/// </summary>
		private void renderingFinishMatteCommand_Update(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Same flow as the matte handler, with LowGloss as anyOrSpec.
		/// </summary>
		private void renderingFinishLowGlossCommand_Execute(object sender, UICommandEventArgs e)
		{
			var context = ActiveRootContext;
			if (context is null || context.Selection.Count == 0)
			{
				return;
			}

			var anyOrSpec = FinishStyle.LowGloss;
			var allOrSpec = FinishStyle.Default;
			SetFinishStyleCommand.Execute(InteractionWindow.ActiveWindow, anyOrSpec, allOrSpec);
			UpdateFinishStyleCommands(context);
		}

		private void renderingFinishLowGlossCommand_Update(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Same flow as the matte handler, with MediumGloss as anyOrSpec.
		/// </summary>
		private void renderingFinishMediumGlossCommand_Execute(object sender, UICommandEventArgs e)
		{
			var context = ActiveRootContext;
			if (context is null || context.Selection.Count == 0)
			{
				return;
			}

			var anyOrSpec = FinishStyle.MediumGloss;
			var allOrSpec = FinishStyle.Default;
			SetFinishStyleCommand.Execute(InteractionWindow.ActiveWindow, anyOrSpec, allOrSpec);
			UpdateFinishStyleCommands(context);
		}

		private void renderingFinishMediumGlossCommand_Update(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Same flow as the matte handler, with HighGloss as anyOrSpec.
		/// </summary>
		private void renderingFinishHighGlossCommand_Execute(object sender, UICommandEventArgs e)
		{
			var context = ActiveRootContext;
			if (context is null || context.Selection.Count == 0)
			{
				return;
			}

			var anyOrSpec = FinishStyle.HighGloss;
			var allOrSpec = FinishStyle.Default;
			SetFinishStyleCommand.Execute(InteractionWindow.ActiveWindow, anyOrSpec, allOrSpec);
			UpdateFinishStyleCommands(context);
		}

		private void renderingFinishHighGlossCommand_Update(object sender, EventArgs e)
		{
		}

		private void showStructureFindFormCommand_Execute(object sender, UICommandEventArgs e)
		{
			// Does nothing when StructureView is null.
			StructureView?.ShowSearchForm(MainForm.Instance);
		}

		/// <summary>
		/// Information about all selected objects returned by UpdateFinishStyleCommands() method.
		/// </summary>
		struct UpdateFinishStyleInfo
		{
			/// <summary>
			/// Each flag is set at most once, when its finish is first met; styleCnt counts how
			/// many flags are set, so it stays between 0 and 4.
			/// </summary>
			public bool matte;
			public bool lowgloss;
			public bool mediumgloss;
			public bool highgloss;
			public int styleCnt;
		};

		/// <summary>
		/// Collect finish style information for all selected objects (including all evals in all components).
		/// </summary>
		private static void UpdateFinishStyleCommands<T>(ICollection<T> evals, ref UpdateFinishStyleInfo info) where T : IEvaluation
		{
			// Each item is first mapped to its master. A part, or the source part of a component,
			// is expanded recursively into its components, nominal bodies and meshes. Any other
			// item adds the finish of its enclosing nominal body or mesh. Items that are neither
			// add nothing, and finishes outside the four listed cases set no flag.
			foreach (T eval in evals)
			{
				IEvaluation evaleval = Occurrence.GetMaster<IEvaluation>(eval);
				IPart part = evaleval as IPart;
				if (part == null)    // not a part
				{
					IComponent component = evaleval as IComponent;
					if (component != null)
					{
						part = component.Source;
					}
				}

				if (part != null) // component or part
				{
					IList<IComponent> comps = part.Components;
					// The components are only walked when the list has entries; bodies and meshes
					// are walked either way.
					if (comps.Count > 0)
						UpdateFinishStyleCommands(comps, ref info);
					UpdateFinishStyleCommands(part.GetChildren<INominalBody>(), ref info);
					UpdateFinishStyleCommands(part.GetChildren<IMesh>(), ref info);
					continue;
				}

				// single evaluation, may be body, mesh or component.
				INominalBody nominalBody = evaleval.GetParentOrSelf<INominalBody>();
				if (nominalBody != null)
				{
					// Example: two matte bodies and one high-gloss body set matte and highgloss
					// and leave styleCnt at 2, because the second matte body finds the flag
					// already set.
					switch (nominalBody.FinishStyle)
					{
						case FinishStyle.Matte:
							if (!info.matte)
							{
								info.styleCnt++;
								info.matte = true;
							}
							break;

						case FinishStyle.LowGloss:
							if (!info.lowgloss)
							{
								info.styleCnt++;
								info.lowgloss = true;
							}
							break;
						case FinishStyle.MediumGloss:
							if (!info.mediumgloss)
							{
								info.styleCnt++;
								info.mediumgloss = true;
							}
							break;
						case FinishStyle.HighGloss:
							if (!info.highgloss)
							{
								info.styleCnt++;
								info.highgloss = true;
							}
							break;
					}

					// Once all four finishes are seen, no further item can change the result, so
					// this level of the walk stops. A caller one level up still finishes its own
					// loop.
					if (info.styleCnt > 3)
					{
						return;
					}
					continue;
				}

				// A mesh is found through the item's parent first, then the item itself, so both a
				// mesh and an item inside a mesh count.
				IMesh mesh = evaleval.Parent as IMesh;
				if (mesh == null)
				{
					mesh = evaleval as IMesh;
				}
				if (mesh != null)
				{
					switch (mesh.FinishStyle)
					{
						case FinishStyle.Matte:
							if (!info.matte)
							{
								info.styleCnt++;
								info.matte = true;
							}
							break;

						case FinishStyle.LowGloss:
							if (!info.lowgloss)
							{
								info.styleCnt++;
								info.lowgloss = true;
							}
							break;
						case FinishStyle.MediumGloss:
							if (!info.mediumgloss)
							{
								info.styleCnt++;
								info.mediumgloss = true;
							}
							break;
						case FinishStyle.HighGloss:
							if (!info.highgloss)
							{
								info.styleCnt++;
								info.highgloss = true;
							}
							break;
					}

					if (info.styleCnt > 3)
					{
						return;
					}
					continue;
				}
			}
		}

		/// <summary>
		/// Starts from an empty info, so all four finish commands are unchecked when nothing in the
		/// selection carries one of the four finishes. A mixed selection can leave several of them
		/// checked at once.
		/// </summary>
		internal void UpdateFinishStyleCommands(IInteractionContext context)
		{
			UpdateFinishStyleInfo info = new UpdateFinishStyleInfo();
			UpdateFinishStyleCommands(context.Selection, ref info);
			var renderingFinishMatteCommand = UICommandManager.Instance.GetUICommand("RenderingFinishMatte");
			if (renderingFinishMatteCommand != null)
			{
				renderingFinishMatteCommand.Checked = info.matte;
			}
			var renderingFinishLowglossCommand = UICommandManager.Instance.GetUICommand("RenderingFinishLowGloss");
			if (renderingFinishLowglossCommand != null)
			{
				renderingFinishLowglossCommand.Checked = info.lowgloss;
			}
			var renderingFinishMediumglossCommand = UICommandManager.Instance.GetUICommand("RenderingFinishMediumGloss");
			if (renderingFinishMediumglossCommand != null)
			{
				renderingFinishMediumglossCommand.Checked = info.mediumgloss;
			}
			var renderingFinishHighglossCommand = UICommandManager.Instance.GetUICommand("RenderingFinishHighGloss");
			if (renderingFinishHighglossCommand != null)
			{
				renderingFinishHighglossCommand.Checked = info.highgloss;
			}
		}

		private void unrollCommand_Execute(object sender, UICommandEventArgs e)
		{
			IRootContext context = ActiveRootContext;
			if (context != null)
			{
				// When the selection yields a face, the unroll runs at once, with the selection
				// point's approximate position as the optional sketch offset. Otherwise the unroll
				// tool is started so the user can pick.
				if (UnrollFaceCommand.TryGetArgument(context.Selection, out INominalFace face))
				{
					Point3D? sketchOffset = context.SingleSelectionPoint.ApproximatePoint;
					Session.Current.ExecuteCommand(new UnrollFaceCommand(context, face, sketchOffset, false));
					return;
				}
			}
			UICommand command = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new UnrollTool(ActiveWindow), command.Text, SetToolOperation.Default);
		}

		private void unrollCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			// Enabled only while there is geometry, and checked while the unroll tool is the
			// active tool.
			command.Enabled = !UpdateInfo.IsGeometryEmpty;
			command.Checked = ActiveTool is UnrollTool;
		}

		private void wrapCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand command = (UICommand)sender;
			// Always starts a new wrap tool, labelled with the command's text.
			SetToolCommand.Execute(ActiveWindow, new WrapTool(ActiveWindow), command.Text, SetToolOperation.Default);
		}

		private void wrapCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Enabled = !UpdateInfo.IsGeometryEmpty;
			command.Checked = ActiveTool is WrapTool;
		}

		private void connectMarkupPen_Execute(object sender, UICommandEventArgs e)
		{
			UICommand command = (UICommand)sender;
			IInteractionTool tool = new MarkupPenTool(ActiveWindow);
			// Clicking again while the markup pen is active switches back to the normal selection
			// tool, so the command behaves as a toggle.
			if (ActiveTool is MarkupPenTool)
			{
				tool = new SelectionTool(ActiveWindow, SelectionToolMode.Normal);
			}
			SetToolCommand.Execute(ActiveWindow, tool, command.Text, SetToolOperation.Default);
		}

		private void connectMarkupPen_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			// Enabled is assigned twice, and the last assignment decides: the command is enabled
			// whenever an interaction window is active.
			command.Enabled = OblaLioWebSocketClient.IsConnected();
			command.Checked = ActiveTool is MarkupPenTool;
			command.Enabled = InteractionWindow.ActiveWindow != null;
		}

		private void connectMarkupLine_Execute(object sender, UICommandEventArgs e)
		{
			UICommand command = (UICommand)sender;
			// Toggles in the same way as the markup pen, between the line tool and the normal
			// selection tool.
			IInteractionTool tool = new MarkupLineTool(ActiveWindow);
			if (ActiveTool is MarkupLineTool)
			{
				tool = new SelectionTool(ActiveWindow, SelectionToolMode.Normal);
			}
			SetToolCommand.Execute(ActiveWindow, tool, command.Text, SetToolOperation.Default);
		}

		private void connectMarkupLine_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			// As with the pen, the last assignment decides Enabled, from whether an interaction
			// window exists.
			command.Enabled = OblaLioWebSocketClient.IsConnected();
			command.Checked = ActiveTool is MarkupLineTool;
			command.Enabled = InteractionWindow.ActiveWindow != null;
		}

		private void connectClearMarkup_Execute(object sender, UICommandEventArgs e)
		{
			ActiveWindow.ClearMarkup();
		}

		private void connectClearMarkup_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			bool enabled = false;
			// Enabled only with an active window, a live web socket connection and markup that is
			// present and not empty.
			if (ActiveWindow != null && OblaLioWebSocketClient.IsConnected())
			{
				ConnectMarkUp markup = ActiveWindow.ConnectMarkUp;
				enabled = markup != null && !markup.IsEmpty;
			}
			command.Enabled = enabled;
		}

		private void connectMarkupText_Execute(object sender, UICommandEventArgs e)
		{
			UICommand command = (UICommand)sender;
			// Toggles in the same way as the markup pen, between the text tool and the normal
			// selection tool.
			IInteractionTool tool = new MarkupTextTool(ActiveWindow);
			if (ActiveTool is MarkupTextTool)
			{
				tool = new SelectionTool(ActiveWindow, SelectionToolMode.Normal);
			}
			SetToolCommand.Execute(ActiveWindow, tool, command.Text, SetToolOperation.Default);
		}

		private void connectMarkupText_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			// As with the pen, Enabled ends up tracking only whether an interaction window exists.
			command.Enabled = OblaLioWebSocketClient.IsConnected();
			command.Checked = ActiveTool is MarkupTextTool;
			command.Enabled = InteractionWindow.ActiveWindow != null;
		}

		/// <summary>
		/// Brings the active view back to the projection stored with the markup. This only happens
		/// when the markup has content and the view does not already match it.
		/// </summary>
		private void connectMarkupLast_Execute(object sender, UICommandEventArgs e)
		{
			IInteractionWindow window = ActiveWindow;
			if (window != null)
			{
				var markup = ActiveWindow.ConnectMarkUp;
				if (!markup.IsEmpty && !markup.IsProjectionCompatible(window.ActiveView))
				{
					// When the markup and the view differ in perspective, the rendering mode is
					// switched to the markup's first, and the projection is applied after that.
					if (markup.IsPerspectiveView != window.ActiveView.IsPerspectiveView)
					{
						window.SetRenderingMode(markup.RenderingMode, true, true);
					}
					window.ActiveView.SetViewProjection(markup.Projection, false, true);
				}
			}
		}

		/// <summary>
		/// Enabled only when executing would change the view: connected, markup present and
		/// non-empty, and its projection not matching the active view.
		/// </summary>
		private void connectMarkupLast_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			bool enabled = false;
			IInteractionWindow window = ActiveWindow;
			if (window != null && OblaLioWebSocketClient.IsConnected())
			{
				ConnectMarkUp markup = ActiveWindow.ConnectMarkUp;
				if (markup != null && !markup.IsEmpty)
				{
					if (!markup.IsProjectionCompatible(window.ActiveView))
					{
						enabled = true;
					}
				}
			}
			command.Enabled = enabled;
		}

		private void newScriptCommand_Execute(object sender, UICommandEventArgs e)
		{
			MainForm form = MainForm.Instance;
			form?.OpenNewScriptEditor();
		}

		private void newScriptCommand_Update(object sender, EventArgs e)
		{
			UICommand uiCommand = (UICommand)sender;
			// Always enabled; the Execute handler does nothing when there is no main form.
			uiCommand.Enabled = true;
		}

		/// <summary>
		/// Sets the Escape hint's text and hint from whether anything is selected: with a selection
		/// it reads as clear selection, otherwise as leave tool. Checked mirrors the Escape key
		/// being held down.
		/// </summary>
		private void GestureHintEscCommand_Update(object sender, EventArgs e)
		{
			if (ActiveWindow == null || ActiveWindow.RootContext == null)
			{
				return;
			}

			UICommand command = (UICommand)sender;
			bool hasSelection = ActiveWindow.RootContext.Selection.Any();
			string commandText = hasSelection ? Resources.GestureHintEscClearSelection : Resources.GestureHintEscLeaveTool;
			string commandDescription = hasSelection ? Resources.GestureHintEscClearSelectionDescription : Resources.GestureHintEscLeaveToolDescription;
			// Text and hint are only assigned when the value differs from what the command already
			// shows.
			if (command.Text != commandText)
				command.Text = commandText;
			if (command.Hint != commandDescription)
				command.Hint = commandDescription;
			command.Checked = System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.Escape);
		}

		private void GestureHintAltCommand_Update(object sender, EventArgs e)
		{
			if (ActiveWindow == null)
			{
				return;
			}

			UICommand command = (UICommand)sender;
			// Checked when alt-selection is pending or either Alt key is down, but never while
			// either Shift key is down.
			command.Checked = (ActiveWindow.NextSelectionAlt || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftAlt) || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightAlt))
				&& !(System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftShift) || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightShift));
		}

		private void GestureHintEscCommand_Execute(object sender, UICommandEventArgs e)
		{
			// Forwards to the command registered under "Escape", so the hint does whatever that
			// command does.
			UICommandManager.Instance.ExecuteUICommand("Escape");
		}

		private void GestureHintAltCommand_Execute(object sender, UICommandEventArgs e)
		{
			if (ActiveWindow == null)
			{
				return;
			}
			// Marks the next selection in the active window as an alt-selection; the Alt hint
			// reads this flag back when it updates.
			ActiveWindow.NextSelectionAlt = true;
		}

		private void GestureHintCtrlCommand_Update(object sender, EventArgs e)
		{
			if (ActiveWindow == null)
			{
				return;
			}

			UICommand command = (UICommand)sender;
			// Checked from the Ctrl override set by the Execute handler or from either Ctrl key
			// being physically down.
			command.Checked = ModifierKeyHelper.KeyOverrides.CtrlPressed || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl)
				|| System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightCtrl);
		}

		private void GestureHintCtrlCommand_Execute(object sender, UICommandEventArgs e)
		{
			ModifierKeyHelper.SetCtrl(true);
		}

		/// <summary>
		/// Disabled only while the active tool's handler is a BaseFixHandler with ClipView on. With
		/// no tool or another handler type, the command is enabled.
		/// </summary>
		private void clipViewSubmenuCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;

			var inputHandler = ActiveTool?.InteractionHandler as BaseFixHandler;
			if (inputHandler is not null)
			{
				if (inputHandler.ClipView)
				{
					command.Enabled = false;
					return;
				}
			}

			command.Enabled = true;
		}

		private void redlineShowChanges_Execute(object sender, UICommandEventArgs e)
		{
			var dw = InteractionWindow.ActiveWindow as DesignWindow;
			if (dw != null)
			{
				// Flips the changed-face colouring flag on a design window; other window types are
				// left alone.
				dw.ShowRedlineChangedFaceColors = !dw.ShowRedlineChangedFaceColors;
			}
		}

		private void redlineShowChanges_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			var enabled = false;
			var value = false;
			// Requires a redline context, a root part master that is a redline part, and an active
			// design window. The toggle is then enabled only when the rendering mode compares at
			// or below Wireframe and the part has more than one version. Checked mirrors the
			// window's current flag.
			var context = GetActiveContext<IRedlineContext>();
			var part = CurrentPartHelper.GetRootPartMaster(ActiveWindow) as IRedlinePart;
			if (context != null && part != null)
			{
				var dw = InteractionWindow.ActiveWindow as DesignWindow;
				if (dw != null)
				{
					enabled = dw.RenderingMode <= RenderingMode.Wireframe && RedlineDiffHelper.RedlineHasMultipleVersions(part);
					value = dw.ShowRedlineChangedFaceColors;
				}
			}
			command.Enabled = enabled;
			command.Checked = value;
		}

		private void selectChangedFaces_Execute(object sender, UICommandEventArgs e)
		{
			var context = GetActiveContext<IRedlineContext>();
			if (context != null)
			{
				IComponent firstComponent, secondComponent;
				// Nothing is selected when either of the two components to compare is missing.
				UserInterface.RedlineDiff.GetPartsToCompare(ActiveWindow, out firstComponent, out secondComponent);
				if (firstComponent == null || secondComponent == null)
					return;
				var results = UserInterface.RedlineDiff.GetChangedFaces(firstComponent, secondComponent);

				var selectionItems = new List<IEvaluation>();
				// Created, changed and moved faces are gathered in that order, and the list
				// replaces the context's selection instead of adding to it.
				foreach (var face in results.Created) selectionItems.Add(face);
				foreach (var face in results.Changed) selectionItems.Add(face);
				foreach (var face in results.Moved) selectionItems.Add(face);

				context.Selection = selectionItems;
			}
		}
	}
}
