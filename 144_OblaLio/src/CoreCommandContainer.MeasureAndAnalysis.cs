/*
 * Update and execute handlers for section-plane clipping, transform, trim, measure,
 * surface-analysis and delete commands; every handler gets its UICommand as sender. Update
 * handlers set Enabled, Checked and sometimes Visible from ActiveWindow, ActiveTool, the root
 * context's preselection and selection, and the UpdateInfo flags. Most execute handlers either
 * build a tool for the active window and install it through SetToolCommand.Execute, or pass the
 * window to a dedicated command class. The clip-plane update handlers share one order: a
 * preselected datum plane decides first, then the current selection, then the window's ClipDatums
 * dictionary as a whole.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using OblaLio.UserInterface;
using OblaLio.UICommands;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Commands;

namespace OblaLio
{
	public partial class CoreCommandContainer : System.ComponentModel.Component
    {

		/// <summary>
		/// Enabled only with a window, when the active tool is not an EditBlendTool,
		/// SectionPlaneHelper reports the plane selectable, and no datum is being super-sketched.
		/// Checked only while a TransformTool runs in SectionPlane mode. Visible is set only when
		/// the cockpit option is on, and then hides the command without a window or when the host
		/// window's section mode is View.
		/// </summary>
		private void UpdateMoveSketchPlane(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			bool enabled = false;
			bool actualToolSectionMode = false;

			IInteractionWindow window = ActiveWindow;
			if (window != null)
			{
				TransformTool transformTool = ActiveTool as TransformTool;
				bool isSectionModeEditBlend = ActiveTool is EditBlendTool;
				actualToolSectionMode = transformTool != null && transformTool.Mode == TransformToolMode.SectionPlane;

				bool isSuperSketching = DCMDataManagerBase.Instance.IsFeatureTracksSuperSketching && ActiveWindow?.ActiveDatumForSketching != null;
				
				enabled = !isSectionModeEditBlend && SectionPlaneHelper.SelectSectionPlaneAvailable(window) && !isSuperSketching;
			}
			command.Enabled = enabled;
			command.Checked = actualToolSectionMode;
			if (IncubatorOptions.ShowCockpit) command.Visible = window != null ? (((UserInterface.IHostWindow)window).SectionMode != SectionMode.View) : false;
		}

		/// <summary>
		/// Casts ActiveWindow without a null check; UpdateClipWithSketchPlane disables the command
		/// when no window exists. The stored ClipSceneWithGrid setting is the new ShowFullBody
		/// value inverted: ShowFullBody true becomes false, and the setting becomes true. The
		/// structure tree is invalidated so it redraws for the new clip state.
		/// </summary>
		public void ExecuteClipWithSketchPlane(object sender, UICommandEventArgs e)
		{
			bool show = !((UserInterface.IHostWindow)ActiveWindow).SelectedView.ShowFullBody;
			((UserInterface.IHostWindow)ActiveWindow).SelectedView.ShowFullBody = show;
			UserSettings.Default.ClipSceneWithGrid = !show;
				
			if (StructureView != null)
				StructureView.InvalidateTree();
		}

		/// <summary>
		/// Checked means the scene is clipped, so it is the inverse of the selected view's
		/// ShowFullBody.
		/// </summary>
		private void UpdateClipWithSketchPlane(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			bool enabled = false, show = false;
			if (ActiveWindow != null)
			{
				enabled = true;
				show = !((UserInterface.IHostWindow)ActiveWindow).SelectedView.ShowFullBody;
			}
			command.Enabled = enabled;
			command.Checked = show;
		}

		public void ExecuteClipWithDatumPlane(object sender, UICommandEventArgs e)
		{
			ClipWithPlaneCommand.Execute(ActiveWindow, StructureView);
		}
		
		/// <summary>
		/// A preselected datum plane decides the state on its own, checked if it is already a clip
		/// datum. Otherwise the selection is used, then the existence of any clip datum.
		/// </summary>
		private void UpdateClipWithDatumPlane(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			IInteractionWindow window = ActiveWindow;
			if (window == null) {
				command.Checked = false;
				command.Enabled = false;
				return;
			}
			IInteractionContext context = window.RootContext;
			IDatumPlanarBase datum = context.Preselection as IDatumPlanarBase;
			if (datum != null)
			{
				command.Checked = window.ClipDatums.ContainsKey(datum);
				command.Enabled = true;
			}
			else if (context.Selection.Count > 0)
			{
				// Non-datum items in the selection are ignored. Example: three selected items, two
				// of them datum planes, one of those clipping, gives all=2 and active=1: enabled,
				// not checked.
				int all = 0, active = 0;
				foreach (IEvaluation evaluation in context.Selection)
				{
					datum = evaluation as IDatumPlanarBase;
					if (datum != null) 
					{
						if (window.ClipDatums.ContainsKey(datum))
						{
							active++;
						}
						all++;
					}
				}
				command.Checked = (all > 0 && all == active);
				command.Enabled = (all > 0);
			}
			else if (window.ClipDatums.Count > 0)
			{
				command.Checked = true;
				command.Enabled = true;
			}
			else
			{
				command.Checked = false;
				command.Enabled = false;
			}
		}

		private void ExecuteClipPlaneFlipDirection(object sender, UICommandEventArgs e)
		{
			ReverseClipPlaneCommand.Execute(ActiveWindow, StructureView);
		}

		/// <summary>
		/// Checked means the clip is inverted (ClipInfo.Inverse), reported for the preselected clip
		/// datum, then the selection, then all clip datums.
		/// </summary>
		private void UpdateClipPlaneFlipDirection(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			IInteractionWindow window = ActiveWindow;
			if (window == null) {
				command.Checked = command.Enabled = false;
				return;
			}
			IInteractionContext context = window.RootContext;
			Direction viewDir = window.ActiveView.ProjectionInverse.DirZ;
			IDatumPlanarBase datum = context.Preselection as IDatumPlanarBase;
			ClipInfo clip;
			if (datum != null && window.ClipDatums.TryGetValue(datum, out clip))
			{
				command.Enabled = true;
				command.Checked = clip.Inverse;
			}
			else if (context.Selection.Count > 0)
			{
				// Unlike UpdateClipWithDatumPlane, only selected datums that already clip are
				// counted. Example: two selected clipping datums, one inverted, gives total=2 and
				// inverted=1: enabled, unchecked.
				int total = 0;
				int inverted = 0;
				foreach (IEvaluation eval in context.Selection)
				{
					datum = eval as IDatumPlanarBase;
					if (datum != null) 
					{
						if (window.ClipDatums.TryGetValue(datum, out clip))
						{
							if (clip.Inverse)
							{
								inverted++;
							}
							total++;
						}
					}
				}
				command.Enabled = (total > 0);
				command.Checked = (total > 0 && total == inverted);
			}
			else if (window.ClipDatums.Count > 0)
			{
				int total = 0;
				int inverted = 0;
				foreach (ClipInfo info in window.ClipDatums.Values)
				{
					if (info.Inverse)
					{
						inverted++;
					}
					total++;
				}
				command.Checked = (total == inverted);
				command.Enabled = true;
			}
			else 
			{
				command.Checked = command.Enabled = false;
			}
		}
        
		private void ExecuteUnitePlanes(object sender, UICommandEventArgs e)
		{
            UniteClipPlanesCommand.Execute(ActiveWindow);
		}

		/// <summary>
		/// Checked reflects ClipInfo.Union. Enabling needs at least two clipping planes, except
		/// when a preselected clip datum is already in a union.
		/// </summary>
		private void UpdateUnitePlanes(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			IInteractionWindow window = ActiveWindow;
			if (window != null)
			{
				IInteractionContext context = window.RootContext;
				ClipInfo clip;
				IDatumPlanarBase datum = context.Preselection as IDatumPlanarBase;
				if (datum != null && window.ClipDatums.TryGetValue(datum, out clip))
				{
					// A preselected datum already in a union is shown checked and enabled,
					// whatever else is selected.
					if (clip.Union)
					{
						command.Checked = true;
						command.Enabled = true;
						return;
					}
										
					// Counts selected, non-temporary datums that are clipping, stopping at two
					// since only "more than one" matters.
					int count = 0;
					foreach (IEvaluation eval in context.Selection)
					{
						datum = eval as IDatumPlanarBase;
						if (datum != null && datum.Type != DatumType.Temporary) 
						{
							if (window.ClipDatums.ContainsKey(datum))
							{
								if (++count > 1)
								{
									break;
								}
							}
						}
					}
					command.Checked = false;
					command.Enabled = (count > 1);
				}
				else if (context.Selection.Count > 0)
				{
					// Unlike the preselection branch, temporary datums are counted here. Example:
					// three selected clipping datums, all unioned, gives total=3 and unioned=3:
					// enabled and checked.
					int total = 0;
					int unioned = 0;
					foreach (IEvaluation eval in context.Selection)
					{
						datum = eval as IDatumPlanarBase;
						if (datum != null && window.ClipDatums.TryGetValue(datum, out clip)) 
						{
							if (clip.Union)
							{
								unioned++;
							}
							total++;
						}
					}
					command.Enabled = (total > 1);
					command.Checked = (total > 1 && total == unioned);
				}
				else if (window.ClipDatums.Count > 1)
				{
					int total = 0;
					int unioned = 0;
					foreach (ClipInfo info in window.ClipDatums.Values)
					{
						if (info.Union)
						{
							unioned++;
						}
						total++;
					}
					command.Enabled = (total > 1);
					command.Checked = (total > 1 && total == unioned);
				}
				else
				{
					command.Checked = command.Enabled = false;
				}
			}
			else
			{
				command.Checked = command.Enabled = false;
			}
		}

		private void ExecuteClipPlaneExtractGeometry(object sender, UICommandEventArgs e)
		{
            ExtractGeometryWithPlaneCommand.Execute(ActiveWindow);
		}

		/// <summary>
		/// Enabled exactly when the window has at least one clip datum. Checked is reset only in
		/// the no-window case.
		/// </summary>
		private void UpdateClipPlaneExtractGeometry(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			IInteractionWindow window = ActiveWindow;
			if (window == null) {
				command.Checked = command.Enabled = false;
				return;
			}
			IInteractionContext context = window.RootContext;
			if (window.ClipDatums.Count > 0)
			{
				command.Enabled = true;
			}
			else
			{
				command.Enabled = false;
			}
		}

		void excludeFromPlanarClippingCommand_Execute(object sender, UICommandEventArgs e)
		{
			IInteractionWindow window = ActiveWindow;
			if (window != null)
			{
				SkipClipCommand.Execute(window);
			}
		}

		/// <summary>
		/// Checked reports whether the active view excludes any part of the current preselection
		/// from clipping. Enabled whenever a window exists.
		/// </summary>
		void excludeFromPlanarClippingCommand_Update(object sender, EventArgs e)
		{
			UICommand menu = (UICommand)sender;
			IInteractionWindow window = ActiveWindow;
			if (window != null)
			{
				menu.Enabled = true;
				bool check = window.ActiveView.IsAnyExcludeFromClip(window.RootContext.Preselection);
                    menu.Checked = check;
			} else
			{
				menu.Checked = false;
				menu.Enabled = false;
			}
		}
        
        /// <summary>
        /// Sets up a TransformTool in Objects mode and installs it. If an edit-blend handler is
        /// active, it hands over to that handler's move tool instead.
        /// </summary>
        public void transformCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand command = (UICommand)sender;
			IInteractionWindow window = ActiveWindow;
			if (window == null)
			{
				return;
			}
			EditBlendToolHandler editBlendToolHandler = EditBlendTool.FindActiveHandler(window);
			if (editBlendToolHandler != null)
			{
				editBlendToolHandler.SwitchToMoveTool();
				return;
			}
			TransformTool transformTool = new TransformTool(window, TransformToolMode.Objects);
            SketchHandler sketchHandler = window.InteractionHandler as SketchHandler;
			// While sketching with at least two vertices, the second-to-last vertex becomes
			// LastSketchedPoint. For example, with five vertices that is index 3.
			if (sketchHandler != null && sketchHandler.Vertices.Count > 1)
			{
				transformTool.LastSketchedPoint = new Point3D?(sketchHandler.Vertices[sketchHandler.Vertices.Count - 2]);
			}
			// Component alt-selection, and the initial SelectComponent call, are used only when
			// the configurable object has an active configuration. Both are set before the tool is
			// handed to SetToolCommand.
			IConfigurable configurableObject = updateInfo.Configurable;
			if (configurableObject == null || !configurableObject.HasActiveConfiguration)
			{
				transformTool.AltSelectMode = TransformSelectMode.None;
			}
			else
			{
				transformTool.AltSelectMode = TransformSelectMode.Component;
				transformTool.SelectComponent();
			}
			SetToolCommand.Execute(window, transformTool, null, SetToolOperation.Default);
		}

		/// <summary>
		/// Under NewSectionModes any TransformTool checks the command; otherwise only one in
		/// Objects mode does. It is enabled when the document has geometry, drawing-sheet content,
		/// custom or lightweight custom objects, or reference images.
		/// </summary>
		internal void transformCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			TransformTool transformTool = ActiveTool as TransformTool;
			if(LegacyHelper.NewSectionModes)
			    command.Checked = transformTool != null;
            else
                command.Checked = transformTool == null ? false : (transformTool.Mode == TransformToolMode.Objects);  
			command.Enabled = !UpdateInfo.IsGeometryEmpty || !UpdateInfo.IsDrawingSheetEmpty || UpdateInfo.HasCustomObjects || UpdateInfo.HasLightweightCustomObjects || UpdateInfo.HasRefImages;

			// Receives the Enabled and Checked values already computed above, together with the
			// active tool.
			AssemblyConfigurationsModule.UpdateTransformToolUI(this, command, ActiveTool, command.Enabled, command.Checked);
		}

		public void OnTrimCorner(object sender, UICommandEventArgs e)
		{
			UICommand command = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new TrimCornerTool(ActiveWindow), command.Text, SetToolOperation.Default);
		}

		/// <summary>
		/// Checked only when the active TrimTool is in TrimCorner mode. The Enabled value that
		/// remains depends only on whether the sketch or the geometry has content.
		/// </summary>
		private void UpdateTrimCorner(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Enabled = ActiveWindow != null;
			TrimTool tool = ActiveTool as TrimTool;
			command.Checked = tool != null && tool.TrimMode == TrimTool.TrimModes.TrimCorner;
			command.Enabled = !UpdateInfo.IsSketchEmpty || !UpdateInfo.IsGeometryEmpty;
		}

		public void OnTrimAway(object sender, UICommandEventArgs e)
		{
			UICommand command = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new TrimAwayTool(ActiveWindow), command.Text, SetToolOperation.Default);
		}

		/// <summary>
		/// Same pattern as UpdateTrimCorner, keyed on TrimAway mode; the type check before the cast
		/// keeps a non-trim tool from throwing.
		/// </summary>
		private void UpdateTrimAway(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Enabled = ActiveWindow != null;
			TrimTool.TrimModes tm = TrimTool.TrimModes.TrimAway;
			command.Checked = ActiveTool is TrimTool && tm == ((TrimTool)ActiveTool).TrimMode;
			command.Enabled = !UpdateInfo.IsSketchEmpty || !UpdateInfo.IsGeometryEmpty;
		}

		private void OnSplitOneCurve(object sender, UICommandEventArgs e)
		{
			UICommand command = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new SplitOneTool(ActiveWindow), command.Text, SetToolOperation.Default);
		}

		/// <summary>
		/// Same pattern, keyed on SplitOne mode of the active TrimTool.
		/// </summary>
		private void UpdateSplitOneCurve(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Enabled = ActiveWindow != null;
			TrimTool.TrimModes tm = TrimTool.TrimModes.SplitOne;
			command.Checked = ActiveTool is TrimTool && tm == ((TrimTool)ActiveTool).TrimMode;
			command.Enabled = !UpdateInfo.IsSketchEmpty || !UpdateInfo.IsGeometryEmpty;
		}

		/// <summary>
		/// Saves each selection bucket's point collection before installing the MeasureTool. Under
		/// non-legacy behavior it puts them back if installing the tool left the context with no
		/// selection points.
		/// </summary>
		private void OnMeasure(object sender, UICommandEventArgs e)
		{
			UICommand command = (UICommand)sender;
			IInteractionWindow window = ActiveWindow;
			Dictionary<SelectionBucket, ICollection<SelectionPoint>> selectionPointsBackup = new Dictionary<SelectionBucket, ICollection<SelectionPoint>>();
			bool gotSelectionPoints = false;
			if (window != null)
			{
				foreach (SelectionBucket bucket in window.RootContext.SelectionBuckets)
				{
					ICollection<SelectionPoint> selectionPoints = window.RootContext.BucketSelectionPoints[bucket];
					if (selectionPoints.Count > 0)
					{
						gotSelectionPoints = true;
					}
					// Every bucket is stored, including empty ones, so a restore writes back each
					// collection as it was saved.
					selectionPointsBackup[bucket] = selectionPoints;
				}
			}
			MeasureTool measureTool = new MeasureTool(ActiveWindow);
			// Legacy 1.26 behavior installs the tool with the default operation and skips the
			// restore below; otherwise the MeasureTool operation is used.
			SetToolCommand.Execute(ActiveWindow, measureTool, command.Text, LegacyBehavior.IsLegacy(1.26) ? SetToolOperation.Default : SetToolOperation.MeasureTool);
		
			if (!LegacyBehavior.IsLegacy(1.26))
			{
				// Restores only if there was something to restore and the context now holds no
				// selection points. Points that are still present are never overwritten.
				if (window != null && gotSelectionPoints && window.RootContext.SelectionPoints.Count == 0)
				{
					foreach (KeyValuePair<SelectionBucket, ICollection<SelectionPoint>> kvp in selectionPointsBackup)
					{
						window.RootContext.BucketSelectionPoints[kvp.Key] = kvp.Value;
					}
				}
			}
		}

		/// <summary>
		/// Enabled by geometry or by custom or lightweight custom objects. Checked whenever any
		/// MeasureTool is active.
		/// </summary>
		private void UpdateMeasure(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Enabled = !UpdateInfo.IsGeometryEmpty || UpdateInfo.HasCustomObjects || UpdateInfo.HasLightweightCustomObjects;
			command.Checked = ActiveTool is MeasureTool;
		}

		/// <summary>
		/// Installs the same MeasureTool as OnMeasure, with the same legacy switch, but without
		/// saving or restoring selection points.
		/// </summary>
		private void OnMeasureDriven(object sender, UICommandEventArgs e)
		{
			UICommand command = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new MeasureTool(ActiveWindow), command.Text, LegacyBehavior.IsLegacy(1.26) ? SetToolOperation.Default : SetToolOperation.MeasureTool);
		}

		/// <summary>
		/// Unlike UpdateMeasure, only real geometry enables this command.
		/// </summary>
		private void UpdateMeasureDriven(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Enabled = !UpdateInfo.IsGeometryEmpty;
			command.Checked = ActiveTool is MeasureTool;
		}
		
		/// <summary>
		/// Copies the CopyString of the first MeasureToolTextBox among the window's root UI
		/// objects. Nothing happens without a window or a text box.
		/// </summary>
		private void OnCopyMeasuredValue(object sender, UICommandEventArgs e)
		{
			IInteractionWindow window = ActiveWindow;
			if (window == null)
			{
				return;
			}
			MeasureToolTextBox inputText = window.RootUIObject.UIObjects.OfType<MeasureToolTextBox>().FirstOrDefault<MeasureToolTextBox>();
			if (inputText == null)
			{
				return;
			}
			try
			{
				JournalClipboard.SetDataObject(inputText.CopyString, true, 30, 100);
			}
			catch (ExternalException ex)
			{
				DebugOrTrace.WriteLine(ex.Message);
			}
		}
		
		/// <summary>
		/// Enabled only while a measure text box exists. With no window the command's state is left
		/// as it was.
		/// </summary>
		private void UpdateCopyMeasuredValue(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			IInteractionWindow window = ActiveWindow;
			if (window == null)
			{
				return;
			}
			MeasureToolTextBox inputText = window.RootUIObject.UIObjects.OfType<MeasureToolTextBox>().FirstOrDefault<MeasureToolTextBox>();
			command.Checked = false;
			command.Enabled = (inputText != null);
		}

		private void OnUVGrid(object sender, UICommandEventArgs e)
		{
			UICommand command = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new AnalysisGridTool(ActiveWindow), command.Text, SetToolOperation.Default);
		}

		/// <summary>
		/// This and each analysis Update handler below enable their command only when geometry
		/// exists, and check it only while a tool of their own type is active.
		/// </summary>
		private void UpdateUVGrid(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Enabled = !UpdateInfo.IsGeometryEmpty;
			command.Checked = ActiveTool is AnalysisGridTool;
		}

		/// <summary>
		/// Like OnUVGrid, each analysis Execute handler builds its tool for the active window and
		/// installs it with the command text and the default operation.
		/// </summary>
		private void OnAnalysisNormal(object sender, UICommandEventArgs e)
		{
			UICommand command = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new AnalysisNormalTool(ActiveWindow), command.Text, SetToolOperation.Default);
		}

		private void UpdateAnalysisNormal(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Enabled = !UpdateInfo.IsGeometryEmpty;
			command.Checked = ActiveTool is AnalysisNormalTool;
		}

		private void OnAnalysisCurvature(object sender, UICommandEventArgs e)
		{
			UICommand command = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new AnalysisCurvatureTool(ActiveWindow), command.Text, SetToolOperation.Default);
		}

		private void UpdateAnalysisCurvature(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Enabled = !UpdateInfo.IsGeometryEmpty;
			command.Checked = ActiveTool is AnalysisCurvatureTool;
		}

		private void OnAnalysisDihedral(object sender, UICommandEventArgs e)
		{
			UICommand command = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new AnalysisDihedralTool(ActiveWindow), command.Text, SetToolOperation.Default);
		}

		private void UpdateAnalysisDihedral(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Enabled = !UpdateInfo.IsGeometryEmpty;
			command.Checked = ActiveTool is AnalysisDihedralTool;
		}

		private void OnAnalysisDraft(object sender, UICommandEventArgs e)
		{
			UICommand command = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new AnalysisDraftTool(ActiveWindow), command.Text, SetToolOperation.Default);
		}

		private void UpdateAnalysisDraft(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Enabled = !UpdateInfo.IsGeometryEmpty;
			command.Checked = ActiveTool is AnalysisDraftTool;
		}

		private void OnAnalysisReflection(object sender, UICommandEventArgs e)
		{
			UICommand command = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new AnalysisReflectionTool(ActiveWindow), command.Text, SetToolOperation.Default);
		}

		private void UpdateAnalysisReflection(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Enabled = !UpdateInfo.IsGeometryEmpty;
			command.Checked = ActiveTool is AnalysisReflectionTool;
		}

		/// <summary>
		/// Deviation analysis follows the same tool-install pattern as the other analysis commands.
		/// </summary>
		private void OnAnalysisDeviation(object sender, UICommandEventArgs e)
		{
			UICommand command = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new AnalysisDeviationTool(ActiveWindow), command.Text, SetToolOperation.Default);
		}

		private void UpdateAnalysisDeviation(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Enabled = !UpdateInfo.IsGeometryEmpty;
			command.Checked = ActiveTool is AnalysisDeviationTool;
		}

		/// <summary>
		/// With the meshing integration option on and the meshing ribbon tab active, delete removes
		/// mesh controls and then block volumes. Otherwise DeleteOrFill runs, with its flag true
		/// only when LegacyBehavior.IsCurrent(1.277) holds.
		/// </summary>
		public void deleteCommand_Execute(object sender, UICommandEventArgs e)
		{
			IInteractionTool tool = ActiveTool;
			if (IncubatorOptions.MelmedexMeshingIntegration && AmiToolRibbonHelper.AmiMeshingTabActive())
			{
				DeleteMeshControl();
				DeleteBlockVolume();
			}
			else
			{
				bool detect = LegacyBehavior.IsCurrent(1.277);
				DeleteOrFill(detect);
			}
		}
	}
}
