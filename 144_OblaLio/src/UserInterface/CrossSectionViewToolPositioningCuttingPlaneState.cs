/*
 * Drives the interactive step of a cross-section tool in which the user positions the cutting
 * plane on a drawing view with the mouse. Enter registers the state as a selection post-filter,
 * selects the view to section, resets snapping and subscribes to preselection changes; Exit undoes
 * these and clears hardware drawing. Each mouse move or preselection change rebuilds a cutting
 * plane through the point under the cursor, refines it by snapping to axial faces, spheres or edge
 * midpoints, stores it on the shared workflow manager and reapplies a preview command. A click
 * recomputes the geometry once more, completes the command and returns the manager to the initial
 * state.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SessionCore;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface
{
	public class CrossSectionViewToolPositioningCuttingPlaneState : AbstractMouseInteractionHandler,
		CalleLinCrossSectionStateHandle, ISelectionPostFilter
	{
		/// <summary>
		/// Set by Enter; holds the view to section, the arrow view, the attachment reference and
		/// the cutting geometry that the refresh methods read and write.
		/// </summary>
		CalleLinCrossSectionWorkflowManager manager;
		/// <summary>
		/// Latest cursor ray used to build the cutting geometry; snapping may replace it with a ray
		/// through the snap point, so later refreshes start from the snapped location.
		/// </summary>
		private ILine cursorRay;
		/// <summary>
		/// Ray from the previous mouse move, compared by cursor point so the rebuild runs only when
		/// the cursor has moved.
		/// </summary>
		private ICursorRay oldCursorRay;


		public CrossSectionViewToolPositioningCuttingPlaneState( IInteractionWindow window )
			: base( window )
		{ }


		public bool? PreselectionWhileDragging
		{
			get { return true; }
		}


		public void Enter( CalleLinCrossSectionWorkflowManager manager )
		{
			this.manager = manager;

			// Makes IsValid filter candidate selections; Exit pops the same filter, so Enter and
			// Exit must be paired.
			Window.PushSelectionPostFilter( this );
			CurrentContext.SingleSelection = manager.ViewToSection;
			CurrentContext.Preselection = null;
			// Clears any attachment left from an earlier pass so the first refresh starts without
			// an old reference.
			manager.SetCurrentAttachmentReference( null );

			// Resets providers, the ignore list and candidates so snap candidates from earlier use
			// do not carry over into this pass.
			CurrentContext.SnapManager.ResetProviders();
			CurrentContext.SnapManager.VisitingEnabled = true;
			CurrentContext.SnapManager.IgnoreObjects.Clear();
			CurrentContext.SnapManager.Clear();

			// Removed again in Exit; otherwise the handler would keep writing to the manager after
			// the state is left.
			Window.PreselectionChanged += Window_PreselectionChanged;
		}

		public void Exit( CalleLinCrossSectionWorkflowManager manager )
		{
			Window.PopSelectionPostFilter( this );

			// Drops any views put into hardware drawing during the preview.
			DisableFastPreview( Window, manager );

			Window.PreselectionChanged -= Window_PreselectionChanged;
			CurrentContext.Preselection = null;
			CurrentContext.SingleSelection = null;
		}

		/// <summary>
		/// Adds the view, and when asked all its aligned sub-views, to the scene's set of
		/// hardware-drawn views; a null view leaves the scene untouched.
		/// </summary>
		public static void EnableFastPreview( IInteractionWindow window, IDrawingView view, bool includeSubViews )
		{
			if( view == null ) return;

			var scene = window.ActiveView as DrawingScene;
			scene.HardwareDrawnDrawingViews.Add( view );

			if( includeSubViews )
			{
				foreach( IDrawingView subView in DrawingViewHelper.GetAllAlignedSubViews( view ) )
				{
					scene.HardwareDrawnDrawingViews.Add( subView );
				}
			}
		}

		/// <summary>
		/// Clears the whole hardware-drawn set, not only the views added by EnableFastPreview.
		/// </summary>
		public static void DisableFastPreview( IInteractionWindow window, CalleLinCrossSectionWorkflowManager manager )
		{
			DrawingScene scene = window.ActiveView as DrawingScene;
			scene.HardwareDrawnDrawingViews.Clear();
		}


		/// <summary>
		/// Treats the new preselection as the attachment reference and rebuilds the unsnapped plane
		/// from the cursor. When an attachment exists, its axial faces parallel to that plane are
		/// registered as snap candidates before InnerRefresh calls RefreshSnapping, which queries
		/// the snap manager.
		/// </summary>
		private void Window_PreselectionChanged( object sender, EventArgs e )
		{
			manager.SetCurrentAttachmentReference( CurrentContext.Preselection );
			manager.CuttingPlaneGeometry = RefreshCuttingGeometry( Window, manager.ArrowView, manager.ViewToSection,
				cursorRay );
			if( manager.CurrentAttachmentReference != null )
			{
				TryAddSnapCandidates( CurrentContext, manager.CurrentAttachmentReference,
					manager.CuttingPlaneGeometry.Plane, manager.ArrowView );
			}

			InnerRefresh();
		}

		/// <summary>
		/// Common tail of both refresh paths: fast preview is on only while a plane exists, the
		/// geometry is replaced by its snapped form, and the preview command is applied with the
		/// result.
		/// </summary>
		private void InnerRefresh()
		{
			DerivedCuttingGeometry geom = manager.CuttingPlaneGeometry;

			if( geom.Plane != null ) EnableFastPreview( Window, manager.ViewToSection, false );
			else DisableFastPreview( Window, manager );

			// No predicate and no aligned plane, so any snap is accepted and snapping uses the
			// cutting plane itself; cursorRay may be moved to the snap point.
			manager.CuttingPlaneGeometry = RefreshSnapping( null, Window, null, geom.Plane, geom.Point,
				manager.CurrentAttachmentReference, manager.ViewToSection, manager.ArrowView, ref cursorRay );

			ApplyCommand();
		}


		/// <summary>
		/// Rebuilds from the cursor alone, leaving the attachment reference and snap candidates as
		/// they are.
		/// </summary>
		private void Refresh()
		{
			manager.CuttingPlaneGeometry = RefreshCuttingGeometry( Window, manager.ArrowView, manager.ViewToSection,
				cursorRay );

			InnerRefresh();
		}


		public override void OnMouseMove( MouseHandlerEventArgs eventArgs, ICursorRay cursorRay )
		{
			base.OnMouseMove( eventArgs, cursorRay );

			// The first move always rebuilds because oldCursorRay is null; repeated events at the
			// same cursor point skip the work.
			if( oldCursorRay == null || oldCursorRay.CursorPoint != cursorRay.CursorPoint )
			{
				UpdateCursorPoint( cursorRay.Ray );
				Refresh();
			}

			this.oldCursorRay = cursorRay;
		}


		/// <summary>
		/// Builds an axis geometry from a face shown in a drawing view, working in model space.
		/// With useStandardComponent the face is mapped to its occurrence in the view's standard
		/// component. Returns null when the face is in no view, the component lookup fails or the
		/// mapped evaluation is null; otherwise the result of AxisOfGeometric.TryCreate.
		/// </summary>
		public static IDerivedAxisGeometry TryCreateAxisOfFace( bool useStandardComponent,
			INominalFace snapFace )
		{
			IDrawingView snapView = DrawingViewHelper.TryGetView( snapFace );
			if( snapView == null ) return null;

			IEvaluation geomEval = DrawingViewHelper.ConvertToModelSpace( snapFace );

			if( useStandardComponent )
			{
				IStandardComponent comp;
				// A failed lookup returns at once; a successful lookup with a null component
				// clears geomEval and so also yields null.
				if( !snapView.GetParent<IDrawing>().TryGetStandardComponent( snapView.RootPartMaster, out comp ) ) return null;
				if( comp != null && geomEval != null )
					geomEval = comp.GetOccurrence<IEvaluation>( geomEval );
				else geomEval = null;
			}

			if( geomEval != null )
				return AxisOfGeometric.TryCreate( geomEval as IGeometric );
			return null;
		}


		/// <summary>
		/// Snaps the cursor ray against solids in the reference plane and classifies the hit. A
		/// face yields an axis geometry when one can be built; without a face, an edge yields a
		/// midpoint geometry at parameter 0.5 of its model-space form. The predicate can reject the
		/// axis origin, sphere center or edge midpoint, which returns false. On success cursorRay
		/// is moved to the snap point with its direction kept, and the snap point is returned.
		/// </summary>
		public static bool TryGetSnapping( Predicate<Point3D> acceptSnapPtPredicate,
			IInteractionWindow window, IDesignContext context,
			IPlane paperRefPlane, bool routeThroughStandardComponent, ref ILine cursorRay, out IDerivedAxisGeometry axisGeometry,
			out IDerivedPointGeometry midPointGeometry, out Point3D? currentSnapPoint )
		{
			axisGeometry = null;
			midPointGeometry = null;
			currentSnapPoint = null;
			IPart part = context.RootPart;
			SnapInstance inst = context.SnapManager.SnapSolid( cursorRay, paperRefPlane, null );
			var origin = Point3D.Origin;
			double dist = 0;
			var jhandle = inst;
			// During journal playback HandleHelper may replace the live snap with the journaled
			// one.
			if( Session.Current.IsJournalRunning )
			{
				HandleHelper.GetJournalSnap( window, null, origin, dist, ref jhandle, ref origin, ref dist );
				inst = jhandle;
			}
			// With no snap, live or journaled, every output stays null.
			if( inst == null ) return false;

			INominalFace snapFace = null;
			INominalEdge snapEdge = null;
			SnapJournalInstance jInst = inst as SnapJournalInstance;
			// Live candidates carry the face directly; journal instances resolve it against the
			// root part.
			if( inst.Candidate != null ) snapFace = inst.Candidate.Eval as INominalFace;
			else if( jInst != null ) snapFace = jInst.GetSnapFace( part );

			if( snapFace != null )
			{
				axisGeometry = TryCreateAxisOfFace( routeThroughStandardComponent, snapFace );
				if( axisGeometry != null )
				{
					IHasAxis hasAxis;
					if( acceptSnapPtPredicate != null )
					{
						// The predicate is tested only when the face's axis origin can be read;
						// otherwise the axis is kept unchecked.
						if( AxisOfGeometric.HasAxis( snapFace, out hasAxis ) )
						{
							if( !acceptSnapPtPredicate( hasAxis.Origin ) )
							{
								axisGeometry = null;
								return false;
							}
						}
					}
				}
				else
				{
					// A face without an axis geometry may still be a sphere, whose center is
					// tested; axisGeometry is already null here, so the face contributes no
					// geometry either way.
					var sphere = snapFace.GetGeometry<ISphere>();
					if( sphere != null && acceptSnapPtPredicate != null )
					{
						if( !acceptSnapPtPredicate( sphere.Origin ) )
						{
							axisGeometry = null;
							return false;
						}
					}
				}
			}
			else
			{
				if( inst.Candidate != null ) snapEdge = inst.Candidate.Eval as INominalEdge;
				else if( jInst != null ) snapEdge = jInst.GetSnapEdge( part );

				if( snapEdge != null )
				{
					ISegment modelSpaceSnapEdge = DrawingViewHelper.ConvertToModelSpace( snapEdge ) as INominalEdge;
					if( acceptSnapPtPredicate != null )
					{
						if( snapEdge.TrimmedCurve != null )
						{
							// A rejected midpoint returns before midPointGeometry is set; an edge
							// without a trimmed curve skips the check.
							if( !acceptSnapPtPredicate( snapEdge.TrimmedCurve.MidPoint ) )
							{
								return false;
							}
						}
					}
					midPointGeometry = PointOnSegment.TryCreate( modelSpaceSnapEdge, 0.5 );
				}
			}

			// Later plane building starts from the snapped point rather than the raw cursor.
			cursorRay = new Line( inst.SnapPoint, cursorRay.Direction );
			currentSnapPoint = inst.SnapPoint;
			return true;
		}


		/// <summary>
		/// Tightens an existing cutting plane and point by snapping. Returns Empty when the plane,
		/// point or either view is missing, and the inputs unchanged when no sheet design context
		/// is found for the sectioned view. A successful snap rebuilds both via TryApplySnapping.
		/// If the attachment is a datum axis on a face whose axis is parallel to the cutting plane,
		/// the plane is offset through the axis of the standard component occurrence, falling back
		/// to snapping at the preselection point when that offset cannot be made.
		/// </summary>
		public static DerivedCuttingGeometry RefreshSnapping( Predicate<Point3D> acceptSnapPtPredicate,
			IInteractionWindow window, IPlane alignedPlane,
			IDerivedPlanarGeometry existingCuttingPlaneGeom, IDerivedGeometry existingPointGeom,
			IEvaluation currentAttachmentReference, IDrawingView viewToSection, IDrawingView arrowView, ref ILine cursorRay )
		{
			IDerivedPlanarGeometry cuttingPlaneGeometry = existingCuttingPlaneGeom;
			IDerivedGeometry pointGeom = existingPointGeom;

			if( existingCuttingPlaneGeom == null || viewToSection == null || arrowView == null || existingPointGeom == null )
				return DerivedCuttingGeometry.Empty;

			IDrawingSheetDesignContext ds =
				DesignContextHelper.GetDesignContextByRootPartMaster<IDrawingSheetDesignContext>(
					window.RootContext, viewToSection.RootPartMaster );
			if( ds == null ) return new DerivedCuttingGeometry(cuttingPlaneGeometry, pointGeom);

			// Cutting plane in sheet coordinates, used as the snap reference plane and for the
			// parallel test below.
			IPlane cuttingPlane = existingCuttingPlaneGeom.GetDerivedGeometry( arrowView.Context, true ).CreateTransformedCopy( arrowView.TransformToSheet );

			IDerivedAxisGeometry axisSnapGeometry;
			IDerivedPointGeometry midPointGeometry;
			Point3D? currentSnapPoint;
			// An aligned plane, when given, replaces the cutting plane as snap reference; routing
			// through the standard component is always requested here.
			if( TryGetSnapping( acceptSnapPtPredicate, window, ds, alignedPlane != null ? alignedPlane : cuttingPlane, true,
				ref cursorRay, out axisSnapGeometry, out midPointGeometry, out currentSnapPoint ) )
			{
				TryApplySnapping( arrowView, viewToSection, axisSnapGeometry, midPointGeometry, currentSnapPoint,
					out cuttingPlaneGeometry, out pointGeom );
			}

			IDatumAxis datumAxis = currentAttachmentReference as IDatumAxis;
			if( datumAxis != null )
			{
				INominalFace face = datumAxis.Evaluation as INominalFace;
				if( face != null )
				{
					IHasAxis hasAxis = face.ModelerFace.Surface as IHasAxis;
					if( hasAxis != null && cuttingPlaneGeometry != null && viewToSection != null && arrowView != null )
					{
						// A plane can pass through the axis only when its normal is perpendicular
						// to the axis direction.
						if( cuttingPlane.DirZ.IsPerpendicularTo( hasAxis.Direction ) )
						{
							IDrawingView viewContainingFace = DrawingViewHelper.TryGetView( face );
							if( viewContainingFace != null )
							{
								IStandardComponent comp;

								if( viewContainingFace.GetParent<IDrawing>().TryGetStandardComponent( viewContainingFace.RootPartMaster, out comp ) )
								{
									IEvaluation geomEval = DrawingViewHelper.ConvertToModelSpace( face );

									// The axis becomes the point geometry, and the current plane
									// is offset to pass through it.
									axisSnapGeometry = AxisOfGeometric.TryCreate( comp.GetOccurrence<IEvaluation>( geomEval ) as IGeometric );
									cuttingPlaneGeometry = OffsetPlaneThroughAxis.TryCreate( axisSnapGeometry, cuttingPlaneGeometry, arrowView.Context );
									pointGeom = axisSnapGeometry;

									// With no offset plane, snapping is redone at the approximate
									// preselection point, which also moves the cursor ray.
									if( cuttingPlaneGeometry == null )
									{
										currentSnapPoint = window.RootContext.PreselectionHit.ApproximatePoint;
										cursorRay = new Line( currentSnapPoint.Value, cursorRay.Direction );

										TryApplySnapping( arrowView, viewToSection, axisSnapGeometry, midPointGeometry,
											currentSnapPoint, out cuttingPlaneGeometry, out pointGeom );
									}
								}
								else
								{
									// A face view without a standard component discards all
									// cutting geometry.
									return DerivedCuttingGeometry.Empty;
								}
							}
						}
					}
				}
			}

			return new DerivedCuttingGeometry( cuttingPlaneGeometry, pointGeom );
		}


		/// <summary>
		/// Builds a plane of the view to section through a pick point and, with an axis, offsets it
		/// through that axis. An edge midpoint takes precedence over the snap point, which is
		/// mapped into model space with the arrow view's transform; with neither the pick point is
		/// null. The axis case yields whatever OffsetPlaneThroughAxis returns, including null.
		/// </summary>
		private static void TryApplySnapping( IDrawingView arrowView, IDrawingView viewToSection,
			 IDerivedAxisGeometry axisSnapGeometry, IDerivedPointGeometry midPointGeometry,
			 Point3D? currentSnapPoint, out IDerivedPlanarGeometry cuttingPlaneGeometry, out IDerivedGeometry pointGeom )
		{
			cuttingPlaneGeometry = null;
			pointGeom = null;
			IDerivedPointGeometry pickPoint = null;
			if( currentSnapPoint != null )
				pickPoint = new FreePoint( arrowView.TransformToModel * currentSnapPoint.Value );

			if( midPointGeometry != null ) pickPoint = midPointGeometry;

			cuttingPlaneGeometry = new ViewPlaneGeometry( viewToSection, pickPoint );
			pointGeom = pickPoint;
			if( axisSnapGeometry != null )
			{
				cuttingPlaneGeometry = OffsetPlaneThroughAxis.TryCreate( axisSnapGeometry, cuttingPlaneGeometry,
					viewToSection.Context );
				pointGeom = axisSnapGeometry;
			}
		}


		/// <summary>
		/// Wraps the initial point as a free point mapped into model space with the arrow view's
		/// transform.
		/// </summary>
		public static IDerivedPointGeometry GetInitialDerivedPointGeometry( SelectionHit preselectionHit, ILine cursorRay,
			IDrawingView arrowView )
		{
			Point3D initialPoint = GetInitialPoint( preselectionHit, cursorRay );
			return new FreePoint( arrowView.TransformToModel * initialPoint );
		}


		/// <summary>
		/// Prefers the approximate point of the preselection hit; with nothing preselected the
		/// cursor ray is projected onto the sheet.
		/// </summary>
		public static Point3D GetInitialPoint( SelectionHit preselectionHit, ILine cursorRay )
		{
			Point3D ptLoc = Point3D.Origin;
			if( !preselectionHit.IsEmpty )
			{
				ptLoc = preselectionHit.ApproximatePoint;
			}
			else
			{
				ptLoc = DrawingSheetHelper.ToSheet( cursorRay );
			}
			return ptLoc;
		}


		/// <summary>
		/// Unsnapped geometry: a plane of the section view through the initial point, with that
		/// point as the point geometry; any null input yields Empty.
		/// </summary>
		public static DerivedCuttingGeometry RefreshCuttingGeometry( IInteractionWindow window, IDrawingView arrowView,
			IDrawingView sectionView, ILine cursorRay )
		{
			if( cursorRay == null || sectionView == null || arrowView == null ) return DerivedCuttingGeometry.Empty;

			IDerivedPointGeometry initialPointGeom = GetInitialDerivedPointGeometry(
				window.RootContext.PreselectionHit, cursorRay, arrowView );
			return new DerivedCuttingGeometry( new ViewPlaneGeometry( sectionView, initialPointGeom ), initialPointGeom );
		}


		/// <summary>
		/// Lists faces whose axes may serve as snap targets for a reference. A fillet face yields a
		/// copy of its adjacent faces and an edge a copy of its faces; a non-fillet face, a fillet
		/// face without neighbours, other types and null all yield the shared empty collection.
		/// </summary>
		public static ICollection<INominalFace> GetFacesFromReference( IEvaluation currentAttachmentReference )
		{
			if( currentAttachmentReference == null ) return EmptyCollection<INominalFace>.Default;

			INominalFace face = currentAttachmentReference as INominalFace;
			if( face != null )
			{
				if( Fillet3DHelper.IsFilletFace( face ) )
				{
					ICollection<INominalFace> adjacentFaces = face.AdjacentFaces;
					if( adjacentFaces != null && adjacentFaces.Count > 0 )
						return new List<INominalFace>( adjacentFaces );
				}
			}
			else
			{
				INominalEdge edge = currentAttachmentReference as INominalEdge;
				if( edge == null ) return EmptyCollection<INominalFace>.Default;

				ICollection<INominalFace> faces = edge.Faces;
				if( faces == null || faces.Count < 1 ) return EmptyCollection<INominalFace>.Default;
				return new List<INominalFace>( faces );
			}

			return EmptyCollection<INominalFace>.Default;
		}


		/// <summary>
		/// Adds each listed face with an axial surface as a primary snap candidate when its axis is
		/// parallel to the cutting plane in sheet space. Missing geometry, view or derived plane
		/// skips the face rather than stopping the loop.
		/// </summary>
		public static void TryAddSnapCandidates( IInteractionContext context, IEvaluation currentAttachmentReference,
			IDerivedPlanarGeometry cuttingGeometry, IDrawingView arrowView )
		{
			foreach( INominalFace cand in GetFacesFromReference( currentAttachmentReference ) )
			{
				IFace modelerFace = cand.ModelerFace;
				if( modelerFace == null ) continue;
				IHasAxis hasAxis = modelerFace.Surface as IHasAxis;
				if( hasAxis == null ) continue;

				if( cuttingGeometry == null || arrowView == null ) continue;
				IPlane plane = cuttingGeometry.GetDerivedGeometry( arrowView.Context, true );
				if( plane == null ) continue;
				IPlane derPlane = plane.CreateTransformedCopy( arrowView.TransformToSheet );

				if( derPlane.DirZ.IsPerpendicularTo( hasAxis.Direction ) )
				{
					context.SnapManager.AddCandidate( new SnapCandidate( cand, SnapCandidate.Type.Primary,
						SnapCandidate.Adjacency.Primary ) );
				}
			}
		}


		/// <summary>
		/// Commits the previewed command; without a view to section nothing is committed and false
		/// is returned.
		/// </summary>
		private bool CompleteCommand()
		{
			bool result = false;
			if( ApplyCommand() )
			{
				Window.Session.CompleteCommand( false, false );
				result = true;
			}
			return result;
		}


		/// <summary>
		/// Rebuilds from the clicked ray instead of reusing the preview geometry, so the commit
		/// follows the click point even without a preceding mouse move.
		/// </summary>
		private void CompleteCrossing()
		{
			DerivedCuttingGeometry geom = RefreshCuttingGeometry( Window, manager.ArrowView, manager.ViewToSection,
				cursorRay );
			manager.CuttingPlaneGeometry = RefreshSnapping( null, Window, null, geom.Plane, geom.Point,
				manager.CurrentAttachmentReference, manager.ViewToSection, manager.ArrowView, ref cursorRay );

			CompleteCommand();
			manager.MoveToState( new CrossSectionViewToolInitialState( Window ) );
		}


		/// <summary>
		/// StartClick and Click both route here, so each of them commits the placement.
		/// </summary>
		private void ProcessClick( ILine cursorRay )
		{
			UpdateCursorPoint( cursorRay );
			CompleteCrossing();
		}

		public override void StartClick( ILine cursorRay )
		{
			ProcessClick( cursorRay );
		}

		public override void Click( ILine cursorRay )
		{
			ProcessClick( cursorRay );
		}


		/// <summary>
		/// Applies a new command built from the current plane, which may be null; without a view to
		/// section nothing is applied.
		/// </summary>
		private bool ApplyCommand()
		{
			if( manager.ViewToSection != null )
			{
				DerivedCuttingGeometry geom = manager.CuttingPlaneGeometry;

				ConvertToCrossSectionalViewCommand cmd = new ConvertToCrossSectionalViewCommand( Window,
					manager.ViewToSection, manager.ArrowView, geom.Plane, manager.MakeTotalCrossSection );
				Window.Session.ApplyCommand( cmd );
				return true;
			}
			return false;
		}


		private void UpdateCursorPoint( ILine ray )
		{
			// A null ray falls back to the active view's current cursor ray.
			if( ray == null ) ray = Window.ActiveView.CursorRay.Ray;
			cursorRay = ray;
		}

		public override bool ProcessEscape()
		{
			// Aborts the pending preview command before returning to the initial state.
			Session.Current.AbortCommand( false, false );
			manager.MoveToState( new CrossSectionViewToolInitialState( Window ) );
			return true;
		}


		public bool CanAcceptHandleMessages
		{
			get { return false; }
		}

		public bool Render( IGraphics render, double pixelSize, bool highLight )
		{
			return false;
		}


		public bool IsValid( IEvaluation target, bool preselection )
		{
			// A null target passes; other targets must be valid cross-section sites of the view to
			// section.
			if( target == null ) return true;

			return CrossSectionalViewTool.ValidCrossSectionSite( manager.ViewToSection, target );
		}

		public bool AllowBodySelection
		{
			get { return true; }
		}

		public bool AllowSketchSelection
		{
			get { return true; }
		}

		public bool AllowPreselection
		{
			get { return true; }
		}
	}
}
