/*
 * Handles the menu commands for CAE preparation as pairs of methods: an Execute handler that runs
 * when the command is invoked and an Update handler that sets its Enabled and Checked state. Most
 * Execute handlers create a new tool bound to the active window and start it through
 * SetToolCommand. Their Update handlers mark the command checked while a tool of that type is
 * active and enable it through the shared IsCaeToolEnabled test. Other handlers act on the active
 * tool through interfaces such as ISupportPreviousNext, ISupportClipView or a BaseFixHandler, or
 * run regenerate commands on a single selected body. Update and Execute for the same command test
 * the same conditions separately, so each Execute still works if the state has changed since the
 * last Update.
 */
using DevComponents.DotNetBar;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Core;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
	/// <summary>
	/// Implements the commands that are built into the core.
	/// </summary>
	/// <remarks>
	/// This class contains documentation that indicates that certain commands
	/// or command arguments are "internal."  Commands that are internal may be removed
	/// from newer versions of the product.  They should not be used within
	/// a plug in unless you have received explicit guidance otherwise.
	/// </remarks>
	public partial class CoreCommandContainer : System.ComponentModel.Component
	{
		/// <summary>
		/// Starts the volume extraction tool on the active window, passing the command's text to
		/// SetToolCommand with the new tool instance; every tool-launch handler in this class
		/// follows the same shape.
		/// </summary>
		private void caeVolumeExtractCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand command = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new CaeVolumeTool(ActiveWindow), command.Text);
		}

		/// <summary>
		/// Enablement uses the common CAE test, while Checked tracks only whether the active tool
		/// is a CaeVolumeTool, so the button shows as pressed for as long as that tool stays
		/// active.
		/// </summary>
		private void caeVolumeExtractCommand_Update(object sender, EventArgs e)
		{
			var command = (UICommand)sender;
			command.Enabled = IsCaeToolEnabled();
			command.Checked = ActiveTool is CaeVolumeTool;
		}

		/// <summary>
		/// Enabled only when both a window and a root context exist and the single selected object
		/// is a spot weld; with no selection or a multiple selection, SingleSelection is not an
		/// ISpotWeld and the command stays disabled.
		/// </summary>
		private void redetectMatingFacesCommand_Update(object sender, EventArgs e)
		{
			var command = (UICommand)sender;
			bool isEnabled = false;

			var activeWindow = ActiveWindow;
			var activeContext = ActiveRootContext;
			if (activeContext != null && activeWindow != null)
			{
				isEnabled = activeContext.SingleSelection is ISpotWeld;
			}
			command.Enabled = isEnabled;
		}

		/// <summary>
		/// Repeats the Update checks rather than relying on them, and captures the spot weld in the
		/// pattern variable so the lambda works on that exact annotation.
		/// </summary>
		private void redetectMatingFacesCommand_Execute(object sender, UICommandEventArgs e)
		{
			var command = (UICommand)sender;

			var activeWindow = ActiveWindow;
			var activeContext = ActiveRootContext;
			if (activeContext != null && activeWindow != null && activeContext.SingleSelection is ISpotWeld annotation)
			{
				// The redetection runs inside a ModifyAnnotationCommand executed by the window's
				// session, with the command text as its label, instead of being called directly.
				activeWindow.Session.ExecuteCommand(new ModifyAnnotationCommand(activeWindow, cmd =>
				{
					SpotWeldToolHelper.TryRedetectMatingFaces(activeWindow, annotation);
				}, command.Text));
			}
		}

		/// <summary>
		/// Starts the spot weld tool; its Update handler below uses the same enable and check rules
		/// as the other tool commands.
		/// </summary>
		private void caeWeldPointsCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand command = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new CaeSpotWeldTool(ActiveWindow), command.Text);
		}

		private void caeWeldPointsCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Checked = ActiveTool is CaeSpotWeldTool;
			command.Enabled = IsCaeToolEnabled();
		}

		private void caeBeamsLinesCommand_Execute(object sender, UICommandEventArgs e)
		{
		}

		private void caeBeamsLinesCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Enabled = false;
		}

		/// <summary>
		/// Starts the midsurface tool on the active window.
		/// </summary>
		private void caeMidsurfaceCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand command = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new CaeMidsurfaceTool(ActiveWindow), command.Text);
		}

		private void caeMidsurfaceCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Enabled = IsCaeToolEnabled();
			command.Checked = ActiveTool is CaeMidsurfaceTool;
		}

		/// <summary>
		/// Starts the enclosure tool on the active window.
		/// </summary>
		private void caeEnclosureCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand command = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new CaeEnclosureTool(ActiveWindow), command.Text);
		}

		private void caeEnclosureCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Enabled = IsCaeToolEnabled();
			command.Checked = ActiveTool is CaeEnclosureTool;
		}

		/// <summary>
		/// Starts the fillet removal tool on the active window.
		/// </summary>
		private void caeRemoveFilletsCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand command = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new CaeRemoveFilletsTool(ActiveWindow), command.Text);
		}

		private void caeRemoveFilletsCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Enabled = IsCaeToolEnabled();
			command.Checked = ActiveTool is CaeRemoveFilletsTool;
		}

		/// <summary>
		/// Starts the face removal tool on the active window.
		/// </summary>
		private void caeRemoveFacesCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand command = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new CaeRemoveFacesTool(ActiveWindow), command.Text);
		}

		private void caeRemoveFacesCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Enabled = IsCaeToolEnabled();
			command.Checked = ActiveTool is CaeRemoveFacesTool;
		}

		/// <summary>
		/// Shared enablement test for the tool commands: the geometry must not be empty, and
		/// UpdateInfo must report the command as enabled for the active part given the combined
		/// Normal and SheetMetalFolded flags.
		/// </summary>
		private bool IsCaeToolEnabled()
		{
			// Both conditions must hold; empty geometry disables the commands whatever the part
			// type is.
			return !UpdateInfo.IsGeometryEmpty &&
					UpdateInfo.IsCommandEnabledForActivePart(UpdatePartType.Normal | UpdatePartType.SheetMetalFolded);
		}

		private bool IsLegacyDatabase()
		{
			var designContext = GetActiveContext<IDesignContext>();
			if (designContext?.RootPart != null)
			{
				if (!designContext.RootPart.HasLegacyShareTopology)
				{
					return false;
				}

				if (designContext.RootPart.GetChildren<ISharedTopologyEdgeGroup>().Any())
				{
					return false;
				}
				if (designContext.RootPart.GetChildren<ISharedTopologyFaceGroup>().Any())
				{
					return false;
				}
				if (designContext.RootPart.GetChildren<ISharedBeamVertexConnection>().Any())
				{
					return false;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Advances the active tool to its next item; nothing happens if the active tool does not
		/// implement ISupportPreviousNext.
		/// </summary>
		private void caeSelectNextCommand_Execute(object sender, UICommandEventArgs e)
		{
			if (ActiveTool is ISupportPreviousNext supportPreviousNext)
			{
				supportPreviousNext.Next();
			}
		}

		/// <summary>
		/// Enabled only when the active tool supports previous and next and also reports that
		/// stepping is currently possible.
		/// </summary>
		private void caeSelectNextCommand_Update(object sender, EventArgs e)
		{
			var command = (UICommand)sender;
			var nextPrevious = ActiveTool as ISupportPreviousNext;
			command.Enabled = nextPrevious != null && nextPrevious.IsPreviousNextEnabled;
		}

		/// <summary>
		/// Mirror of the next handler, stepping the active tool back one item.
		/// </summary>
		private void caeSelectPreviousCommand_Execute(object sender, UICommandEventArgs e)
		{
			if (ActiveTool is ISupportPreviousNext supportPreviousNext)
			{
				supportPreviousNext.Previous();
			}
		}

		private void caeSelectPreviousCommand_Update(object sender, EventArgs e)
		{
			var command = (UICommand)sender;
			var nextPrevious = ActiveTool as ISupportPreviousNext;
			command.Enabled = nextPrevious != null && nextPrevious.IsPreviousNextEnabled;
		}

		/// <summary>
		/// Toggles the tool's ZoomToFit flag. Checked is set to the new value first, so the check
		/// box matches the flag without waiting for the next Update.
		/// </summary>
		private void caeSelectZoomCheckBoxCommand_Execute(object sender, UICommandEventArgs e)
		{
			var command = (UICommand)sender;
			if (ActiveTool is ISupportPreviousNext nextPrevious)
			{
				command.Checked = !nextPrevious.ZoomToFit;
				nextPrevious.ZoomToFit = !nextPrevious.ZoomToFit;
			}
		}

		/// <summary>
		/// When stepping is unavailable the command is disabled, but Checked keeps its last value
		/// instead of being cleared.
		/// </summary>
		private void caeSelectZoomCheckBoxCommand_Update(object sender, EventArgs e)
		{
			var command = (UICommand)sender;
			if (ActiveTool is ISupportPreviousNext nextPrevious && nextPrevious.IsPreviousNextEnabled)
			{
				command.Enabled = true;
				command.Checked = nextPrevious.ZoomToFit;
			}
			else
			{
				command.Enabled = false;
			}
		}

		/// <summary>
		/// Toggles clip view on the active tool when it implements ISupportClipView; other tools
		/// are left unchanged.
		/// </summary>
		private void caeRepairClipVolumeCommand_Execute(object sender, UICommandEventArgs e)
		{
			if (ActiveTool is ISupportClipView supportClipView)
			{
				supportClipView.ClipView = !supportClipView.ClipView;
			}
		}

		/// <summary>
		/// Checked mirrors the tool's current ClipView state. When the active tool does not support
		/// clipping, both Enabled and Checked are cleared.
		/// </summary>
		private void caeRepairClipVolumeCommand_Update(object sender, EventArgs e)
		{
			var command = (UICommand)sender;
			if (ActiveTool is ISupportClipView supportClipView)
			{
				command.Enabled = true;
				command.Checked = supportClipView.ClipView;
			}
			else
			{
				command.Enabled = false;
				command.Checked = false;
			}
		}

		/// <summary>
		/// Turns the problem areas picked in the active fix tool into an ordinary selection under
		/// the select tool.
		/// </summary>
		private void caeConvertToSelectionCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand command = (UICommand)sender;
			List<IEvaluation> problemAreas = null;
			// Only tools whose interaction handler is a BaseFixHandler take part; for any other
			// tool, handler is null and only the switch to the select tool happens.
			var handler = ActiveTool?.InteractionHandler as BaseFixHandler;
			if (handler != null && handler.SelectedProblemAreas.Count > 0)
			{
				problemAreas = new List<IEvaluation>();
				// Flattens the problem areas: each one adds all of its Evals. For example, two
				// selected areas holding three and two evaluations give a list of five.
				foreach (var problemArea in handler.SelectedProblemAreas)
				{
					problemAreas.AddRange(problemArea.Evals);
				}

				// The handler's clip view, a cylinder built from its frame and radius, is copied
				// onto the window while the fix tool is still the active tool.
				if (handler.IsClipViewSet)
				{
					var clipViewFrame = handler.GetClipViewFrame();
					ActiveWindow.CreateClipView(ClipViewShape.Cylinder, clipViewFrame, handler.GetClipViewRadius());
				}
			}

			SelectionToolHelper.SetSelectTool(ActiveWindow);

			// The selection is assigned only after the select tool is set, and is left untouched
			// when no problem areas were collected.
			if (problemAreas != null)
			{
				ActiveWindow.RootContext.Selection = problemAreas;
			}
		}

		/// <summary>
		/// Uses the same handler test as Execute, so the command is enabled only while at least one
		/// problem area is selected.
		/// </summary>
		private void caeConvertToSelectionCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			var handler = ActiveTool?.InteractionHandler as BaseFixHandler;
			command.Enabled = handler != null && handler.SelectedProblemAreas.Count > 0;
		}

		/// <summary>
		/// Starts the imprint tool on the active window.
		/// </summary>
		private void caeImprintCommand_Execute(object sender, UICommandEventArgs e)
		{
			var command = (UICommand) sender;
			SetToolCommand.Execute(ActiveWindow, new CaeImprintTool(ActiveWindow), command.Text);
		}

		private void caeImprintCommand_Update(object sender, EventArgs e)
		{
			var command = (UICommand) sender;
			var activeTool = ActiveTool as CaeImprintTool;
			command.Checked = activeTool != null;
			command.Enabled = IsCaeToolEnabled();
		}

		/// <summary>
		/// Starts the short-edge fixing tool on the active window.
		/// </summary>
		private void caeFixShortEdgesCommand_Execute(object sender, UICommandEventArgs e)
		{
			var command = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new FixShortEdgesTool(ActiveWindow), command.Text);
		}

		private void caeFixShortEdgesCommand_Update(object sender, EventArgs e)
		{
			var command = (UICommand)sender;
			var activeTool = ActiveTool as FixShortEdgesTool;
			command.Checked = activeTool != null;
			command.Enabled = IsCaeToolEnabled();
		}

		/// <summary>
		/// Starts the merge-faces tool on the active window.
		/// </summary>
		private void caeMergeFacesCommand_Execute(object sender, UICommandEventArgs e)
		{
			var command = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new CaeMergeFacesTool(ActiveWindow), command.Text);
		}

		private void caeMergeFacesCommand_Update(object sender, EventArgs e)
		{
			var command = (UICommand)sender;
			var activeTool = ActiveTool as CaeMergeFacesTool;
			command.Checked = activeTool != null;
			command.Enabled = IsCaeToolEnabled();
		}

		/// <summary>
		/// If the current selection spans more than one body, those bodies are stitched at once;
		/// otherwise the stitch tool is opened.
		/// </summary>
		private void caeStitchCommand_Execute(object sender, UICommandEventArgs e)
		{
			var command = (UICommand)sender;

			Set<INominalBody> targets = new Set<INominalBody>();
			Set<SelectionPoint> points = new Set<SelectionPoint>();
			// Collects at most one selection point per body. A selected face stands for its parent
			// body, and a selected body stands for itself.
			foreach (SelectionPoint selPoint in ActiveWindow.RootContext.SelectionPoints)
			{
				IEvaluation selectedTarget = selPoint.Target;

				INominalFace face = selectedTarget as INominalFace;
				if (face != null)
				{
					INominalBody nominalBody = face.Parent;
					// For a face, a new selection point is built with the parent body as its
					// target, keeping a copy of the ray info when there is one, so every point
					// passed on refers to a body.
					if (!targets.Contains(nominalBody))
					{
						points.Add(new SelectionPoint(face.Parent, selPoint.SelectionInfo?.CopyRayInfo(true)));
						targets.Add(nominalBody);
					}
				}

				INominalBody body = selectedTarget as INominalBody;
				// A body already reached through one of its faces is skipped, as is a body
				// selected twice.
				if (body != null && !targets.Contains(body))
				{
					points.Add(selPoint);
					targets.Add(body);
				}
			}

			// Example: two faces on body A and one face on body B give targets {A, B}, so Count is
			// 2 and StitchBodies receives two points, one for each body. With one body or an empty
			// selection, the tool opens instead.
			if (targets.Count > 1)
			{
				CaeStitchHandler.StitchBodies(ActiveWindow, points);
			}
			else
			{
				SetToolCommand.Execute(ActiveWindow, new CaeStitchTool(ActiveWindow), command.Text);
			}
		}

		private void caeStitchCommand_Update(object sender, EventArgs e)
		{
			var command = (UICommand)sender;
			var activeTool = ActiveTool as CaeStitchTool;
			command.Checked = activeTool != null;
			command.Enabled = IsCaeToolEnabled();
		}

		/// <summary>
		/// Regenerates the selected volume body without using its body transform.
		/// </summary>
		private void caeRegenerateVolumeBodyCommand_Execute(object sender, UICommandEventArgs e)
		{
			DoRegenerateVolumeBody(false);
		}

		/// <summary>
		/// Same as the plain regenerate command, but it keeps the body glued to its transform.
		/// </summary>
		private void caeRegenerateVolumeBodyInContextCommand_Execute(object sender, UICommandEventArgs e)
		{
			DoRegenerateVolumeBody(true);
		}

		/// <summary>
		/// Enablement shares the selection test used by DoRegenerateMidsurfaceBody, so the command
		/// is enabled only when that method would act.
		/// </summary>
		private void caeRegenerateMidsurfaceCommand_Update(object sender, EventArgs e)
		{
			((UICommand)sender).Enabled = this.CanRegenerateMidsurfaceBody();
		}

		private void caeRegenerateMidsurfaceCommand_Execute(object sender, UICommandEventArgs e)
		{
			DoRegenerateMidsurfaceBody();
		}

		/// <summary>
		/// Regenerates the enclosure behind the single selected object, which may be a nominal body
		/// or a mesh. Nothing happens when no enclosure aspect is found.
		/// </summary>
		private void caeRegenerateEnclosureBodyCommand_Execute(object sender, UICommandEventArgs e)
		{
			var designContext = GetActiveContext<IDesignContext>();
			if (designContext != null)
			{
				INominalBody body = designContext.SingleSelection as INominalBody;
				if (body != null)
				{
					IEnclosureBodyAspect aspect;
					if (EnclosureBodyHelper.TryGetEnclosureAspect(body, out aspect))
					{
						Session.Current.ExecuteCommand(new RegenerateEnclosureCommand(ActiveWindow, aspect));
					}
				}

				// This test runs even if the body branch above succeeded. Each branch issues its
				// own RegenerateEnclosureCommand for the aspect it finds.
				IMesh mesh = designContext.SingleSelection as IMesh;
				if (mesh != null)
				{
					IEnclosureBodyAspect aspect;
					if (EnclosureBodyHelper.TryGetEnclosureAspect(mesh, out aspect))
					{
						Session.Current.ExecuteCommand(new RegenerateEnclosureCommand(ActiveWindow, aspect));
					}
				}
			}
		}

		/// <summary>
		/// Acts only when exactly one volume body is selected; zero or several such bodies do
		/// nothing. inContext picks GlueToBodyTransform when true and IgnoreBodyTransform when
		/// false.
		/// </summary>
		private void DoRegenerateVolumeBody(bool inContext)
		{
			var designContext = GetActiveContext<IDesignContext>();
			if (designContext != null)
			{
				var bodies = designContext.FilterSelection<INominalVolumeBody>();
				if (bodies.Count == 1)
				{
					var regenerateType = inContext ? RegenerateVolumeBodyCommand.RegenerationType.GlueToBodyTransform : RegenerateVolumeBodyCommand.RegenerationType.IgnoreBodyTransform;
					Session.Current.ExecuteCommand(new RegenerateVolumeBodyCommand(ActiveWindow, bodies.GetFirstMember(), regenerateType));
				}
			}
		}

		/// <summary>
		/// Updates the midsurface only when exactly one midsurface body is selected.
		/// </summary>
		private void DoRegenerateMidsurfaceBody()
		{
			var designContext = GetActiveContext<IDesignContext>();
			if (designContext != null)
			{
				var bodies = designContext.FilterSelection<INominalMidsurfaceBody>();
				if (bodies.Count == 1)
				{
					UpdateMidsurfaceCommand.Execute(ActiveWindow, bodies.GetFirstMember());
				}
			}
		}

		/// <summary>
		/// Returns false with no design context or unless exactly one midsurface body is selected.
		/// Otherwise UpdateMidsurfaceCommand decides whether that body can be updated.
		/// </summary>
		private bool CanRegenerateMidsurfaceBody()
		{
			var designContext = GetActiveContext<IDesignContext>();
			if (designContext != null)
			{
				var bodies = designContext.FilterSelection<INominalMidsurfaceBody>();
				if (bodies.Count == 1)
				{
					return UpdateMidsurfaceCommand.IsUpdatePossible(bodies.GetFirstMember());
				}
			}

			return false;
		}

		/// <summary>
		/// Starts the simplify fix tool on the active window.
		/// </summary>
		private void caeSimplifyCommand_Execute(object sender, UICommandEventArgs e)
		{
			var command = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new FixSimplifyTool(ActiveWindow), command.Text);
		}

		private void caeSimplifyCommand_Update(object sender, EventArgs e)
		{
			var command = (UICommand)sender;
			var activeTool = ActiveTool as FixSimplifyTool;
			command.Checked = activeTool != null;
			command.Enabled = IsCaeToolEnabled();
		}

		/// <summary>
		/// Starts the reduce fix tool on the active window.
		/// </summary>
		private void caeReduceCommand_Execute(object sender, UICommandEventArgs e)
		{
			var command = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new FixReduceTool(ActiveWindow), command.Text);
		}

		private void caeReduceCommand_Update(object sender, EventArgs e)
		{
			var command = (UICommand)sender;
			var activeTool = ActiveTool as FixReduceTool;
			command.Checked = activeTool != null;
			command.Enabled = IsCaeToolEnabled();
		}

		/// <summary>
		/// Starts the align-faces fix tool on the active window.
		/// </summary>
		private void caeAlignCommand_Execute(object sender, UICommandEventArgs e)
		{
			var command = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new FixAlignFacesTool(ActiveWindow), command.Text);
		}

		private void caeAlignCommand_Update(object sender, EventArgs e)
		{
			var command = (UICommand)sender;
			var activeTool = ActiveTool as FixAlignFacesTool;
			command.Checked = activeTool != null;
			command.Enabled = IsCaeToolEnabled();
		}

		/// <summary>
		/// Starts the extendable-surfaces fix tool on the active window.
		/// </summary>
		private void caeExtendCommand_Execute(object sender, UICommandEventArgs e)
		{
			var command = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new FixExtendableSurfacesTool(ActiveWindow), command.Text);
		}

		private void caeExtendCommand_Update(object sender, EventArgs e)
		{
			var command = (UICommand)sender;
			var activeTool = ActiveTool as FixExtendableSurfacesTool;
			command.Checked = activeTool != null;
			command.Enabled = IsCaeToolEnabled();
		}

		/// <summary>
		/// Starts the join tool on the active window.
		/// </summary>
		private void caeJoinCommand_Execute(object sender, UICommandEventArgs e)
		{
			var command = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new CaeJoinTool(ActiveWindow), command.Text);
		}

		private void caeJoinCommand_Update(object sender, EventArgs e)
		{
			var command = (UICommand)sender;
			var activeTool = ActiveTool as CaeJoinTool;
			command.Checked = activeTool != null;
			command.Enabled = IsCaeToolEnabled();
		}

		/// <summary>
		/// Starts the near-faces fix tool on the active window.
		/// </summary>
		private void caeNearFacesCommand_Execute(object sender, UICommandEventArgs e)
		{
			var command = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new FixNearFacesTool(ActiveWindow), command.Text);
		}

		private void caeNearFacesCommand_Update(object sender, EventArgs e)
		{
			var command = (UICommand)sender;
			var activeTool = ActiveTool as FixNearFacesTool;
			command.Checked = activeTool != null;
			command.Enabled = IsCaeToolEnabled();
		}

		/// <summary>
		/// Starts the topology fix tool on the active window.
		/// </summary>
		private void caeTopologyCommand_Execute(object sender, UICommandEventArgs e)
		{
			var command = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new FixTopologyTool(ActiveWindow), command.Text);
		}

		private void caeTopologyCommand_Update(object sender, EventArgs e)
		{
			var command = (UICommand)sender;
			var activeTool = ActiveTool as FixTopologyTool;
			command.Checked = activeTool != null;
			command.Enabled = IsCaeToolEnabled();
		}

		/// <summary>
		/// Starts the duplicates fix tool. Like every tool-launch command here, its Update handler
		/// checks the command while that tool is active and enables it through IsCaeToolEnabled.
		/// </summary>
		private void caeDuplicatesCommand_Execute(object sender, UICommandEventArgs e)
		{
			var command = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new FixDuplicatesTool(ActiveWindow), command.Text);
		}

		private void caeDuplicatesCommand_Update(object sender, EventArgs e)
		{
			var command = (UICommand)sender;
			var activeTool = ActiveTool as FixDuplicatesTool;
			command.Checked = activeTool != null;
			command.Enabled = IsCaeToolEnabled();
		}
	}
}
