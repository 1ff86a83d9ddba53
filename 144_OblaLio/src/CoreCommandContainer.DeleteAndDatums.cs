/*
 * Handlers for the delete, fill, replace-and-simplify, datum creation and datum pinning commands.
 * Each command has an Update handler and an Execute handler. The Update handler sets Enabled, and
 * sometimes Checked, on the sending UICommand from the active window, the active tool and the
 * selection. The Execute handler acts on the same state. The delete paths all pass through
 * DeleteOrFill and then DeleteObjects, which runs the deletion as a session task inside a
 * transaction. Several handlers use LegacyBehavior.IsCurrent to choose between starting an
 * interactive tool and running a command directly on the selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Microsoft.Win32;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.SheetMetal;
using OblaLio.Sketch;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
	using Component = System.ComponentModel.Component;
	public partial class CoreCommandContainer : Component
	{
		/// <summary>
		/// The checks run in a fixed order and the first match decides. With no window the command
		/// is disabled. A NotesEditTool enables it only in drag mode. A MassPropertiesTool, or a
		/// PullTool whose active puller is a LoftPuller, disables it. Only after all of these does
		/// the selection decide.
		/// </summary>
		private void deleteCommand_Update(object sender, EventArgs e)
		{
			UICommand uicommand = (UICommand)sender;
			if (this.ActiveWindow == null)
			{
				uicommand.Enabled = false;
				return;
			}
			NotesEditTool notesEditTool = this.ActiveTool as NotesEditTool;
			if (notesEditTool != null)
			{
				uicommand.Enabled = notesEditTool.IsDragMode;
				return;
			}
			if (this.ActiveTool is MassPropertiesTool)
			{
				uicommand.Enabled = false;
				return;
			}
			PullTool pullTool = this.ActiveTool as PullTool;
			if (pullTool != null && pullTool.ActivePuller is LoftPuller)
			{
				uicommand.Enabled = false;
				return;
			}
			// This is a hard cast, so a root context that does not implement IHasSelection would
			// throw here instead of disabling the command.
			uicommand.Enabled = DeleteSelectedHelper.ValidateArguments(((IHasSelection)this.ActiveWindow.RootContext).Selection);
		}

		/// <summary>
		/// When the meshing integration option is on and the meshing ribbon tab is active, delete
		/// works on mesh controls. Otherwise it deletes the whole selection and fills no faces.
		/// </summary>
		private void deleteFacesCommand_Execute(object sender, UICommandEventArgs e)
		{
			if (IncubatorOptions.MelmedexMeshingIntegration && AmiToolRibbonHelper.AmiMeshingTabActive())
			{
				this.DeleteMeshControl();
				return;
			}
			this.DeleteOrFill(false);
		}

		/// <summary>
		/// Enabled only when there is a design context, no loft pull is active, and the filtered
		/// selection holds at least one nominal face.
		/// </summary>
		private void deleteFacesCommand_Update(object sender, EventArgs e)
		{
			UICommand uicommand = (UICommand)sender;
			if (this.ActiveWindow == null)
			{
				uicommand.Enabled = false;
				return;
			}
			IDesignContext activeContext = this.GetActiveContext<IDesignContext>();
			if (activeContext == null)
			{
				uicommand.Enabled = false;
				return;
			}
			PullTool pullTool = this.ActiveTool as PullTool;
			if (pullTool != null && pullTool.ActivePuller is LoftPuller)
			{
				uicommand.Enabled = false;
				return;
			}
			ICollection<INominalFace> collection = activeContext.FilterSelection<INominalFace>();
			uicommand.Enabled = (collection.Count > 0);
		}

		/// <summary>
		/// Order matters here. If any of the five mesh control kinds is selected, the whole
		/// selection goes through DeleteOrFill(true), so selected faces of closed bodies are filled
		/// rather than deleted. Only when no mesh control is selected do faces, bodies or edges
		/// turn into a single remove-from-mesh-control command. A selection with none of these
		/// kinds does nothing.
		/// </summary>
		private void DeleteMeshControl()
		{
			IInteractionWindow window = this.ActiveWindow;
			if (window.RootContext.Selection.OfType<IAnalysisMeshFaceStyleControl>().Any<IAnalysisMeshFaceStyleControl>() || window.RootContext.Selection.OfType<IAnalysisMeshFaceControl>().Any<IAnalysisMeshFaceControl>() || window.RootContext.Selection.OfType<IAnalysisMeshBoundaryLayersControl>().Any<IAnalysisMeshBoundaryLayersControl>() || window.RootContext.Selection.OfType<IAnalysisMeshEdgeControl>().Any<IAnalysisMeshEdgeControl>() || window.RootContext.Selection.OfType<IAnalysisMeshMatchControl>().Any<IAnalysisMeshMatchControl>())
			{
				this.DeleteOrFill(true);
				return;
			}
			bool anyFaces = window.RootContext.Selection.OfType<INominalFace>().Any<INominalFace>();
			bool anyBodies = window.RootContext.Selection.OfType<INominalBody>().Any<INominalBody>();
			bool anyEdges = window.RootContext.Selection.OfType<INominalEdge>().Any<INominalEdge>();
			if (anyFaces || anyBodies || anyEdges)
			{
				AmiRemoveFaceFromMeshControlCommand command = new AmiRemoveFaceFromMeshControlCommand(window, window.RootContext.Selection);
				Session.Current.ExecuteCommand(command);
			}
		}

		/// <summary>
		/// Acts only when at least one block volume is selected. It then passes the whole
		/// selection, non-block items included, to DeleteOrFill(true).
		/// </summary>
		private void DeleteBlockVolume()
		{
			if (this.ActiveWindow.RootContext.Selection.OfType<IBlockVolume>().Any<IBlockVolume>())
			{
				this.DeleteOrFill(true);
			}
		}

		/// <summary>
		/// Only the selected items that TypeHelper reports as physics condition displays are
		/// deleted. When there are none, DeleteObjects returns before opening a transaction.
		/// </summary>
		private void DeleteOnlyPhysicsObject()
		{
			IInteractionWindow window = this.ActiveWindow;
			if (window == null)
			{
				return;
			}
			List<IEvaluation> physicsObjects = new List<IEvaluation>();
			foreach (IEvaluation evaluation in window.RootContext.Selection)
			{
				if (TypeHelper.IsType<IPhysicsConditionDisplay>(evaluation))
				{
					physicsObjects.Add(evaluation);
				}
			}
			CoreCommandContainer.DeleteObjects(window, physicsObjects);
		}

		/// <summary>
		/// The earlier cases take priority and end the call. A focused curve tangent handle only
		/// has its tangent direction unset. A pull tool that reports it deleted its own deletable
		/// handles also ends the call. A notes edit tool has its interaction cancelled, but
		/// deletion still goes ahead.
		/// </summary>
		private void DeleteOrFill(bool fillFaces)
		{
			IInteractionWindow window = this.ActiveWindow;
			if (window == null)
			{
				return;
			}
			CurveTangentHandle curveTangentHandle = window.RootUIObject.FocusedObject as CurveTangentHandle;
			if (curveTangentHandle != null)
			{
				curveTangentHandle.UnsetTangentDirection();
				return;
			}
			PullTool pullTool = window.ActiveTool as PullTool;
			if (pullTool != null && pullTool.DeleteDeletableHandles())
			{
				return;
			}
			NotesEditTool notesEditTool = this.ActiveTool as NotesEditTool;
			if (notesEditTool != null)
			{
				notesEditTool.CancelInteraction();
			}
			// Faces whose body is closed are routed to the fill list. Everything else goes to the
			// delete list, including faces of open bodies and non-face items.
			if (fillFaces)
			{
				List<INominalFace> facesToFill = new List<INominalFace>();
				List<IEvaluation> objectsToDelete = new List<IEvaluation>();
				foreach (IEvaluation evaluation in window.RootContext.Selection)
				{
					INominalFace nominalFace = evaluation as INominalFace;
					if (nominalFace != null && nominalFace.Parent.Form.Body.IsClosedBody)
					{
						facesToFill.Add(nominalFace);
					}
					else
					{
						objectsToDelete.Add(evaluation);
					}
				}
				if (facesToFill.Count > 0)
				{
					// Each body that the compressed selection reports is deleted whole, and its
					// faces are removed from the fill list, so no face is both filled and deleted
					// along with its body.
					foreach (INominalBody nominalBody in SelectionHelper.CompressSelection(facesToFill.ToList<IEvaluation>()).Filter<INominalBody>())
					{
						facesToFill.RemoveRange(nominalBody.Faces);
						objectsToDelete.Add(nominalBody);
					}
					// The fill runs only if faces remain after the faces of whole-deleted bodies
					// are taken out. It uses no extra objects and default fill options.
					if (facesToFill.Count > 0)
					{
						Session.Current.ExecuteCommand(new FillCommand(window, facesToFill.Cast<IEvaluation>().ToArray<IEvaluation>(), EmptyCollection<IEvaluation>.Default, FillOptions.Default));
					}
				}
				// The deletion is a separate session command that runs after the fill. It runs
				// even when nothing was filled; an empty list returns at once inside
				// DeleteObjects.
				CoreCommandContainer.DeleteObjects(window, objectsToDelete);
				return;
			}
			CoreCommandContainer.DeleteObjects(window, window.RootContext.Selection);
		}

		/// <summary>
		/// An empty collection returns before any transaction exists. The transaction is committed
		/// only when ExecuteCommand returns true. Otherwise the using block disposes it without
		/// calling Commit.
		/// </summary>
		private static void DeleteObjects(IInteractionWindow window, ICollection<IEvaluation> objects)
		{
			if (objects.Count == 0)
			{
				return;
			}
			using (Transaction transaction = new Transaction())
			{
				if (Session.Current.ExecuteCommand(DeleteSelectedHelper.Name, new Task(delegate()
				{
					// The list is built inside the delegate. It therefore reflects the
					// collection's contents when the task runs, not when DeleteObjects was called.
					DeleteSelectedHelper.Execute(window, System.Linq.Enumerable.ToList<IEvaluation>(objects));
				})))
				{
					transaction.Commit();
				}
			}
		}

		/// <summary>
		/// There are two behaviors. When LegacyBehavior.IsCurrent(1.202) holds, an immediate object
		/// action is tried on the native context of the selection, falling back to the design
		/// context, and FillTool is started if there is no context or the action fails. Otherwise
		/// the handler replaces faces, fills, or does nothing, depending on which command's
		/// arguments are found.
		/// </summary>
		private void fillCommand_Execute(object sender, UICommandEventArgs e)
		{
			if (LegacyBehavior.IsCurrent(1.202))
			{
				IInteractionContext interactionContext = NativeContextHelper.GetNativeContext(this.ActiveRootContext, ((IHasSelection)this.ActiveRootContext).Selection) ?? this.GetActiveContext<IDesignContext>();
				if (interactionContext == null || !FillTool.TryObjectAction(this.ActiveWindow, interactionContext))
				{
					UICommand uicommand = (UICommand)sender;
					SetToolCommand.Execute(this.ActiveWindow, new FillTool(this.ActiveWindow), uicommand.Text, SetToolOperation.Set);
				}
				return;
			}
			IDesignContext activeContext = this.GetActiveContext<IDesignContext>();
			if (activeContext == null)
			{
				return;
			}
			IInteractionWindow activeWindow = this.ActiveWindow;
			if (activeWindow == null)
			{
				return;
			}
			ICollection<INominalFace> collection;
			ICollection<IEvaluation> collection2;
			// Replace faces is checked first, so when a selection satisfies both replace and fill,
			// the replace command wins.
			if (ReplaceFacesCommand.TryGetArguments(activeContext, out collection, out collection2))
			{
				Session.Current.ExecuteCommand(new ReplaceFacesCommand(activeWindow.RootContext, collection, collection2));
				return;
			}
			ICollection<IEvaluation> collection3;
			ICollection<IEvaluation> collection4;
			if (!FillCommand.TryGetArguments(activeWindow, activeContext, out collection3, out collection4))
			{
				return;
			}
			bool isUnfoldedSheetMetal = false;
			// The choice of fill command depends on the current part of the window's design
			// context. An unfolded sheet metal part uses the unfolded sheet metal fill command;
			// any other part, or no context, uses the plain FillCommand.
			IDesignContext activeContext2 = activeWindow.GetActiveContext<IDesignContext>();
			if (activeContext2 != null)
			{
				isUnfoldedSheetMetal = SheetMetalHelper.IsUnfoldedSheetMetalPart(activeContext2.CurrentPart);
			}
			if (isUnfoldedSheetMetal)
			{
				Session.Current.ExecuteCommand(new UnfoldedSheetMetalFillCommand(activeWindow, collection3, collection4, FillOptions.Default));
				return;
			}
			Session.Current.ExecuteCommand(new FillCommand(activeWindow, collection3, collection4, FillOptions.Default));
		}

		/// <summary>
		/// The loft pull check comes before the legacy branch, so it disables the command in both
		/// modes.
		/// </summary>
		private void fillCommand_Update(object sender, EventArgs e)
		{
			UICommand uicommand = (UICommand)sender;
			PullTool pullTool = this.ActiveTool as PullTool;
			if (pullTool != null && pullTool.ActivePuller is LoftPuller)
			{
				uicommand.Enabled = false;
				return;
			}
			bool canFill = false;
			if (LegacyBehavior.IsCurrent(1.202))
			{
				// In legacy mode, enabling depends only on non-empty geometry and the part type,
				// not on the selection. Checked shows whether FillTool is active.
				uicommand.Enabled = (!this.UpdateInfo.IsGeometryEmpty && this.UpdateInfo.IsCommandEnabledForActivePart(UpdatePartType.SheetMetalFolded | UpdatePartType.SheetMetalUnfolded | UpdatePartType.Normal));
				uicommand.Checked = (this.ActiveTool is FillTool);
				return;
			}
			IInteractionWindow activeWindow = this.ActiveWindow;
			IDesignContext activeContext = this.GetActiveContext<IDesignContext>();
			if (activeWindow != null && activeContext != null)
			{
				// With NewSectionModes, either a valid fill or a valid replace enables the
				// command. Without it, the command is disabled while the section is shown, and
				// replace is not considered at all.
				if (LegacyHelper.NewSectionModes)
				{
					canFill = (FillCommand.ValidateArguments(activeWindow, activeContext) || ReplaceFacesCommand.ValidateArguments(activeContext));
				}
				else
				{
					canFill = (!((IHasSectionSite)this.ActiveWindow).ShowSection && FillCommand.ValidateArguments(activeWindow, activeContext));
				}
			}
			uicommand.Enabled = (canFill && this.UpdateInfo.IsCommandEnabledForActivePart(UpdatePartType.SheetMetalFolded | UpdatePartType.SheetMetalUnfolded | UpdatePartType.Normal));
			// Empty geometry overrides every earlier result and disables the command.
			if (this.UpdateInfo.IsGeometryEmpty)
			{
				uicommand.Enabled = false;
			}
		}

		/// <summary>
		/// If an edit blend handler is active, it is switched to replace, and SimplifyTool is not
		/// started.
		/// </summary>
		private void replaceAndSimplifyCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand uicommand = (UICommand)sender;
			IInteractionWindow window = this.ActiveWindow;
			if (window == null)
			{
				return;
			}
			EditBlendToolHandler editBlendToolHandler = EditBlendTool.FindActiveHandler(window);
			if (editBlendToolHandler != null)
			{
				editBlendToolHandler.SwitchToReplace();
				return;
			}
			SetToolCommand.Execute(this.ActiveWindow, new SimplifyTool(this.ActiveWindow), uicommand.Text, SetToolOperation.Set);
		}

		private void replaceAndSimplifyCommand_Update(object sender, EventArgs e)
		{
			UICommand uicommand = (UICommand)sender;
			// Unlike fill, unfolded sheet metal parts are not among the allowed part types here.
			uicommand.Enabled = (!this.UpdateInfo.IsGeometryEmpty && this.UpdateInfo.IsCommandEnabledForActivePart(UpdatePartType.SheetMetalFolded | UpdatePartType.Normal));
			uicommand.Checked = (this.ActiveTool is SimplifyTool);
		}

		/// <summary>
		/// Nothing happens while the datum plane tool is already active. An immediate creation from
		/// the selection points is tried first. If that creates nothing and there were selection
		/// points, an error is reported against the selection. Only an empty set of selection
		/// points starts the tool.
		/// </summary>
		private void createRefDatumCommand_Execute(object sender, EventArgs e)
		{
			if (this.ActiveTool is CreateDatumPlaneTool)
			{
				return;
			}
			UICommand startingCommand = sender as UICommand;
			IDesignContext designContext = this.UpdateInfo.DesignContext;
			if (designContext == null)
			{
				return;
			}
			ICollection<IPlane> collection;
			if (CreateDatumPlaneTool.CreateRefDatumCommandTestOrExecute(designContext.SelectionPoints, this.ActiveWindow, false, true, true, out collection))
			{
				return;
			}
			if (designContext.SelectionPoints.Count > 0)
			{
				Session.Current.StatusQueue.ReportStatus(Resources.ErrorPlaneWasNotGenerated, designContext.Selection);
				return;
			}
			// The tool is set when LegacyBehavior.IsCurrent(1.298) holds, and cycled otherwise.
			SetToolCommand.Execute(this.ActiveWindow, new CreateDatumPlaneTool(this.ActiveWindow), startingCommand.Text, LegacyBehavior.IsCurrent(1.298) ? SetToolOperation.Set : SetToolOperation.Cycle);
		}

		private void createRefDatumCommand_Update(object sender, EventArgs e)
		{
			(sender as UICommand).Checked = (this.ActiveTool is CreateDatumPlaneTool);
			UICommand uicommand = sender as UICommand;
			// Requires a design context and a folded sheet metal, normal or sketch-only part.
			uicommand.Enabled = (this.UpdateInfo.DesignContext != null && this.UpdateInfo.IsCommandEnabledForActivePart(UpdatePartType.SheetMetalFolded | UpdatePartType.Normal | UpdatePartType.SketchOnly));
		}

		/// <summary>
		/// Planes, lines and points are toggled independently, so a mixed selection can issue up to
		/// three session commands. Each one sets the opposite of the pinned state its own
		/// TryGetArguments reported. The shared pinned variable is overwritten by each call before
		/// it is read.
		/// </summary>
		private void pinDatumCommand_Execute(object sender, UICommandEventArgs e)
		{
			IInteractionContext activeRootContext = this.ActiveRootContext;
			if (activeRootContext == null)
			{
				return;
			}
			ICollection<IDatum> planes;
			bool pinned;
			if (PinDatumPlanesCommand.TryGetArguments(activeRootContext.Selection, out planes, out pinned))
			{
				Session.Current.ExecuteCommand(new PinDatumPlanesCommand(this.ActiveWindow, planes, !pinned));
			}
			ICollection<IDatumLine> lines;
			if (PinDatumLinesCommand.TryGetArguments(activeRootContext.Selection, out lines, out pinned))
			{
				Session.Current.ExecuteCommand(new PinDatumLinesCommand(this.ActiveWindow, lines, !pinned));
			}
			ICollection<IDatumPoint> points;
			if (PinDatumPointsCommand.TryGetArguments(activeRootContext.Selection, out points, out pinned))
			{
				Session.Current.ExecuteCommand(new PinDatumPointsCommand(this.ActiveWindow, points, !pinned));
			}
		}

		private void pinDatumCommand_Update(object sender, EventArgs e)
		{
			UICommand uicommand = (UICommand)sender;
			bool enabled = false;
			bool isChecked = false;
			IInteractionContext activeRootContext = this.ActiveRootContext;
			if (activeRootContext != null)
			{
				ICollection<IDatum> planes;
				ICollection<IDatumLine> lines;
				ICollection<IDatumPoint> points;
				bool planesPinned;
				bool linesPinned = false;
				// planesPinned needs no initial value because its call always runs. linesPinned
				// and pointsPinned must start false because the short-circuit can skip their
				// calls, and C# definite assignment requires a value before they are read.
				bool pointsPinned = false;
				// The || short-circuits, so once planes give arguments, the line and point checks
				// are skipped and linesPinned and pointsPinned stay false. Checked then reflects only the kinds
				// that were evaluated.
				enabled = (PinDatumPlanesCommand.TryGetArguments(activeRootContext.Selection, out planes, out planesPinned) || PinDatumLinesCommand.TryGetArguments(activeRootContext.Selection, out lines, out linesPinned) || PinDatumPointsCommand.TryGetArguments(activeRootContext.Selection, out points, out pointsPinned));
				isChecked = (planesPinned | linesPinned | pointsPinned);
			}
			uicommand.Enabled = enabled;
			uicommand.Checked = isChecked;
		}

		/// <summary>
		/// In a drawing window, the handler proceeds only when sketching on a part. It creates a
		/// planar datum from the active window's section plane on the current part.
		/// </summary>
		private void ExecuteCreateSketchRefDatumCommand(object sender, EventArgs e)
		{
			DrawingWindow drawingWindow = this.ActiveWindow as DrawingWindow;
			if (drawingWindow != null && !drawingWindow.SketchingOnPart)
			{
				return;
			}
			IPart currentPart = CurrentPartHelper.GetCurrentPart(this.ActiveWindow);
			IPlane sectionPlane = this.ActiveWindow.SectionPlane;
			CreateDatumPlanesCommand.Execute(this.ActiveWindow, currentPart, sectionPlane, DatumType.Planar, false);
		}

		private void UpdateCreateSketchRefDatumCommand(object sender, EventArgs e)
		{
			UICommand uicommand = sender as UICommand;
			DrawingWindow drawingWindow = this.ActiveWindow as DrawingWindow;
			if (drawingWindow != null && !drawingWindow.SketchingOnPart)
			{
				uicommand.Enabled = false;
				return;
			}
			// The value is null when there is no active window, which also disables the command.
			IPlane y = (this.ActiveWindow == null) ? null : this.ActiveWindow.SectionPlane;
			uicommand.Enabled = (y != null);
		}

		/// <summary>
		/// The first matching case decides. If the datum line tool is active, nothing happens. If a
		/// transform tool's focused translate handle has a linear track, the datum line is created
		/// directly along that track. An empty selection starts the tool. Otherwise a line is
		/// derived from the selection, and nothing happens if none can be derived.
		/// </summary>
		private void createDatumLineCommand_Execute(object sender, UICommandEventArgs e)
		{
			if (this.ActiveTool is CreateDatumLineTool)
			{
				return;
			}
			UICommand startingCommand = sender as UICommand;
			IDesignContext designContext = this.UpdateInfo.DesignContext;
			if (designContext == null)
			{
				return;
			}
			TransformTool transformTool = this.ActiveWindow.ActiveTool as TransformTool;
			if (transformTool != null)
			{
				TranslateHandle translateHandle = transformTool.FocusedHandle as TranslateHandle;
				if (translateHandle != null && translateHandle.LinearTrack != null)
				{
					ILine track = translateHandle.LinearTrack;
					// The last argument is true exactly when the section is not shown. The same
					// negated ShowSection value is passed on every creation path.
					CreateDatumLineCommand.Execute(this.ActiveWindow, CurrentPartHelper.GetCurrentPart(this.ActiveWindow), track, !this.ActiveWindow.ShowSection);
					return;
				}
			}
			if (designContext.Selection.Count == 0)
			{
				// As with datum planes, the tool is set when LegacyBehavior.IsCurrent(1.298)
				// holds, and cycled otherwise.
				SetToolCommand.Execute(this.ActiveWindow, new CreateDatumLineTool(this.ActiveWindow), startingCommand.Text, LegacyBehavior.IsCurrent(1.298) ? SetToolOperation.Set : SetToolOperation.Cycle);
				return;
			}
			ILine lineFromReferences = DatumLine.GetLineFromReferences(designContext.Selection);
			if (lineFromReferences != null)
			{
				CreateDatumLineCommand.Execute(this.ActiveWindow, CurrentPartHelper.GetCurrentPart(this.ActiveWindow), lineFromReferences, designContext.Selection, !this.ActiveWindow.ShowSection);
			}
		}

		private void createDatumLineCommand_Update(object sender, EventArgs e)
		{
			(sender as UICommand).Checked = (this.ActiveTool is CreateDatumLineTool);
			UICommand uicommand = sender as UICommand;
			// Uses the same enabling rule as the datum plane and datum point commands.
			uicommand.Enabled = (this.UpdateInfo.DesignContext != null && this.UpdateInfo.IsCommandEnabledForActivePart(UpdatePartType.SheetMetalFolded | UpdatePartType.Normal | UpdatePartType.SketchOnly));
		}

		/// <summary>
		/// This follows the same order of cases as the datum line handler. A focused translate
		/// track gives a point at the track's origin, with no selection points and no pin
		/// reference.
		/// </summary>
		private void createDatumPointCommand_Execute(object sender, UICommandEventArgs e)
		{
			if (this.ActiveTool is CreateDatumPointTool)
			{
				return;
			}
			UICommand startingCommand = sender as UICommand;
			IDesignContext designContext = this.UpdateInfo.DesignContext;
			if (designContext == null)
			{
				return;
			}
			TransformTool transformTool = this.ActiveWindow.ActiveTool as TransformTool;
			if (transformTool != null)
			{
				TranslateHandle translateHandle = transformTool.FocusedHandle as TranslateHandle;
				// As in the line command, LinearTrack is checked for null here; the point is
				// placed at the track origin with no pin reference.
				if (translateHandle != null && translateHandle.LinearTrack != null)
				{
					IPinReferenceInfo pinReference = null;
					CreateDatumPointCommand.Execute(this.ActiveWindow, CurrentPartHelper.GetCurrentPart(this.ActiveWindow), translateHandle.LinearTrack.Origin, EmptyCollection<SelectionPoint>.Default, pinReference, !this.ActiveWindow.ShowSection);
					return;
				}
			}
			if (designContext.Selection.Count == 0)
			{
				SetToolCommand.Execute(this.ActiveWindow, new CreateDatumPointTool(this.ActiveWindow), startingCommand.Text, LegacyBehavior.IsCurrent(1.298) ? SetToolOperation.Set : SetToolOperation.Cycle);
				return;
			}
			IPinReferenceInfo pinReferenceInfo;
			// The selection points are wrapped so they can be read as ISelectionPoint. The pin
			// reference found alongside the point is passed to the created datum point.
			Point3D? pointFromReferences = DatumPoint.GetPointFromReferences(new CollectionConverter<SelectionPoint, ISelectionPoint>(designContext.SelectionPoints), out pinReferenceInfo);
			// A null result means no point could be derived from the selection, and no datum point
			// is created.
			if (pointFromReferences != null)
			{
				CreateDatumPointCommand.Execute(this.ActiveWindow, CurrentPartHelper.GetCurrentPart(this.ActiveWindow), pointFromReferences.Value, designContext.SelectionPoints, pinReferenceInfo, !this.ActiveWindow.ShowSection);
			}
		}

		private void createDatumPointCommand_Update(object sender, EventArgs e)
		{
			(sender as UICommand).Checked = (this.ActiveTool is CreateDatumPointTool);
			UICommand uicommand = sender as UICommand;
			// Enabled only when there is a design context and the active part is folded sheet
			// metal, normal or sketch-only; Checked shows whether the datum point tool is active.
			uicommand.Enabled = (this.UpdateInfo.DesignContext != null && this.UpdateInfo.IsCommandEnabledForActivePart(UpdatePartType.SheetMetalFolded | UpdatePartType.Normal | UpdatePartType.SketchOnly));
		}
	}
}
