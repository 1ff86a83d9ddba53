/*
 * Offsets chains of sketch curves. In state 0 the source curve is picked. In state 1 each cursor
 * point sets a signed offset distance and recomputes preview offset curves into a table, which
 * Create turns into a command. Sources are the selection, with groups expanded, plus the curve
 * tied to the first vertex. They are built into chains cached in a field that is cleared on
 * selection change, state transition, disable and cleanup. The static construction flag set in
 * ProcessPoint decides whether the created curves become construction curves.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using System.Drawing;
using System.Windows.Forms;

using OblaLio.SessionCore;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Sketch;
using OblaLio.Modeler;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    class CurveOffsetHandler : SketchHandler
    {
        /// <summary>
        /// Static, so it is shared by every instance; ProcessPoint recomputes it and Cleanup resets
        /// it.
        /// </summary>
        public static bool isConstruction = false;
        /// <summary>
        /// Preview offset curves, stored under the null key; ProcessPoint refills it and GetCurves
        /// reads it.
        /// </summary>
        private readonly ModifiedCurveTable table = new ModifiedCurveTable();
        private OffsetCurveGapType offsetGapMode = OffsetCurveGapType.Extend;
        private bool offsetBothWays = false;
        /// <summary>
        /// Set by DoubleClick so that the Click arriving with the double click is swallowed.
        /// </summary>
        private bool doubleClicked = false;

        /// <summary>
        /// Cached chains; null means Chains rebuilds them from the current sources on next access.
        /// </summary>
        ICollection<CurveChain> chains;
        /// <summary>
        /// Signed: negative when ProcessPoint finds the cursor on the inverted side of the section
        /// plane.
        /// </summary>
        private double distance;
        private Point3D mainPoint;
        private CurveChain firstChain;

        #region Public Properties
        public OffsetCurveGapType OffsetGapMode
        {
            get { return offsetGapMode; }
            set { offsetGapMode = value; }
        }

        public bool OffsetBothWays
        {
            get { return offsetBothWays; }
            set { offsetBothWays = value; }
        }
        #endregion

        #region Interface

        public CurveOffsetHandler(IInteractionWindow interactionWindow)
            : base(interactionWindow, 2)
		{
		}

		public override bool IsEnabled
		{
			get { return base.IsEnabled; }
			set
			{
				if (IsEnabled == value)
					return;
				base.IsEnabled = value;
                if (!value) chains = null;
				// The subscription keeps the chain cache and creation dimensions in step with
				// selection changes.
				if (value)
				    Window.SelectionChanged += new SelectionEventHandler(SelectionChanged);
				else
				    Window.SelectionChanged -= new SelectionEventHandler(SelectionChanged);
				// Jumps straight to state 1 when the selection already yields chains.
				if ( value )
					BeginOffsetting();
            }
		}
		
		#endregion

		protected override IEnumerable<ISketchCurve> Create(bool complete)
		{
			// Sources are materialized once here; an empty list yields no curves.
			List<IEvaluation> sources = GetSourceEvals().ToList();
		    if ( sources.IsEmpty() ) 
				return EmptyCollection<ISketchCurve>.Default;

			ICollection<IEvaluation> preselectCurves;
			ICollection<ITrimmedCurve> newCurves;
			ICollection<ITrimmedCurve> trimmedCurves;
			ModifiedCurveTable modifiedTrimmedCurves = PreProcessCreateForSketchCommands(out newCurves, out trimmedCurves, out preselectCurves);

			IList<ITrimmedCurve> curves = GetCurves();
			if ( modifiedTrimmedCurves == null || curves.IsEmpty() )
				return EmptyCollection<ISketchCurve>.Default;

			ICollection<ISketchCurve> targetCurves = new Collection<ISketchCurve>();
			// New or trimmed curves from pre-processing, or the Auto or SheetMetal extrude modes,
			// go through a modification command. Otherwise a plain offset command offsets the
			// sources directly.
			if ( newCurves.Count > 0 
				|| trimmedCurves.Count > 0
				|| ExtrudeMode == SketchExtrudeMode.Auto
				|| ExtrudeMode == SketchExtrudeMode.SheetMetal)
			{
				// GetSourceEvals is enumerated again here, so the options see the sources as they
				// are now.
				CurveOffsetOptions options = new CurveOffsetOptions(distance, mainPoint, offsetBothWays, offsetGapMode, GetSourceEvals(), SectionPlane);
				
				SketchCurveModificationCommand command = Create(modifiedTrimmedCurves, newCurves, trimmedCurves, options);
				if ( complete )
				{
				    GetValue<bool> undoAction = null;
					undoAction = GetUndoAction();
                    // The construction wrapper is used only in the completing path; preview
                    // applies leave curves as produced.
                    if (IsConstruction)
				        Session.Current.ExecuteCommandInStages(new SetSketchCurveConstructionCommand(command), undoAction);
				    else
					    Session.Current.ExecuteCommandInStages( command, undoAction );
				}
				else
				{
					// A preview is applied without staged execution or an undo action.
					Session.Current.ApplyCommand( command );
				}
				targetCurves = command.ChangedOrCreatedCurves;

			}
			else
			{
				OffsetCurveCommand command = new OffsetCurveCommand(Window.RootContext, CurrentContext, sources, distance, mainPoint, offsetBothWays, offsetGapMode, SectionPlane);
				Session.Current.ExecuteCommand( command );
				targetCurves = command.CreatedOrModifiedCurves;
			}
			return PostProcessCreateForSketchCommands( complete, targetCurves, curves, preselectCurves );
		}

		protected override void StateTransition()
		{
		    // Any state change discards cached chains so they are rebuilt for the new state.
		    chains = null;
        }

		protected override bool MustHaveCurve
		{
			get { return CurrentState == 0; }
		}

		protected override SnapSettings OverrideSnapSettings
		{
			get
			{
				if ( CurrentState != 0 )
					return null;
				
				return SnapSettings.NoSketch;
			}
		}

		/// <summary>
		/// Projects the vertex onto each nearby preselected curve and keeps the last valid hit. It
		/// stops early when the hit is the current preselection, so that curve wins ties.
		/// </summary>
		protected override bool TryGetAssociatedCurve(Point3D vertex, Pair<IEvaluation, ParamPoint> currentPair, out Pair<IEvaluation, ParamPoint> resultPair)
        {
		    resultPair = new Pair<IEvaluation, ParamPoint>();

		    foreach (var pair in WalkPreselectedCurves(vertex))
		    {
		        ParamPoint paramPoint = new ParamPoint(pair.Second, pair.Second.ProjectPoint(vertex).Param);

		        if (IsCurveValid(paramPoint))
		        {
		            resultPair = new Pair<IEvaluation, ParamPoint>(pair.First, paramPoint);
		            if (ReferenceEquals(CurrentContext.Preselection, pair.First))
		                break;
		        }
		    }

		    // The default pair has a null Second, so success means at least one valid projection
		    // was found.
		    return resultPair.Second != null;
		}

		protected override void Cleanup()
		{
			table.Clear();
			doubleClicked = false;
			isConstruction = false;
			chains = null;
			base.Cleanup();
		}

		protected override Point3D ProcessPoint( Point3D cursorPoint, out bool isValidPickpoint )
		{
			// Only state 0 uses the base point handling; later states measure the offset.
			if ( CurrentState == 0 )
				return base.ProcessPoint( cursorPoint, out isValidPickpoint );

			// Starts true and is cleared by any non-deleted source that is not a construction
			// sketch curve; with no live sources it stays true.
			isConstruction = true;

			foreach ( var evals in GetSourceEvals() )
			{
			    if (evals.IsDeleted == false)
			    {
			        ISketchCurve curve = evals as ISketchCurve;
			        if (curve == null || curve.IsConstruction == false)
			        {
			            isConstruction = false;
			            break;
			        }
			    }
			}

		    ICollection<CurveChain> candidateChains = Chains;
		    if ( candidateChains.Count > 0 )
			{
				firstChain = candidateChains.GetFirstMember();
				bool invert = false;
				ICurveEvaluation eval = firstChain.ProjectPoint( cursorPoint );
				// With a zero tangent there is no normal plane, so the raw cursor distance is used
				// unsigned.
				if ( !eval.Tangent.IsZero )
				{
					// The cursor is moved into the plane normal to the curve at its nearest point,
					// so the distance is measured perpendicular to the curve.
					IPlane plane = new Plane(eval.Point, eval.Tangent);
					cursorPoint = plane.ContainsPoint(cursorPoint) ? cursorPoint : plane.ProjectPoint(cursorPoint).Point;
					if ( SectionPlane != null )
					{
						Vector direction = cursorPoint - eval.Point;
						// The side is chosen by comparing the tangent-cross-direction axis with
						// the section plane normal; a mismatch flips the sign.
						invert = Vector.Cross(eval.Tangent, direction.Direction).Direction != SectionPlane.DirZ;
					}
				}
				// For example, a cursor 5 units from the curve on the inverted side gives a
				// distance of -5.
				distance = (cursorPoint - eval.Point).Magnitude * (invert ? -1 : 1);
				mainPoint = cursorPoint;
				table.Clear();
				// Offsets use the magnitude; the preview table is replaced, not added to.
				table.AddRange(null, OffsetHelper.OffsetChains(Math.Abs(distance), cursorPoint, OffsetBothWays, offsetGapMode, candidateChains, SectionPlane));

			}
			isValidPickpoint = true;
			return cursorPoint;
		}

		public override void StartClick(ILine cursorRay)
		{
			// The selection is updated before the base click starts.
			Window.HandleSelection(CurrentContext);
			base.StartClick( cursorRay );
		}
		/// <summary>
		/// A Ctrl-click on a preselected object, or a click on the already associated source curve,
		/// updates the selection and rebuilds dimensions instead of placing a point. Any other
		/// click goes to the base handler.
		/// </summary>
		public override void Click( ILine cursorRay )
		{
			while(true)
			{
				if ( doubleClicked )
				{
					doubleClicked = false;
					return;
				}

				IEvaluation first = AssociatedCurves.ContainsKey(0) ? AssociatedCurves[0].First : null;
				if ( CurrentContext.Preselection != null && ModifierKeyHelper.IsPressed(Keys.Control)
					|| first != null && CurrentContext.Preselection == first )
				{
					Window.HandleSelection( CurrentContext );
					InitializeCreationDimensions();
					return;
				}

				base.Click( cursorRay );
				return;
			}
		}

		public override bool DoubleClick( MouseEventArgs e )
		{
			doubleClicked = true;
			// Returning false leaves the double click unhandled; only the flag records it.
			return false;
		}

		public override bool TripleClick( MouseEventArgs e )
		{
			return false;
		}

		public override bool AbortMouseOperation()
		{
			CurrentContext.ClearSelection();
			return base.AbortMouseOperation();
		}

		/// <summary>
		/// Lazy, so each enumeration re-reads the selection and associated curves. Groups are
		/// expanded into their sketch curves only when the curve-groups option is on.
		/// </summary>
		IEnumerable<IEvaluation> GetSourceEvals()
		{
		    foreach (IEvaluation evaluation in CurrentContext.Selection)
		    {
		        if (IncubatorOptions.CurveGroups && evaluation is ISketchCurveGroup)
		        {
		            foreach (ISketchCurve evaluationInGroup in ((ISketchCurveGroup) evaluation).SketchCurves)
		                yield return evaluationInGroup;
                }
                else
                    yield return evaluation;
		    }
		    // The associated curve is added only when it is not itself in the selection, which
		    // avoids a duplicate source.
		    if (AssociatedCurves.TryGetValue(0, out Pair<IEvaluation, ParamPoint> pair) && !CurrentContext.Selection.Contains(pair.First))
				yield return pair.First;
		}

		/// <summary>
		/// Only in state 1 with chains is a distance dimension created. A single-segment chain is
		/// measured from its own curve and a longer chain as a whole.
		/// </summary>
		protected override void InitializeCreationDimensions()
		{
			RemoveSketchDimensions();
			if ( CurrentState == 1 && Chains.Count > 0 )
			{
                CurveChain chain = Chains.GetFirstMember();
                ICurve first = chain.Count == 1 ? chain.Segments[0].Curve : chain;
				CreationDimensions.Add( new SketchDimension( this, Window.RootUIObject ) { Geometry = new ShortestDistanceUIDimensionGeometry( first, false ) } );
				Window.RootUIObject.AdvanceFocus();
			}
		}
		
		protected override string CreationCommandName
		{
			get { return Resources.CurveOffsetCommandName; }
		}

		protected override SketchCommandType CreationCommandType
		{
			get { return SketchCommandType.CurveOffset; }
		}

		protected override bool IsConstruction
		{
			get
			{
				return isConstruction;
			}
		}

		protected override IList<ITrimmedCurve> GetCurves()
		{
			// The null key matches the key used when ProcessPoint fills the table.
			return ListHelper.Create<ITrimmedCurve>(table.GetValues(null));
		}

		protected override ShiftDimensionModes ShiftDimensionMode
		{
			get
			{
				if ( CurrentState == 0 )
					return ShiftDimensionModes.None;
				return ShiftDimensionModes.CoincidentOnly;
			}
		}

		protected override SketchDragContext ShowCreatedCurveDimensions( IList<ISketchCurve> createdCurves )
		{
			return null;
		}

		#region Rendering


		public override bool Render(IGraphics render, double pixelSize, bool highLight)
		{
			// The preview appears only during a mouse operation with placed vertices; the method
			// reports drawn in either case.
			if ( MouseOperation != MouseOperation.None && Vertices.Count > 0 )
			{
				Color color = PresentationHelper.GetLayerColor( CurrentContext );
				DrawAutoExtrudePreview( render, color );
			}
			return true;
		}

		void SelectionChanged(object sender, SelectionEventArgs e)
		{
			// A selection change makes the cached chains stale, and the dimensions depend on them.
			chains = null;
			InitializeCreationDimensions();
		}
		#endregion

        #region Curve Offset
        /// <summary>
        /// Does nothing after state 0, without a context, or when no chains exist; otherwise the
        /// first vertex is fixed at the first chain's start and a drag begins.
        /// </summary>
        public void BeginOffsetting()
        {
            if (CurrentState > 0) return;
            if (CurrentContext == null) return;

            ICollection<CurveChain> offsetChains = this.Chains;
            if (offsetChains.Count == 0) return;

            SetPoint(0, offsetChains.GetFirstMember().StartPoint, null);
            IncrementState(MouseOperation.Drag);
            
        }

        ICollection<CurveChain> Chains
        {
            get
            {
                if (chains != null)
                    return chains;

                // A set, so a curve reached from several sources enters the chains once.
                Set<ITrimmedCurve> curves = new Set<ITrimmedCurve>();
                foreach (IEvaluation evaluation in GetSourceEvals())
                {
                    if (evaluation.IsDeleted == false)
                    {
                        // A selected curve point stands for the curve it lies on.
                        IEvaluation parent = evaluation is ICurvePoint ? evaluation.Parent : evaluation;
                        foreach (ITrimmedCurve trimmedCurve in ToolPlaneFactory.GetCurvesFromObjectRespectingSectioning(CurrentContext, parent))
                        {
                            // Point curves are left out of the chains.
                            if (trimmedCurve.IsGeometry<IPointCurve>())
                                continue;
                            curves.Add(trimmedCurve);
                        }
                    }
                }
                
                chains = OffsetHelper.GetChainsForOffset(curves);
                return chains;
            }
        }
        #endregion
    }
}
