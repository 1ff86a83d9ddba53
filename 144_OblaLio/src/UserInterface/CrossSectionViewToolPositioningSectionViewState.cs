/*
 * Drives the step of the cross-section tool in which the user drags the resulting section view to
 * its place on the sheet. Each mouse move projects the cursor onto the manager's annotation plane,
 * adjusts an orthographic cutting plane to the arrow placement mode, and reapplies one reused
 * AddAuxCrossSectionalViewCommand as a preview. A click completes that command, drops it and
 * returns to the initial state, while escape aborts it instead. Selection and preselection are
 * turned off for this step.
 */
using System;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.SessionCore;

namespace OblaLio.UserInterface
{
	public class CrossSectionViewToolPositioningSectionViewState : AbstractMouseInteractionHandler,
		CalleLinCrossSectionStateHandle, IDrawingInteractionHandler, ISelectionPostFilter
	{
		CalleLinCrossSectionWorkflowManager manager;
		private Point3D cursorPosition;
		/// <summary>
		/// Preview command kept across mouse moves, created by DemandCommand on first use and
		/// cleared once committed.
		/// </summary>
		private AddAuxCrossSectionalViewCommand cmd;


		public CrossSectionViewToolPositioningSectionViewState( IInteractionWindow window )
			: base( window )
		{
		}


		public bool? PreselectionWhileDragging
		{
			get { return true; }
		}


		public void Enter( CalleLinCrossSectionWorkflowManager manager )
		{
			this.manager = manager;

			Window.PushSelectionPostFilter( this );
			CurrentContext.SingleSelection = manager.ViewToSection;
			CurrentContext.Preselection = null;

			Window.PreselectionChanged += Window_PreselectionChanged;
		}

		public void Exit( CalleLinCrossSectionWorkflowManager manager )
		{
			Window.PopSelectionPostFilter( this );

			Window.PreselectionChanged -= Window_PreselectionChanged;
			CurrentContext.Preselection = null;
			CurrentContext.SingleSelection = null;
		}


		private void Window_PreselectionChanged( object sender, EventArgs e )
		{
		}


		/// <summary>
		/// When horizontal arrow placement is chosen and the orthographic plane's orientation
		/// differs, the plane is replaced by a copy with the other orientation; for example mode
		/// horizontal gives invert true, so a plane with IsHorizontal false is rebuilt. Other plane
		/// kinds pass unchanged.
		/// </summary>
		private void Refresh()
		{
			IDerivedPlanarGeometry plane = manager.CuttingPlaneGeometry.Plane;
			if( plane != null && plane is OrthoDrawingDerivedGeometry )
			{
				OrthoDrawingDerivedGeometry ogeom = plane as OrthoDrawingDerivedGeometry;
				Boolean invert =
					CrossSectionalViewTool.ArrowPlacementMode == CrossSectionViewToolArrowPlacementMode.HorizontalToSheet;
				if( invert != ogeom.IsHorizontal )
				{
					ogeom = new OrthoDrawingDerivedGeometry( ogeom, invert );
					manager.CuttingPlaneGeometry = new DerivedCuttingGeometry( ogeom, ogeom.PointGeom );
				}
			}
			ApplyCommand();
		}


		public override void OnMouseMove( MouseHandlerEventArgs eventArgs, ICursorRay cursorRay )
		{
			// Refreshes on every move, without comparing cursor points.
			UpdateCursorPoint( cursorRay.Ray );
			Refresh();
		}


		private bool CompleteCommand()
		{
			bool result = false;
			if( ApplyCommand() )
			{
				Window.Session.CompleteCommand( false, false );
				ClearSavedCommand();
				result = true;
			}
			return result;
		}


		private void CompleteCrossing()
		{
			CompleteCommand();
			manager.MoveToState( new CrossSectionViewToolInitialState( Window ) );
		}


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


		private void ClearSavedCommand()
		{
			cmd = null;
		}


		/// <summary>
		/// The plane and arrow view are taken only when the command is created; later calls update
		/// just the total-cross-section flag, pick point and placement mode.
		/// </summary>
		private AddAuxCrossSectionalViewCommand DemandCommand()
		{
			IDerivedPlanarGeometry geom = manager.CuttingPlaneGeometry.Plane;

			bool placeGeneral = CrossSectionalViewTool.ViewPlacementMode == CrossSectionViewToolViewPlacementMode.General;

			// We pool the object because dragging back and forth does not reset the direction of the arrow
			if( cmd == null )
				cmd = new AddAuxCrossSectionalViewCommand( Window, manager.ArrowView, geom,
					manager.MakeTotalCrossSection, cursorPosition, placeGeneral );
			cmd.MakeTotalXsec = manager.MakeTotalCrossSection;
			cmd.PickPoint = cursorPosition;
			cmd.PlaceGeneral = placeGeneral;
			return cmd;
		}


		/// <summary>
		/// Always reports success, so CompleteCommand commits and clears the command on every
		/// click.
		/// </summary>
		private bool ApplyCommand()
		{
			AddAuxCrossSectionalViewCommand cmd = DemandCommand();
			Window.Session.ApplyCommand( cmd );

			return true;
		}


		private void UpdateCursorPoint( ILine ray )
		{
			// If the ray misses the annotation plane, the position keeps its last value.
			Point3D point;
			if ( manager.TryGetAnnotationPlane().TryGetPointInPlane( ray, out point ) )
			{
				this.cursorPosition = point;
			}
		}

		public override bool ProcessEscape()
		{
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


		/// <summary>
		/// Accepts every target; the Allow properties below turn selection off instead.
		/// </summary>
		public bool IsValid( IEvaluation target, bool preselection )
		{
			return true;
		}

		public bool AllowBodySelection
		{
			get { return false; }
		}

		public bool AllowSketchSelection
		{
			get { return false; }
		}

		public bool AllowPreselection
		{
			get { return false; }
		}

		/// <summary>
		/// Neither section nor model geometry of any drawing view is selectable during placement.
		/// </summary>
		public bool IsDrawingViewSectionGeometrySelectable( IDrawingView view )
		{
			return false;
		}

		public bool IsDrawingViewModelGeometrySelectable( IDrawingView view )
		{
			return false;
		}
	}
}
