/*
 * Covers the window's section plane and section mode, the caches of visited datum axes, centre
 * points and face points, mouse-gesture recognition, face-colour lookup, the walk over visible
 * bodies, the mini-toolbar and the scroll bars of the selected view. A gesture runs from
 * StartMouseGesture through repeated TrackMouseGesture calls, which turn the pointer trail into
 * compass movements, fold circular runs into one circle entry and raise GestureChanged; it stops
 * at EndMouseGesture, or at CancelMouseGesture when the timer expires. A mini-toolbar is shown
 * only after the current one is closed, gets a message filter chosen by the host type, and removes
 * that filter again from its FormClosing handler. Switching the selected view first disables the
 * old view's unshared scroll bars, then recomputes ranges from the projected scene box through
 * SetScrollBar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DxWrapper;
using System.Configuration;
using OblaLio.Collections;
using OblaLio.Geometry;
using Box = OblaLio.Geometry.Box;
using Plane = OblaLio.Geometry.Plane;
using OblaLio.Journal;
using OblaLio.MiniToolbarValidation;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
	public abstract partial class GraphicsWindow : AbstractControl, IAnalysisFaceCurvatureOptions, IAnalysisGridOptions, IAnalysisEdgeCurvatureOptions, IInteractionWindow, IHasSectionSite, IHasSectionSiteReadOnly, IEditBlend, IInternalRound, IHasBeamProfileManager, IHasBlockManager, IHasSheetMetalManager, IHostWindow, IImplicitCustomObjectContainer, INotifyDisposed, IHasSelectionPostFilters, IHasVisualOverrideProvider, IHasRootContext, IDocHolder, ICustomRender, IPersistComponentSettings, ICloneable<GraphicsWindow>
	{
		#region SectionPlane

		/// <summary>
		/// Builds the default plane in section space by applying the inverse of the current part
		/// instance transform. Mesh sections are rebuilt when none exist or the planes are not
		/// coincident, which happens before the early return below. The stored plane, body sections
		/// and scene notifications change only when the forms differ.
		/// </summary>
		[Browsable( false )]
		protected void ResetSectionPlaneToDefault()
		{
			var currentPlane = sectionPlaneInSectionSpace;
			var partInstanceTransform = TransformInstance.GetInstancePathTransform( CurrentPartInstancePath );
			IPlane planeInSectionSpace;
			// In embedded mode the top view direction picks the base plane, and any direction
			// outside X, Y and Z throws. Outside embedded mode the XY plane is always used.
			if( ApplicationHelper.Instance.IsEmbedded ) {
				switch( this.ViewProjection.TopViewDirection ) {
					case TopViewDirection.Y: planeInSectionSpace = Plane.PlaneXY.CreateTransformedCopy( partInstanceTransform.Inverse ); break;
					case TopViewDirection.Z: planeInSectionSpace = Plane.PlaneZX.CreateTransformedCopy( partInstanceTransform.Inverse ); break;
					case TopViewDirection.X: planeInSectionSpace = Plane.PlaneYZ.CreateTransformedCopy( partInstanceTransform.Inverse ); break;
					default: throw new ArgumentOutOfRangeException();
				}
			} else {
				planeInSectionSpace = Plane.PlaneXY.CreateTransformedCopy( partInstanceTransform.Inverse );
			}

			// Coincident and EqualForms are separate tests: the first decides whether mesh
			// sections are rebuilt, the second whether the stored plane is replaced.
			bool plane_equal = Plane.Coincident( currentPlane, planeInSectionSpace );
			if( this.meshSectionManager.SectionPlane == null || !plane_equal )
				this.meshSectionManager.CreateMeshSections( planeInSectionSpace );

			// plane is not changed - do not update sections 
			if( currentPlane != null && Plane.EqualForms( currentPlane, planeInSectionSpace ) )
				return;
			sectionPlaneInSectionSpace = planeInSectionSpace;
			// Body sections are not rebuilt while undo is rolling, but the scenes are still told
			// that the plane changed.
			if( !UndoManagerBase.Instance.IsRolling )
				UpdateBodySections();
			foreach( var scene in scenes ) {
				scene.UpdateDueToSectionplaneChanged( false );
			}

		}

		public ISectionPlane LastSketchPlane
		{
			// Yields the First of the newest pair, or null when no planes have been recorded.
			get { return previousSectionPlanes.Count == 0 ? null : previousSectionPlanes.GetLastMember().First; }
		}

		/// <summary>
		/// Does nothing when value is false, when the list is empty, or when the newest pair's flag
		/// is already true; otherwise the newest pair is replaced with a copy whose Second is true.
		/// </summary>
		void FixLastSketchPlane( bool value )
		{
			if( value && previousSectionPlanes.Count > 0 ) {
				var pair = previousSectionPlanes[ previousSectionPlanes.Count - 1 ];
				if( !pair.Second )
					previousSectionPlanes[ previousSectionPlanes.Count - 1 ] = new Pair<ISectionPlane, bool>( pair.First, true );
			}
		}

		public SectionMode SectionMode
		{
			// Derived from ShowSection and ShowHatching, so the getter never yields
			// SectionMode.Closed, and hatching alone without a section reads as Off.
			get {
				if( this.ShowSection )
					return this.ShowHatching ? SectionMode.SurfaceHatching : SectionMode.Surface;
				return SectionMode.Off;
			}
			// Off keeps the current hatching flag and only hides the section; Closed and any
			// unknown value leave everything unchanged.
			set {
				SectionMode oldValue = this.SectionMode;
				bool newShowSection, newShowHatching;
				bool oldHatching = this.ShowHatching;

				switch( value ) {
					case SectionMode.Off:
						newShowSection = false;
						newShowHatching = oldHatching;
						break;
					case SectionMode.Surface:
						newShowSection = true;
						newShowHatching = false;
						break;
					case SectionMode.SurfaceHatching:
						newShowSection = true;
						newShowHatching = true;
						break;
					case SectionMode.Closed:
						return;
					default:
						return;
				}
				// For SS only - when switching to hatched section mode, create an undo item.
				if( !UndoManagerBase.Instance.IsRolling &&  License.Instance.IsSuperSketcherEnabled ) {
					// An undo action is added only for the step from Surface to SurfaceHatching,
					// never while undo is rolling and only under the SuperSketcher license.
					if (oldValue == SectionMode.Surface && value == SectionMode.SurfaceHatching) {
						if (value != oldValue) {
							Session.AddUndoAction(new UndoSectionMode(this.id, oldValue, value), UndoActionType.AddAction);
						}
					}
				}

				// Sketches are converted only when the new mode wants subdivided sketches and the
				// old one did not, outside undo rolling, and only while DisableSubdivideSketch is
				// not already set.
				bool NeedConvertSurfaceSchetchesToSurface = 
					Commands.ShowSectionCommand.WantSubdividedSketches( value ) && 
					!Commands.ShowSectionCommand.WantSubdividedSketches( oldValue ) &&
					!UndoManagerBase.Instance.IsRolling &&
					!DisableSubdivideSketch;
				// The conversion and both property changes run inside a SetFlag scope on
				// DisableSubdivideSketch, the same flag tested in the condition above.
				using( new SetFlag( DisableSubdivideSketch, true, true ) ) {
					if( NeedConvertSurfaceSchetchesToSurface )
						Commands.ShowSectionCommand.ConvertSketchMakeSurface( this );
					if( ShowSection != newShowSection )
						ShowSection = newShowSection;
					if( oldHatching != newShowHatching )
						ShowHatching = newShowHatching;
					// The mode is read again after both properties have been set, so one event
					// reports the combined change even though two properties may have changed.
					if( this.SectionMode != oldValue )
						OnSectionModeChanged( new ValueChangedEventArgs<SectionMode>( oldValue, this.SectionMode ) );
				}
			}
		}

		public event EventHandler<ValueChangedEventArgs<SectionMode>> SectionModeChanged;

		protected virtual void OnSectionModeChanged( ValueChangedEventArgs<SectionMode> e )
		{
			if( this.SectionModeChanged != null )
				this.SectionModeChanged( this, e );
		}

		public virtual bool ShowHatching
		{
			get { return showHatching; }
			// Setting the current value returns at once. Otherwise the section sketch displays are
			// invalidated under the SuperSketcher license, and all graphics are redrawn in every
			// case.
			set
			{
				if( value == ShowHatching )
					return;

				showHatching = value;
				if( License.Instance.IsSuperSketcherEnabled ) {
					this.InvalidateSectionSketches();
					SectionSketchDisplays.GetDisplays( this ).InvalidateSectionSketchDisplays();
					SectionSketchDisplays.GetDisplays( this ).SetNeedUpdateDisplaysTrue();
				}
				UpdateScenes( UpdateSceneType.AllGraphics, false, false );
			}
		}
		#endregion SectionPlane

		#region DatumAxis and CenterPoint and FacePoint

		/// <summary>
		/// Empties the visited sets of all three caches together, so the three Walk methods start
		/// from nothing afterwards.
		/// </summary>
		public void ClearAllVisitedObjects()
		{
			datumAxisCache.ClearVisited();
			centerPointCache.ClearVisited();
			facePointCache.ClearVisited();
		}

		public IEnumerable<IDatumAxis> WalkDynamicDatumAxes()
		{
#pragma warning disable SS0002
			// When LegacyBehavior.IsLegacy reports true for this value, the legacy visited set is
			// returned instead of the current one.
			if( LegacyBehavior.IsLegacy( 1.126 ) ) {
				return datumAxisCache.LegacyVisited;
			}
			return datumAxisCache.Visited;
#pragma warning restore SS0002
		}

		public IEnumerable<ISegment> WalkVisitedCurveCenters()
		{
			return centerPointCache.Visited;
		}

		public IEnumerable<INominalFace> WalkVisitedFacePoints()
		{
			return facePointCache.Visited;
		}

		public void ForceResetCachedDatum( IEnumerable<IEvaluation> objects )
		{
			datumAxisCache.Reset( objects );
		}
		#endregion DatumAxis and CenterPoint and FacePoint

		#region Mouse gesture tracking

		public bool IsGestureTracking { get { return gestureTracking; } }
		/// <summary>
		/// Returns the live list rather than a copy, so it reflects points added or cleared later.
		/// </summary>
		public List<Vector2> GestureMouseTrailToDraw { get { return gestureMouseTrailToDraw; } }

		private void InitializeGestures()
		{
			// The timer is restarted on every new trail point, so this tick works as an inactivity
			// timeout that cancels the gesture unless the window is already disposed.
			gestureTimer.Tick += ( a, b ) => { if( !IsDisposed ) CancelMouseGesture(); };
		}


		/// <summary>
		/// The gesture events are static, so handlers hear gestures from every window, and the
		/// sender identifies the window.
		/// </summary>
		public static event EventHandler<MouseGestureEventArgs> GestureChanged;
		protected virtual void OnGestureChanged( MouseGestureEventArgs e )
		{
			if( GestureChanged != null )
				GestureChanged( this, e );
		}

		public static event EventHandler<MouseGestureEventArgs> GestureCompleted;
		protected virtual void OnGestureCompleted( MouseGestureEventArgs e )
		{
			if( GestureCompleted != null )
				GestureCompleted( this, e );
		}

		public static event EventHandler GestureCanceled;
		protected virtual void OnGestureCanceled( EventArgs e )
		{
			if( GestureCanceled != null )
				GestureCanceled( this, e );
		}

		/// <summary>
		/// Both trails start from the pressed point. The interpretation trail is trimmed as
		/// movements are recognised, while the draw trail keeps every point until the gesture ends.
		/// </summary>
		void StartMouseGesture( GraphicsScene scene, Point location )
		{
			gesture.Clear();
			gestureMouseTrail.Clear();
			gestureMouseTrailToDraw.Clear();
			gestureMouseTrail.Add( location );
			gestureMouseTrailToDraw.Add( new Vector2( location ) );
			// The timeout is 3000 ms for touch or pen input and 1000 ms for the mouse; the same
			// choice is made again on each new point.
			gestureTimer.Interval = ( scene.IsTouchActive || scene.IsPenActive ) ? 3000 : 1000;
			gestureTimer.Start();
			gestureTracking = true;
		}

		void TrackMouseGesture( GraphicsScene scene, Point location )
		{
			if( !gestureTracking )
				return;

			// A repeated location adds nothing and does not restart the timer.
			if( location == gestureMouseTrail.GetTail() )
				return;

			gestureMouseTrail.Add( location );
			gestureMouseTrailToDraw.Add( new Vector2( location ) );
			gestureTimer.Stop();
			gestureTimer.Interval = ( scene.IsTouchActive || scene.IsPenActive ) ? 3000 : 1000;
			gestureTimer.Start();

			MouseGestureMovement movement;
			MouseGestureMovement lastGesture;
			// Once a circle has been recognised, further points still extend the trail and restart
			// the timer, but they add no movements.
			if( gesture.TryGetTail( out lastGesture ) ) {
				if( lastGesture == MouseGestureMovement.ForwardsCircle || lastGesture == MouseGestureMovement.BackwardsCircle ) {
					// Once we are completing based on a circle we need to ignore the remainder of the mouse movements since
					// they most likely aren't going to have any effect on the gesture.  Furthermore, if they are used
					// they can mask ongoing interactions, such as Surface + Position.
					return;
				}
			}
			// Only a recognised movement is appended, compressed and reported. The scene is
			// redrawn either way so the drawn trail follows the pointer.
			if( this.TryInterpretGestureTrail( out movement ) ) {
				gesture.Add( movement );
				this.CompressGesture();
				this.OnGestureChanged( new MouseGestureEventArgs( this, scene, gesture ) );
			}
			scene.UpdateScene( UpdateSceneType.ActiveToolUpdates );
		}

		/// <summary>
		/// GestureCanceled is raised only if at least one movement was recognised. The gesture and
		/// both trails are left in place for EndMouseGesture to clear.
		/// </summary>
		void CancelMouseGesture()
		{
			gestureTracking = false;
			this.gestureTimer.Stop();
			if( MouseGestureIsInProgress )
				this.OnGestureCanceled( EventArgs.Empty );
		}

		/// <summary>
		/// GestureCompleted fires only while tracking is still on and at least one movement exists,
		/// so it never fires after a timeout cancel. The clearing below runs every time, and a
		/// redraw happens only if a drawn trail has to be erased.
		/// </summary>
		void EndMouseGesture( GraphicsScene scene )
		{
			if( gestureTracking ) {
				gestureTracking = false;
				this.gestureTimer.Stop();
				if( MouseGestureIsInProgress )
					this.OnGestureCompleted( new MouseGestureEventArgs( this, scene, gesture ) );
			}
			gesture.Clear();
			gestureMouseTrail.Clear();
			if( gestureMouseTrailToDraw.Count > 0 ) {
				gestureMouseTrailToDraw.Clear();
				scene.UpdateScene( UpdateSceneType.ActiveToolUpdates );
			}
		}

		bool MouseGestureIsInProgress
		{
			get { return gesture.Count > 0; }
		}

		/// <summary>
		/// Fails while the trail's end is within the threshold of its head. Otherwise, if a
		/// previous movement exists, it scans back from the newest point for one that continues
		/// that movement from the head; from there the trail is rebased without a new movement, or
		/// the next movement is measured from that point. On success the trail shrinks to its end
		/// point.
		/// </summary>
		bool TryInterpretGestureTrail( out MouseGestureMovement movement )
		{
			var start = gestureMouseTrail.GetHead();
			var end = gestureMouseTrail.GetTail();

			if( MovementIsWithinThreashold( start, end ) )
				return TryGetHelper.Failed( out movement );

			MouseGestureMovement previous;
			if( gesture.TryGetTail( out previous ) ) {
				// Example: with previous East and trail [(0,0), (60,5)], the newest point lies
				// East of the head, so the trail becomes [(60,5)] and no movement is added. A
				// later point (60,40) is 35 px south of that head, which gives South.
				for( int i = gestureMouseTrail.Count - 1; i > 0; i-- ) {
					var moved = gestureMouseTrail[ i ];
					if( moved == start || GetMouseGestureMovement( start, moved ) == previous ) {
						start = moved;
						if( !MovementIsWithinThreashold( start, end ) )
							break;
						gestureMouseTrail.RemoveRange( 0, i );
						return TryGetHelper.Failed( out movement );
					}
				}
			}

			gestureMouseTrail.Clear();
			gestureMouseTrail.Add( end );

			movement = GetMouseGestureMovement( start, end );
			return true;
		}

		/// <summary>
		/// A move counts only when it reaches 25 px on either axis; less than 25 on both axes is
		/// still within the threshold.
		/// </summary>
		static bool MovementIsWithinThreashold( Point start, Point end )
		{
			const int threashold = 25;
			return Math.Abs( start.X - end.X ) < threashold && Math.Abs( start.Y - end.Y ) < threashold;
		}

		/// <summary>
		/// An axis wins when its offset is more than 2.5 times the other, and anything else is a
		/// diagonal. Screen Y grows downward, so a positive Y is South. Example: (30,10) gives East
		/// because 30 &gt; 25, while (20,10) gives SouthEast. A zero offset falls through to
		/// NorthWest.
		/// </summary>
		static MouseGestureMovement GetMouseGestureMovement( Point start, Point end )
		{
			const double max = 2.5;
			int offsetX = end.X - start.X;
			int offsetY = end.Y - start.Y;
			if( Math.Abs( offsetX ) > max * Math.Abs( offsetY ) ) {
				return ( offsetX > 0 ? MouseGestureMovement.East : MouseGestureMovement.West );
			} else if( Math.Abs( offsetY ) > max * Math.Abs( offsetX ) ) {
				return ( offsetY > 0 ? MouseGestureMovement.South : MouseGestureMovement.North );
			} else if( offsetX > 0 ) {
				return ( offsetY > 0 ? MouseGestureMovement.SouthEast : MouseGestureMovement.NorthEast );
			}
			return ( offsetY > 0 ? MouseGestureMovement.SouthWest : MouseGestureMovement.NorthWest );
		}

		/// <summary>
		/// The forwards pattern is tested first, and a match replaces the whole gesture with a
		/// single circle entry.
		/// </summary>
		void CompressGesture()
		{
			if( IsCircle( forwardsCircle, gesture ) ) {
				gesture.Clear();
				gesture.Add( MouseGestureMovement.ForwardsCircle );
			} else if( IsCircle( backwardsCircle, gesture ) ) {
				gesture.Clear();
				gesture.Add( MouseGestureMovement.BackwardsCircle );
			}
		}

		/// <summary>
		/// Treats positions as a ring of eight: a step may stay put or advance by one or two,
		/// wrapping past the end. Example: 6 to 0 is allowed (0 + 8 is not above 8), while 6 to 1
		/// is rejected (9 &gt; 8).
		/// </summary>
		static bool IsCircularStep( int oldPos, int newPos )
		{
			if( newPos > oldPos + 2 )
				return false;
			if( newPos < oldPos && newPos + 8 > oldPos + 2 )
				return false;
			return true;
		}

		/// <summary>
		/// Needs at least six movements, and every consecutive pair must be a circular step. From
		/// the sixth movement on it succeeds as soon as a step from the current position back to
		/// the first one is circular, meaning the path has returned near its start. A movement
		/// missing from the pattern gets index -1.
		/// </summary>
		static bool IsCircle( MouseGestureMovement[] circle, IList<MouseGestureMovement> gesture )
		{
			if( gesture.Count < 6 )
				return false;
			int start = -1;
			int prior = -1;
			for( int i = 0; i < gesture.Count; i++ ) {
				int ix = Array.IndexOf( circle, gesture[ i ] );
				if( i > 0 ) {
					if( !IsCircularStep( prior, ix ) )
						return false;
					if( i >= 5 && IsCircularStep( ix, start ) )
						return true;
				} else
					start = ix;
				prior = ix;
			}
			return false;
		}
		#endregion

		#region Face Colors

		public void SetFaceColors( ComponentsFacesColors faceColors )
		{
			// Stores the reference as given; null turns off the per-path lookup used below.
			this.faceColors = faceColors;
		}

		private bool GetFaceColors( IComponent[] path, out FacesColors colorDict )
		{
			bool gottenFaceColor = false;
			if( faceColors != null ) {
				// The path is wrapped in an EquatableByItemList to form the dictionary key.
				if( faceColors.TryGetValue( new EquatableByItemList<IComponent>( path ), out colorDict ) ) {
					gottenFaceColor = true;
				}
			} else {
				colorDict = null;
			}
			return gottenFaceColor;
		}

		public IDictionary<INominalFace, System.Drawing.Color> GetFaceColors( IComponent[] path, IPart rootPart )
		{
			// An empty path yields null. Otherwise rootPart is dereferenced, so it must not be
			// null.
			if( path.Length == 0 )
				return null;
			var resultDict = new Dictionary<INominalFace, System.Drawing.Color>();
			IInstance[] instancePath = path; // must explicitly convert to IInstance[] for call below to be interpeted correctly
			AttributeTableHelper.AddAllColorOverrides( rootPart.Context, instancePath, resultDict );
			// Entries from the per-path dictionary overwrite attribute-table colours for the same
			// face.
			if( GetFaceColors( path, out var colorDict ) ) {
				foreach( var pair in colorDict ) {
					resultDict[ pair.Key ] = pair.Value;
				}
			}
			// Returns null, not an empty dictionary, when neither source supplied a colour.
			if( resultDict.Count > 0 ) {
				return resultDict;
			}
			return null;
		}

		#endregion

		#region WalkVisibleBodies
		// Visibility follows the render list's visual overrides, as the scene renders them
		public static IEnumerable<IDesignBody> WalkVisibleBodies( IPart part, RenderList renderList )
		{
			// Runs lazily: nothing is visited until the caller enumerates, and each nested
			// component level adds its own iterator.
			var designBodies = part.DesignBodies;
			if( designBodies != null ) {
				foreach( var designBody in designBodies ) {
					if( AppearanceHelper.IsVisible( designBody, renderList.BuildData.overrides ) )
						yield return designBody;
				}
			}
			// Components other than pattern members are entered; their bodies are checked
			// recursively with the same render list.
			foreach( var component in part.Components ) {
				if( !( component is IComponentPatternMember ) ) {
					var vbsp = WalkVisibleBodies( component.SourceOccurrence, renderList );
					foreach( var b in vbsp ) {
						yield return b;
					}
				}
			}
		}
		#endregion

		#region IInteractionWindow

		public event InputContextActivatedEventHandler InputContextActivated;

		/// <summary>
		/// The handler receives only the bool, with no sender.
		/// </summary>
		public void OnInputContextActivated( bool active )
		{
			if( this.InputContextActivated != null ) {
				this.InputContextActivated( active );
			}
		}

		#endregion

		#region WaterMark

		public WaterMark WaterMark { get { return waterMark; } }

		#endregion

		#region MiniToolbar

		void ShowMiniToolbar( MiniToolbarBase miniToolbarInstance, ContextMenuStrip menuStrip )
		{
			// Calls the full overload with no location.
			ShowMiniToolbar( miniToolbarInstance, null, menuStrip );
		}

		/// <summary>
		/// The current toolbar is closed before any of the checks below, so a rejected request
		/// still leaves no toolbar shown. A false result does not dispose miniToolbarInstance.
		/// </summary>
		private bool ShowMiniToolbar( MiniToolbarBase miniToolbarInstance, Point? location = null, ContextMenuStrip menuStrip = null )
		{
			CloseMiniToolbar();
			if( miniToolbarInstance == null )
				return false;
			if( License.Instance.IsViewer )
				return false;
			if( !miniToolbarInstance.IsAvailableInDisco && ApplicationHelper.Instance.IsDisco )
				return false;
			var scene = this.ActiveView;
			// While a journal runs, the scene's visibility and its cursor-left flag take the place
			// of the live cursor test. Otherwise the cursor must lie inside the scene's screen
			// rectangle and the scene must have focus.
			if( JournalManager.Instance.IsJournalRunning ) {
				if( !scene.Visible || scene.CurrentCursorLeftWindow )
					return false;
			} else {
				var point = System.Windows.Forms.Cursor.Position;
				if( !scene.RectangleToScreen( scene.ClientRectangle ).Contains( point ) )
					return false;
				if( !scene.Focused )
					return false;
			}
			miniToolbarForm = miniToolbarInstance;
			if(activeScene.IsTouchActive||   activeScene.IsPenActive)
				miniToolbarForm.Offset = (int)( 100 * ApplicationHelper.Instance.DpiScale );
			miniToolbarForm.Show( scene.Host.Control, scene.DpiScale, location, menuStrip );
			// With validation enabled, an idle update runs first and then the toolbar's commands
			// are validated.
			if( Options.Default.ValidateMiniToolbars ) {
				UICommandManager.Instance.DoOnIdle( true, false );
				MiniToolbarValidation.ValidateMiniToolbarCommand.ForceValidation( this.miniToolbarForm );
			}
			// A held Ctrl, Shift or Alt shows the toolbar in its disabled state.
			if( ModifierKeyHelper.IsPressed( Keys.Control ) || ModifierKeyHelper.IsPressed( Keys.Shift ) || ModifierKeyHelper.IsPressed( Keys.Alt ) )
				miniToolbarForm.IsDisabled = true;
			// The filter is added only after a successful show, and the FormClosing handler below
			// is what removes it.
			AddMiniToolbarFilter();
			miniToolbarForm.FormClosing += MiniToolbarForm_FormClosing;
			return true;
		}

		private void MiniToolbarForm_FormClosing( object sender, FormClosingEventArgs e )
		{
			// The field is cleared only if it still refers to the closing form, because a newer
			// toolbar may already be stored there.
			var mtb = sender as MiniToolbarBase;
			if( mtb != null ) {
				RemoveMiniToolbarFilter( mtb );
				mtb.FormClosing -= MiniToolbarForm_FormClosing;
				if( miniToolbarForm == mtb )
					miniToolbarForm = null;
			}
		}

		private void AddMiniToolbarFilter()
		{
			// Embedded Disco uses WpfImage, other embedded hosts use the active view's window
			// filter, and standalone uses the WinForms application filter; removal below follows
			// the same branches.
			if( ApplicationHelper.Instance.IsEmbedded ) {
				if( ApplicationHelper.Instance.IsDisco ) {
					WpfImage.AddMessageFilter( miniToolbarForm.MessageFilter );
				} else {
					this.ActiveView.AddEmbeddedWindowMessageFilter( miniToolbarForm.MessageFilter );
				}
			} else {
				System.Windows.Forms.Application.AddMessageFilter( miniToolbarForm.MessageFilter );
			}
		}

		private void RemoveMiniToolbarFilter( MiniToolbarBase mtb )
		{
			if( mtb != null ) {
				MiniToolbarMessageFilter filter = mtb.MessageFilter;
				if( filter != null ) {
					if( ApplicationHelper.Instance.IsEmbedded ) {
						if( ApplicationHelper.Instance.IsDisco ) {
							WpfImage.RemoveMessageFilter( filter );
						} else {
							this.ActiveView.RemoveEmbeddedMiniToolbarMessageFilter( filter );
						}
					} else {
						System.Windows.Forms.Application.RemoveMessageFilter( filter );
					}
				}
			}
		}

		public bool ShowMiniToolbar( IMiniToolbar miniToolbar, System.Drawing.Point? location = null )
		{
			// When the toolbar cannot be shown, this overload disposes the instance it was given.
			// By then the private overload has already closed any current toolbar.
			MiniToolbarBase miniToolbarInstance = miniToolbar.MiniToolbarInstance;
			if( miniToolbarInstance == null )
				return false;

			//only close existing mini-toolbar if we are able to show new one
			if( !ShowMiniToolbar( miniToolbarInstance, location, null ) ) {
				miniToolbarInstance.Dispose();
				return false;
			}
			return true;
		}

		public void CloseMiniToolbar( ToolChangedEventArgs e = null )
		{
			// A form that is already disposed is simply forgotten. Without event args the form is
			// closed unconditionally; with args TryClose decides, and the field is kept if it
			// refuses.
			if( miniToolbarForm != null ) {
				if( miniToolbarForm.IsDisposed )
					miniToolbarForm = null;
				else {
					if( e == null ) {
						miniToolbarForm.Close();
						miniToolbarForm = null;
					} else if( miniToolbarForm.TryClose( e ) )
						miniToolbarForm = null;
				}
			}
		}

		public void RecalcMiniToolbarSize()
		{
			if( this.miniToolbarForm != null )
				this.miniToolbarForm.RecalcSize();
		}

		public bool IsMiniToolBarVisible
		{
			get { return this.miniToolbarForm != null; }
		}

		public IntPtr MiniToolBarHandle
		{
			get { return this.miniToolbarForm != null ? this.miniToolbarForm.Handle : IntPtr.Zero; }
		}

		public bool MiniToolBarContains( Point screenPoint )
		{
			// False when no toolbar exists; otherwise only a positive HitTest result counts as
			// inside.
			return this.miniToolbarForm != null && this.miniToolbarForm.HitTest( screenPoint ) > 0;
		}

		#endregion //MiniToolbar

		#region IHostWindow

		/// <summary>
		/// The old scroll bars are reset while selectedScene still holds the old view, because
		/// ResetScrollbars reads it as the current index. The new ranges are computed only after
		/// the view is stored.
		/// </summary>
		public void SetSelectedView( GraphicsScene view, bool updateScrollBars = true )
		{
			// If the view is unchanged then do nothing
			if( this.selectedScene == view ) return;

			//
			// We need to change the scrollbar arrangement for this new view ..
			//
			if( this.showScrollBars ) {
				// Remove old scroll positions and set new
				if( updateScrollBars )
					this.ResetScrollbars( view );
			}

			// Store the view
			this.selectedScene = view;
			GraphicsSceneContext.SelectedScene = view;

			if( this.showScrollBars ) {
				// Setup the new scroll bar positions
				if( updateScrollBars )
					this.UpdateScrollBars();
			}

			// Redraw with the new view
			this.Invalidate( true );
		}

		void ResetScrollbars( GraphicsScene newView )
		{
			// Views 0–3 share bars as the getters below map them: 0 top/left, 1 top/right, 2
			// bottom/right, 3 bottom/left. Only the old view's bars the new view does not share
			// are disabled; for example 0 to 2 disables both, while 0 to 1 disables only the left
			// horizontal bar. Indices outside 0–3 reset nothing.
			int currSceneIdx = this.selectedScene.SceneIndex;
			switch( currSceneIdx ) {
				case 0:
					switch( newView.SceneIndex ) {
						case 1: ResetScrollBar( this.hScrollBarLeft ); break;
						case 2:
							ResetScrollBar( this.vScrollBarTop );
							ResetScrollBar( this.hScrollBarLeft );
							break;
						case 3: ResetScrollBar( this.vScrollBarTop ); break;
					}
					break;
				case 1:
					switch( newView.SceneIndex ) {
						case 0: ResetScrollBar( this.hScrollBarRight ); break;
						case 2: ResetScrollBar( this.vScrollBarTop ); break;
						case 3:
							ResetScrollBar( this.vScrollBarTop );
							ResetScrollBar( this.hScrollBarRight );
							break;
					}
					break;
				case 2:
					switch( newView.SceneIndex ) {
						case 0:
							ResetScrollBar( this.vScrollBarBottom );
							ResetScrollBar( this.hScrollBarRight );
							break;
						case 1: ResetScrollBar( this.vScrollBarBottom ); break;
						case 3: ResetScrollBar( this.hScrollBarRight ); break;
					}
					break;
				case 3:
					switch( newView.SceneIndex ) {
						case 0: ResetScrollBar( this.vScrollBarBottom ); break;
						case 1:
							ResetScrollBar( this.vScrollBarBottom );
							ResetScrollBar( this.hScrollBarLeft );
							break;
						case 2: ResetScrollBar( this.hScrollBarLeft ); break;
					}
					break;
			}
		}
			
		System.Windows.Forms.VScrollBar VScrollBar
		{
			get {
				VScrollBar scrollBar = this.vScrollBarTop;
				// Views 0 and 1 use the top bar and 2 and 3 the bottom one; any other index keeps
				// the top bar.
				switch( this.selectedScene.SceneIndex ) {
					case 0: scrollBar = this.vScrollBarTop; break;
					case 1: scrollBar = this.vScrollBarTop; break;
					case 2: scrollBar = this.vScrollBarBottom; break;
					case 3: scrollBar = this.vScrollBarBottom; break;
				}
				return scrollBar;
			}
		}

		System.Windows.Forms.HScrollBar HScrollBar
		{
			get {
				HScrollBar scrollBar = this.hScrollBarLeft;
				// Views 0 and 3 use the left bar and 1 and 2 the right one; any other index keeps
				// the left bar.
				switch( this.selectedScene.SceneIndex ) {
					case 0: scrollBar = this.hScrollBarLeft; break;
					case 1: scrollBar = this.hScrollBarRight; break;
					case 2: scrollBar = this.hScrollBarRight; break;
					case 3: scrollBar = this.hScrollBarLeft; break;
				}
				return scrollBar;
			}
		}

		bool NeedUpdateScrollbars
		{
			// updateScrollBars marks an update that is still pending, for example one deferred by
			// UpdateScrollBars.
			get { return this.showScrollBars && this.updateScrollBars && this.Visible; }
		}
		void CheckUpdateScrollbars()
		{
			if( this.NeedUpdateScrollbars )
				this.UpdateScrollBars();
		}

		void UpdateScrollBars()
		{
			if( Pinger.InPingOrAcquiringLock || this.Session.GraphicsSuspended || this.Session.InCommandAndWorldIsOutOfDate ) {
				// Ping might be in progress and our code would invoke Scrolling event.
				// Scrolling event have to modify active command, but there may be no command 
				// currently during world rebuild.
				// Also we do not want to change active scene when world is out of date.
				this.updateScrollBars = true;
				return;
			}
			double minX = 0.0, maxX = 0.0, minY = 0.0, maxY = 0.0;
			// An empty scene box is replaced by a box at the origin, so the projected range is the
			// origin's screen position.
			Box box = this.selectedScene.SceneBox;
			if( box.IsEmpty )
				box = new Box( Point3D.Origin );

			// Update X and Y dims
			minX = Double.MaxValue;
			maxX = Double.MinValue;
			minY = Double.MaxValue;
			maxY = Double.MinValue;
			// The corners are projected to screen coordinates and their bounding rectangle is
			// kept.
			foreach( var pnt in box.Corners ) {
				var tval = pnt;
				this.selectedScene.Project( ref tval );
				if( minX > tval.X )
					minX = tval.X;
				if( maxX < tval.X )
					maxX = tval.X;
				if( minY > tval.Y )
					minY = tval.Y;
				if( maxY < tval.Y )
					maxY = tval.Y;
			}

			// Update the scrollbars
			if( !this.skipUpdateVScroll ) {
				// Rounds half away from zero: -2.5 becomes -3, -2.4 becomes -2 and 2.5 becomes 3.
				var minYInt = ( minY < 0.0 ) ? (int)( minY - 0.5 ) : (int)( minY + 0.5 );
				var maxYInt = ( maxY < 0.0 ) ? (int)( maxY - 0.5 ) : (int)( maxY + 0.5 );
				this.SetScrollBar( this.VScrollBar, minYInt, maxYInt, this.selectedScene.Height );
			}
			if( !this.skipUpdateHScroll ) {
				var minXInt = ( minX < 0.0 ) ? (int)( minX - 0.5 ) : (int)( minX + 0.5 );
				var maxXInt = ( maxX < 0.0 ) ? (int)( maxX - 0.5 ) : (int)( maxX + 0.5 );
				this.SetScrollBar( this.HScrollBar, minXInt, maxXInt, this.selectedScene.Width );
			}
			this.updateScrollBars = false;
		}

		/// <summary>
		/// Pads the range by 4 px on each side. Example: min -50, max 300, largeChange 400 gives
		/// -54 and 304; max is raised to 400, Value is 54 and Maximum is 454. A range that fits
		/// inside 0..largeChange disables the bar instead.
		/// </summary>
		void SetScrollBar( System.Windows.Forms.ScrollBar scrollBar, int min, int max, int largeChange )
		{
			// Adjust the range and make it a little larger to centre the item
			min -= 4;
			max += 4;

			if( min < 0 || max > largeChange ) {

				if( max < largeChange )
					max = largeChange;

				int minValue;
				// A positive min is moved to 0, so the thumb starts at 0 and the range runs from 0
				// to max.
				if( min > 0 )
					minValue = min = 0;
				else
					minValue = -min;

				// Check that we should actually update the scrollbar. If the user is dragging the ScrollBar
				// then updating might cause strange effects like the slider moving back to where it was when
				// they started dragging it.
				if( !this.scrolling ) {
					//Update the values
					Int64 range = ( Int64 )max - ( Int64 )min;
					if( range > int.MaxValue )
						range = int.MaxValue - 8;
					scrollBar.Maximum = (int)range;
					scrollBar.LargeChange = largeChange;
					scrollBar.SmallChange = this.smallChange;
					scrollBar.Value = minValue;
				}
				if( !scrollBar.Enabled )								// Only enable if necessary ... otherwise it generates Scroll events
					scrollBar.Enabled = true;
			} else {
				// Not needed
				ResetScrollBar( scrollBar );
			}
		}
		/// <summary>
		/// Only disables the bar; its range and value stay as they are.
		/// </summary>
		static void ResetScrollBar( System.Windows.Forms.ScrollBar scrollBar )
		{
			scrollBar.Enabled = false;
		}

		#endregion IHostWindow
	}
}
