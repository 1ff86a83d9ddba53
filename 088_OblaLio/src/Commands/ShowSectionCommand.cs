/*
 * ShowSectionCommand shows or hides a window's section plane, or switches the window between
 * Sketch, Section and ThreeDimensional section modes, and keeps active sketching datums, sketch
 * conversion and dynamic plane hunting in step with that change. The static Execute overloads
 * build a command and hand it to the current session's ExecuteCommand. Apply uses SetSectionSite
 * to decide whether to place a plane, taken from the caller or built from the current selection,
 * then writes ShowSection or SectionMode and converts sketches when the subdivision preference
 * changes. For replay, StartExecutableCommand creates an initializer, GetExecutableCommand later
 * compares its old mode with the active window's mode to choose a MethodId, and Complete reads
 * that MethodId to flag a recorded sketch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
	/// <summary>
	/// Shows or hides the section plane.
	/// </summary>
    public sealed class ShowSectionCommand : WindowCommand, ICommand, ICommandReplayable, SessionCore.ICommandWithNominalBodyTracking, IModeCommand
    {
		/// <summary>
		/// Requested visibility; the mode constructor derives it, true for Sketch or Section, false
		/// for ThreeDimensional, and left false for any other mode.
		/// </summary>
		private readonly bool show;
		/// <summary>
		/// Makes SetSectionSite true even when the window already shows a section; only the public
		/// mode constructor can set it.
		/// </summary>
		private readonly bool forceShow;
		/// <summary>
		/// When null, Apply tries to build the plane from the primary and secondary selection
		/// points instead.
		/// </summary>
		private readonly ISectionPlane optionalSectionPlane;
		/// <summary>
		/// Read only by GetExecutableCommand to choose the "last section plane" method ids; Apply
		/// does not look at it.
		/// </summary>
		private readonly Boolean useLastPlane;
        /// <summary>
        /// Null means the command is a plain show/hide toggle; otherwise it names the mode to set,
        /// and Name, SetSectionSite and Apply all branch on it.
        /// </summary>
        private SectionMode? sectionMode;
		/// <summary>
		/// Stays null until StartExecutableCommand runs, and while it is null Complete does nothing
		/// and GetExecutableCommand returns null.
		/// </summary>
		private ShowSectionCommandInitializer _initializer;

		/// <summary>
		/// Shows or hides the section plane.
		/// </summary>
		/// <param name="window">The window to hide or show the section plane in.</param>
		/// <param name="show">True to show the plane, or false to hide it.</param>
		/// <returns>True if successful and false otherwise.</returns>
		public static bool Execute(IInteractionWindow window, bool show)
        {
            var command = new ShowSectionCommand(window, show);
            return Session.Current.ExecuteCommand(command);
        }

		/// <summary>
		/// Hides or shows a section plane at a certain location, or sets the section location on/off, if null.
		/// </summary>
		/// <param name="window">The window to hide or show the section plane in.</param>
		/// <param name="show">True to show the plane, or false to hide it.</param>
		/// <param name="sectionPlane">The section plane (or null).</param>
		/// <param name="useLastPlane">Use the last used section plane.</param>
		/// <returns>True if successful and false otherwise.</returns>
		public static bool Execute(IInteractionWindow window, bool show, ISectionPlane sectionPlane, bool useLastPlane = false)
		{
			ShowSectionCommand command = new ShowSectionCommand(window, show, sectionPlane, useLastPlane);
			return Session.Current.ExecuteCommand(command);
		}

		/// <summary>
		/// Sets the specified section mode.
		/// </summary>
		/// <param name="window">The window.</param>
		/// <param name="sectionMode">The section mode.</param>
		/// <param name="sectionPlane">The optional section plane.</param>
		/// <returns>True if successful and false otherwise.</returns>
		public static bool Execute(IInteractionWindow window, SectionMode sectionMode, ISectionPlane sectionPlane = null)
		{
			var command = new ShowSectionCommand(window, sectionMode, sectionPlane);
			return Session.Current.ExecuteCommand(command);
		}

        /// <summary>
        /// Leaves sectionMode null, so Apply treats this command as a toggle of ShowSection.
        /// </summary>
        private ShowSectionCommand(IInteractionWindow window, bool show) : base(window)
        {
			this.show = show;
			this.optionalSectionPlane = null;
        }

		/// <summary>
		/// Sets the section display mode
		/// </summary>
		/// <param name="window">The window in which section display will be modified.</param>
		/// <param name="sectionMode">The section display mode that is requested.</param>
		/// <param name="sectionPlane">The optional section plane.</param>
		/// <param name="forceShow">When true, forces section state to set regardless of whether the current window state is different.</param>
		public ShowSectionCommand(IInteractionWindow window, SectionMode sectionMode, ISectionPlane sectionPlane = null, Boolean forceShow = false) : base(window)
		{
			this.sectionMode = sectionMode;
			// Any mode other than these three leaves show at its default of false.
			if (sectionMode == SectionMode.Sketch || sectionMode == SectionMode.Section)
			{
				this.show = true;
			}
			if (sectionMode == SectionMode.ThreeDimensional)
			{
				this.show = false;
			}
			this.optionalSectionPlane = sectionPlane;
			this.forceShow = forceShow;
		}

		/// <summary>
		/// sectionMode stays null and forceShow false, so this is a toggle that may carry an
		/// explicit plane.
		/// </summary>
		private ShowSectionCommand(IInteractionWindow window, bool show, ISectionPlane optionalSectionPlane, Boolean useLastPlane = false) : base(window)
        {
			this.show = show;
	        this.optionalSectionPlane = optionalSectionPlane;
	        this.useLastPlane = useLastPlane;
        }

        /// <summary>
        /// Gets or sets the tracker to look up the nominal for this command instance.
        /// </summary>
        public INominalBodyTracker NominalBodyTracker { get; set; }

        /// <summary>
        /// Gets the name for the <see cref="ShowSectionCommand"/>.
        /// </summary>
        public string Name
        {
            get
            {
                // Mode commands take a mode-specific name, and an unrecognised mode gives an empty
                // string; toggles fall back to the show or hide name.
                if (sectionMode != null)
                {
                    if (sectionMode == SectionMode.Sketch)
                    {
                        return Properties.Resources.SetSectionModeSketchCommandName;
                    }
                    if (sectionMode == SectionMode.Section)
                    {
                        return Properties.Resources.SetSectionModeSectionCommandName;
                    }
                    if (sectionMode == SectionMode.ThreeDimensional)
                    {
                        return Properties.Resources.SetSectionMode3DCommandName;
                    }
					return String.Empty;
				}
	            return show ? Properties.Resources.ShowSectionPlaneCommandName : Properties.Resources.HideSectionPlaneCommandName;
            }
        }

        /// <summary>
        /// Sets up any state needed before the command can be applied.
        /// </summary>
        /// <remarks>
        /// During this method, check to see that the command can be applied.
        /// If the command cannot be applied, throw a <see cref="CommandException"/>.
        /// </remarks>
        public void Prepare()
        {
        }

		/// <summary>
		/// Because &amp;&amp; binds tighter than ||, a mode command places a plane only when
		/// showing while the window is not yet showing a section, or when forced; for example
		/// Section mode with ShowSection already true and forceShow false gives false, so the
		/// existing plane stays.
		/// </summary>
		private bool SetSectionSite
		{
			get
			{
				return sectionMode == null ? (show || forceShow) : (show && !Window.ShowSection || forceShow);
			}
		}


		/// <summary>
		/// Applies the actions of the <see cref="ShowSectionCommand"/>.
		/// </summary>
		public void Apply()
		{
			var window = Window;
			var ctx = window.RootContext;
			// True only when a scripting environment is active and it is an
			// IFeatureTrackEnvironment.
			var isFeatureTrackMode = Session.Current.ScriptingContext.HasEnvironment && Session.Current.ScriptingContext.ActiveEnvironment is IFeatureTrackEnvironment;
			if (License.Instance.IsSuperSketcherEnabled)
			{
				if (show == false)
				{
					if (isFeatureTrackMode)
					{
						// The sketching datum is captured before CancelInteraction; if cancelling
						// changed it, a CommandException is thrown before any datum is cleared.
						object activeDatumForSketching = Window.ActiveDatumForSketching;
						window.CancelInteraction(false);
						if (!Equals(activeDatumForSketching, window.ActiveDatumForSketching))
						{
							throw CommandException.Create(ApplicationHelper.Instance.IsDisco ? Properties.Resources.HistoryTracksNotSupportedError : Properties.Resources.FeatureTracksNotSupportedError);
						}
					}
					else if (Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchPurgeNonLayoutOn3D)
					{
						// Reached only outside feature track mode, when the SuperSketch context
						// asks for non-layout sketches to be purged on leaving for 3D.
						SubdivideSketchCommand.PurgeNonLayoutDCMSketches(Window.ActiveDatumForSketching);
					}
					Window.ActiveDatum = null;
					Window.ActiveDatumForSketching = null;
				}
				else if (sectionMode == SectionMode.Section && Window.ActiveDatumForSketching != null)
				{
					// Switching to Section mode while a sketching datum is active clears both
					// datums so the section is not tied to the sketch.
					Window.ActiveDatumForSketching = null;
					Window.ActiveDatum = null;
				}
				else if (DCMProviderManager.Instance.ThreeDSketchEnabled)
				{
					// Otherwise, when 3D sketching is enabled, an undo action for the 3D toggle is
					// recorded.
					AdvSketchToggle3DModeUndoAction.Create();
				}
			}
			// isSketchMode becomes true once a plane is placed, and the subdivide flag becomes
			// true when that plane differs from the current one; both steer conversion and plane
			// hunting below.
			bool isSketchMode = false;
			bool shouldSubdivideSketchesDueToSectionPlane = false;

			if (SetSectionSite)
			{
				var newSectionPlane = optionalSectionPlane;
				// The selection is consulted only when no plane was passed in; the plane also
				// needs the evaluation space of the first selected target, and if either lookup
				// returns null no plane is placed.
				if (newSectionPlane == null && ctx.SelectionPoints.Count > 0)
				{
					var plane = ToolPlaneFactory.TryGetSectionPlaneWithSecondarySelection(ctx.SelectionPoints, ctx.SecondarySelectionPoints);
					if (plane != null)
					{
						var newEval = NativeContextHelper.GetNativeEvalSpace(Window.RootContext, ctx.SelectionPoints.GetFirstMember().Target);
						if (newEval != null)
						{
							newSectionPlane = SectionPlane.Create(newEval, plane);
						}
					}
				}

				if (newSectionPlane != null)
				{
					// The new plane is compared with the window's current section plane, so
					// re-placing the same plane triggers no subdivision.
					shouldSubdivideSketchesDueToSectionPlane = !Geometry.Plane.Coincident(window.SectionPlane, newSectionPlane.Plane);
					if (shouldSubdivideSketchesDueToSectionPlane)
					{
						if (License.Instance.IsSuperSketcherEnabled && Window.ActiveDatumForSketching != null)
						{
							Window.ActiveDatumForSketching = null;
						}
					}

					// DeferSection suppresses conversion of sketches to surfaces.
					if (!window.DeferSection && shouldSubdivideSketchesDueToSectionPlane)
					{
						ConvertSketchMakeSurface(window);
					}

					// Under the SuperSketcher license the site is left alone while a sketching
					// datum is active, which can only happen here when the plane is coincident,
					// because a moved plane cleared that datum above.
					if (!License.Instance.IsSuperSketcherEnabled || window.ActiveDatumForSketching == null)
					{
						window.SetSectionSite(newSectionPlane);
					}
					ClearSelectionWhenSettingPlane(ctx);
					isSketchMode = true;
				}
				if (LegacyHelper.NewSectionModes)
				{
					// Precedence groups this as (legacy and no plane and no mode) or no plane
					// placed, while the window is in 3D; the active WindowTool then starts hunting
					// and Apply returns early, skipping the mode change and scene update.
					if ((LegacyBehavior.IsLegacy(1.156) && optionalSectionPlane == null && sectionMode == null || isSketchMode == false) && window.SectionMode == SectionMode.ThreeDimensional)
					{
						if (Window.ActiveTool is OblaLio.UserInterface.WindowTool toolForDynamics)
						{
							if (sectionMode != null)
							{
								// Hatching is set only for mode commands, on for Section and off
								// for others.
								window.ShowHatching = sectionMode == SectionMode.Section;
							}
							toolForDynamics.StartDynamicPlaneHunting(isSketchMode);
							return;
						}
					}
				}
			}
			else
			{
				// Without a new plane, a move into Sketch from a mode that wants subdivided
				// sketches turns them back into sketches.
				if (WantSubdividedSketches(window.SectionMode) && sectionMode == SectionMode.Sketch)
				{
					ConvertSketchMakeSketch(window);
				}
			}

			// Captured before the mode changes below, so the test after the assignment compares
			// the old preference with the new one.
			bool wantSubdivide = WantSubdividedSketches(Window.SectionMode);

			if (sectionMode == SectionMode.ThreeDimensional)
			{
				if (Window.SectionMode == SectionMode.Sketch || Window.SectionMode == SectionMode.Section)
				{
					// Selection is converted while the window still reports Sketch or Section,
					// before SectionMode is overwritten.
					SelectionHelper.ConvertSectionSelectionToThreeDSelection(ctx);
				}
			}
			if (sectionMode == null)
			{
				window.ShowSection = show;
			}
			else
			{
				window.SectionMode = (SectionMode)sectionMode;
			}

			// For example Section to Sketch: wantSubdivide is true from the old mode and false for
			// the new one, so sketches are reconstituted unless DeferSection is set.
			if (!window.DeferSection && (shouldSubdivideSketchesDueToSectionPlane || wantSubdivide) && !WantSubdividedSketches(window.SectionMode))
			{
				ConvertSketchMakeSketch(window);
			}
			if (LegacyHelper.NewSectionModes)
			{
				HandleDynamicPlanes(window);
			}

			// Leaving a sketch-curve tool active in 3D under SuperSketcher switches to the
			// selection tool, unless the forced SuperSketch state is on.
			if (License.Instance.IsSuperSketcherEnabled && DCMProviderManager.IsForceSuperSketchStateOn() == false && window.SectionMode == SectionMode.ThreeDimensional && window.ActiveTool is ISketchCurveTool)
			{
				Session.ApplicationContext.SuperSketchContext.SetSelectionTool();
			}

			// Scene and structure tree refresh come last so they see the final mode; the tree view
			// may be absent.
			window.UpdateScenes(UpdateSceneType.ModelView);
			ApplicationHelper.Instance.IMainForm.IStructureView?.InvalidateTree(false, true);
		}

		/// <summary>
		/// Clears the selection.
		/// </summary>
		/// <param name="context">The context.</param>
		public static void ClearSelectionWhenSettingPlane(IInteractionContext context)
		{
			// Selections are updated first so the count reflects the current state; if anything
			// selected is not counted as an IControlPoint, the whole selection is cleared, while a
			// selection of only control points is kept.
			context.UpdateSelections();

			// Work around RDYMA-12044, where mesh section plane doesn't update properly
			if (Walk.Count<IControlPoint>(context.Selection) != context.Selection.Count)
			{
				context.ClearSelection();
			}
		}

		private static void HandleDynamicPlanes(IInteractionWindow window)
		{
			// A tool supporting ThreeDimensional leaves dynamic plane mode once the window is in
			// 3D; any other WindowTool in dynamic plane mode hides the section instead.
			var toolForDynamics = window.ActiveTool as OblaLio.UserInterface.WindowTool;
			if (toolForDynamics != null && (window.ActiveTool.SupportedModes & SectionMode.ThreeDimensional) == SectionMode.ThreeDimensional)
			{
				if (window.SectionMode == SectionMode.ThreeDimensional)
				{
					toolForDynamics.CancelDynamicPlaneMode(false);
				}
			}
			else
			{
				// Some tools are not hunting and should not be subject to the current section plane.
				if (toolForDynamics?.DynamicPlaneMode == true && window.ShowSection)
				{
					window.ShowSection = false;
				}
			}
		}

		public static bool WantSubdividedSketches(SectionMode sectionMode)
		{
			// With SuperSketcher and ShouldSolidifyOnPurge false this is false for every mode;
			// otherwise only Section and ThreeDimensional return true.
			if (License.Instance.IsSuperSketcherEnabled && Session.ApplicationContext.SuperSketchContext.ShouldSolidifyOnPurge == false)
			{
				return false;
			}
			switch (sectionMode)
			{
				case SectionMode.Sketch:
					return false;
				case SectionMode.Section:
				case SectionMode.ThreeDimensional:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Completes the execution of the <see cref="ShowSectionCommand"/>.
		/// </summary>
		public void Complete()
		{
			// Every replayed method except ConvertSketchMakeSketch marks the scripting context as
			// having recorded a sketch.
			if (_initializer != null && _initializer.MethodId != (int)MethodIds.ConvertSketchMakeSketch)
			{
				Session.Current.ScriptingContext.HasRecordedSketch = true;
			}
		}

		/// <summary>
		/// Performs the work of the <see cref="ShowSectionCommand"/> after the command has run.
		/// </summary>
		/// <param name="succeeded">true if the command succeeded, and false if an exception was thrown.</param>
		public void Finally(bool succeeded)
		{
		}

		public static void ConvertSketchMakeSketch(IInteractionWindow window)
		{
			// Nothing happens when conversion is disabled or under SuperSketcher; a nested
			// ReconstituteSketchCommand runs only when there is no live sketching datum and the
			// native sketching context is an IDesignContext.
			if (!window.IsSketchConversionEnabled || License.Instance.IsSuperSketcherEnabled)
			{
				return;
			}
			IDesignContext sketchContext = NativeContextHelper.GetNativeSketchingContext(window.RootContext) as IDesignContext;
			if (window.ActiveDatumForSketching == null || window.ActiveDatumForSketching.IsDeleted)
			{
				if (sketchContext != null)
				{
					Session.Current.ExecuteCommand(new ReconstituteSketchCommand(window.RootContext, sketchContext));
				}
			}
		}
			
		public static void ConvertSketchMakeSurface(IInteractionWindow window)
		{
			if (!window.IsSketchConversionEnabled)
			{
				return;
			}

			// An active planar datum that carries a sketch is cleared before subdividing the root
			// context.
			if (window.ActiveDatum != null && window.ActiveDatum.Type == DatumType.Planar && SketchHelper.GetSketch(window.ActiveDatum) != null)
			{
				window.ActiveDatum = null;
			}
			SubdivideSketchCommand.Execute(window.RootContext);
		}

		public static void PurgeDCMSketchesAndDatums(IDatum datum)
		{
			// Skipped while the undo manager is rolling.
			if (UndoManagerBase.Instance.IsRolling)
			{
				return;
			}
			IList<IDCMSketchCurveContainer> sketchCurveContainers = datum.GetChildren<IDCMSketchCurveContainer>();

			// Runs only when at least one container is not deleted, but then every container is
			// moved; each gets a new drafting or work container of the same kind in the master
			// part, and its curves' masters are reparented there.
			if (sketchCurveContainers.Any(p => !p.IsDeleted))
			{
				foreach (IDCMSketchCurveContainer sketchCurveContainer in sketchCurveContainers)
				{
					IPart masterPart = (datum.Parent as IPart).GetMaster<IPart>();

					IPartSketchCurveContainer newPartSketchCurveContainer = new PartSketchCurveContainerDef(masterPart.Definition, sketchCurveContainer.IsDraftingSketch ? SketchCurveContainerType.DraftingSketch : SketchCurveContainerType.WorkSketch).GetEvaluation(masterPart.Context);

					foreach (ISketchCurve sketchCurve in sketchCurveContainer.SketchCurves)
					{
						sketchCurve.GetMaster().Parent = newPartSketchCurveContainer;
					}
				}

				IList<IAnnotation> annotations = datum.GetChildren<IAnnotation>();

				// Annotations are kept only for a planar datum, by moving them to a new planar
				// datum on the same plane and layer before the original datum is deleted.
				if (annotations.Any() && datum.Type == DatumType.Planar)
				{
					IDatum annotationPlane = Datum.CreateComplete((IPart)datum.Parent, ((IPlanarEvaluation)datum).Plane, DatumType.Planar,
						datum.Layer, Annotations.AnnotationHelper.AnnotationPlaneDefaultName);

					foreach (IAnnotation annotation in annotations)
					{
						annotation.Parent = annotationPlane;
					}
				}

				datum.Delete();
			}
		}

		public IHasExecutableCommand StartExecutableCommand()
        {
			// Reads the mode from InteractionWindow.ActiveWindow rather than this command's
			// Window; the assignment stores the initializer and also returns it.
			return _initializer = new ShowSectionCommandInitializer(Window, InteractionWindow.ActiveWindow.SectionMode, optionalSectionPlane, forceShow, true);
        }

		public IHasExecutableCommand GetExecutableCommand()
        {
	        if (_initializer != null)
	        {
				// Mode is refreshed from the active window and compared with _oldMode; the three
				// blocks below handle arrival in Sketch, Section and ThreeDimensional, each
				// picking a MethodId.
				_initializer.Mode = InteractionWindow.ActiveWindow.SectionMode;
		        if (_initializer._oldMode != null)
		        {
			        if (_initializer._oldMode != _initializer.Mode && _initializer.Mode == SectionMode.Sketch)
			        {
				        if (_initializer.Selection != null && _initializer.Selection.Variables != null && !useLastPlane)
				        {
					        if (_initializer._oldMode != SectionMode.Section)
					        {
						        // Reaching Sketch from a mode other than Section with selection
						        // variables and no last plane replays the toolbar method.
						        _initializer.MethodId = (int)MethodIds.InvokeToolbarMethod;
						        return _initializer;
					        }
				        }

				        if (_initializer._oldMode == SectionMode.Section)
				        {
					        // Section to Sketch is replayed as a sketch conversion.
					        _initializer.MethodId = (int)MethodIds.ConvertSketchMakeSketch;
					        return _initializer;
				        }

				        if (useLastPlane)
				        {
					        _initializer.MethodId = (int)MethodIds.UseLastSectionPlanePositionMakeSketch;
					        return _initializer;
				        }

				        if (_initializer.SectionPlane != null)
				        {
					        Session.Current.ScriptingContext.HasRecordedSketch = true;
					        _initializer.MethodId = (int)MethodIds.InvokeSectionPlaneMethodMakeSketch;
					        return _initializer;
				        }
				        // With no selection variables, last plane or section plane, the
				        // initializer is returned with its MethodId unchanged.
				        return _initializer;
			        }
		        }

		        if (_initializer._oldMode != null)
		        {
			        if (_initializer._oldMode != _initializer.Mode && _initializer.Mode == SectionMode.Section)
			        {
				        if (_initializer.Selection != null && _initializer.Selection.Variables != null && !useLastPlane)
				        {
					        if (_initializer._oldMode != SectionMode.Sketch)
					        {
						        // For example ThreeDimensional to Section with selection variables
						        // and useLastPlane false gives InvokeToolbarCheckMethod.
						        _initializer.MethodId = (int)MethodIds.InvokeToolbarCheckMethod;
						        return _initializer;
					        }
				        }

				        if (_initializer._oldMode == SectionMode.Sketch)
				        {
					        _initializer.MethodId = (int)MethodIds.ConvertSketchMakeSketch;
					        return _initializer;
				        }

				        if (useLastPlane)
				        {
					        _initializer.MethodId = (int)MethodIds.UseLastSectionPlanePosition;
					        return _initializer;
				        }

				        if (_initializer.SectionPlane != null)
				        {
					        Session.Current.ScriptingContext.HasRecordedSketch = true;
					        _initializer.MethodId = (int)MethodIds.InvokeSectionPlaneMethod;
					        return _initializer;
				        }
				        return _initializer;
			        }
		        }

		        if (_initializer._oldMode != null)
		        {
			        if (_initializer._oldMode != _initializer.Mode && _initializer.Mode == SectionMode.ThreeDimensional)
			        {
				        // Any change into ThreeDimensional replays as ConvertSketchMakeSketch.
				        _initializer.MethodId = (int)MethodIds.ConvertSketchMakeSketch;
				        return _initializer;
			        }
		        }

		        // Reached when the mode did not change, changed to an unhandled mode, or _oldMode
		        // is null.
		        return null;
	        }
			// Here _initializer is null, so null is returned.
			return _initializer;
        }
    }
}
