#region OblaLio Namespaces
using OblaLio.Core;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Nominal;
#endregion
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// Handles the generation of visual preview ui objects for standard hole creation tool
	/// </summary>
	internal partial class HolePreviewUIObject : AbstractCurvePreviewUIObject, ICloneable<HolePreviewUIObject>, System.ICloneable
	{
		private NominalHoleCreationInfo creationInfo;
		private INominalFace nomFace = null;
		private Point3D point;
		private Point3D? planePoint = null;
		private IPlane plane = null;
		private List<ITrimmedCurve> projectedCurves = new List<ITrimmedCurve>();
		private List<ITrimmedCurve> projectedCrossHairCurves = new List<ITrimmedCurve>();
		private List<ITrimmedCurve> crossHairCurves = new List<ITrimmedCurve>();

		public HolePreviewUIObject( UIObject parent, NominalHoleCreationInfo creationInfo )
			: this( parent, creationInfo, null, Point3D.Origin, null, null, false )
		{
		}

		/// <summary>
		/// addToUIObject builds the preview curves at once (a placed hole); without it they are
		/// built when a position is given.
		/// </summary>
		public HolePreviewUIObject( UIObject parent, NominalHoleCreationInfo creationInfo, INominalFace nomFace, Point3D point,
			Point3D? planePoint, IPlane plane, bool addToUIObject )
			: base( parent, new List<ITrimmedCurve>(), true )
		{
			this.creationInfo = creationInfo;
			this.nomFace = nomFace;
			this.point = point;
			this.planePoint = planePoint;
			this.plane = plane;
			if( addToUIObject )
				UpdatePreviewCurves();
		}

		/// <summary>
		/// Resets the face and point on the object
		/// Making the preview invalid
		/// </summary>
		public void Clear()
		{
			this.nomFace = null;
			this.point = Point3D.Origin;
		}

		public override IInteractionContext CurrentContext
		{
			get
			{
				// When a tool is active, its own context is used and the base context is only a
				// fallback.
				if( ( ( IHostWindow )Window ).ActiveTool == null )
					return base.CurrentContext;

				return ( ( IHasCurrentContext )( ( IHostWindow )Window ).ActiveTool ).CurrentContext ?? base.CurrentContext;
			}
		}

		/// <summary>
		/// Forms the sketch on the object based on its internal parameters
		/// </summary>
		private void UpdatePreviewCurves()
		{
			// Clear existing
			TrimmedCurves.Clear();
			this.crossHairCurves.Clear();
			this.projectedCurves.Clear();
			this.projectedCrossHairCurves.Clear();

			// Do not update preview things while undo or redo is rolling
			if( UndoManagerBase.Instance.IsRolling )
				return;

			// If there's no face then quit
			if( this.nomFace == null )
				return;

			// Generate normal or plane line
			ILine line;
			// Both the plane point and the plane must be set to project; UpdatePosition clears
			// both, so a preview placed on a face never keeps an old plane.
			if( this.planePoint != null && this.plane != null ) // projected is this obj exists
			{
				line = new Line( this.planePoint.Value, this.plane.DirZ );
				// Get the preview curves for feature circles
				double maxRadius;
				TrimmedCurves.AddRange( CreateCirclePreviewCurves( line, this.creationInfo, out maxRadius ) );
				this.crossHairCurves.AddRange( CreateCrossHairCurves( line, this.plane.Surface, maxRadius ) );

				// The projection runs inside a Transaction because it reaches into the master body
				// of the face.
				using( new Transaction() )
				{
					var master = Occurrence.GetMaster( this.nomFace );
					// The face may sit in an occurrence, so curves go into master space before
					// projection and come back through the inverse afterwards.
					Matrix transToMaster = TransformOcc.GetTransformFromMaster( ( IEvaluation )this.nomFace ).Inverse;
					// transform curves to master space
					List<ITrimmedCurve> masterTrimmedCurves = new List<ITrimmedCurve>( this.TrimmedCurves.Count );
					masterTrimmedCurves.AddRange( this.TrimmedCurves.Select( trimmedCurve => TrimmedCurve.Create( trimmedCurve, transToMaster ) ) );
					// get direction and move it to master's coord 
					var projectionVector = transToMaster * this.plane.DirZ;
					// project the curves onto the master body
					foreach( IEdge edge in DefaultModeler.Modeler.GetProjectedCurves( masterTrimmedCurves, projectionVector, ( ( IBodyForm )master.Parent.Form ).Body, default( ImprintOptionsStruct ), null ) )
					{
						this.projectedCurves.Add( TrimmedCurve.Create( edge, transToMaster.Inverse ) );
					}
				}
			}
			else
			{
				// Without a plane the hole axis is the face normal at the picked point.
				line = FaceGeometry.NormalLine( this.nomFace.ModelerFace, this.point );
				// Get the preview curves for feature circles
				double maxRadius;
				TrimmedCurves.AddRange( CreateCirclePreviewCurves( line, this.creationInfo, out maxRadius ) );
				this.crossHairCurves.AddRange( CreateCrossHairCurves( line, this.nomFace.ModelerFace.Surface, maxRadius ) );
			}
		}

		/// <summary>
		/// Creates the preview curves for the feature circles
		/// </summary>
		/// <param name="normalLine"></param>
		/// <param name="creationInfo"></param>
		/// <param name="maxRadius"></param>
		/// <returns></returns>
		private static ICollection<ITrimmedCurve> CreateCirclePreviewCurves( ILine normalLine, NominalHoleCreationInfo creationInfo, out double maxRadius )
		{
			var curves = new List<ITrimmedCurve>();

			// Hole boundary
			curves.Add( TrimmedCurve.Create( new Circle( normalLine.Origin, normalLine.Direction, creationInfo.HoleRadius ) ) );
			// maxRadius starts at the hole radius and grows to the largest countersink or
			// counterbore radius, so the cross-hairs clear the widest rim.
			maxRadius = creationInfo.HoleRadius;

			// Countersink/counterbore boundaries
			if( creationInfo.CountersinkRadius != null )
			{
				curves.Add( TrimmedCurve.Create( new Circle( normalLine.Origin, normalLine.Direction, creationInfo.CountersinkRadius.Value ) ) );
				maxRadius = System.Math.Max( maxRadius, creationInfo.CountersinkRadius.Value );
			}
			if( creationInfo.CounterboreRadius != null )
			{
				curves.Add( TrimmedCurve.Create( new Circle( normalLine.Origin, normalLine.Direction, creationInfo.CounterboreRadius.Value ) ) );
				maxRadius = System.Math.Max( maxRadius, creationInfo.CounterboreRadius.Value );
			}

			return curves;
		}

		/// <summary>
		/// Creates the cross-hair preview curves for the feature circles
		/// </summary>
		/// <param name="normalLine"></param>
		/// <param name="surface"></param>
		/// <param name="maxRadius"></param>
		/// <returns></returns>
		private static ICollection<ITrimmedCurve> CreateCrossHairCurves( ILine normalLine, ISurface surface, double maxRadius )
		{
			// Get u,v params of the face
			ISurfaceEvaluation surfaceEval = surface.ProjectPoint( normalLine.Origin );
			double u = surfaceEval.Param.U;
			double v = surfaceEval.Param.V;

			// Get the u-param and v-param curves form the surface
			ITrimmedCurve uParamCurve = surface.GetUParamCurve( v );
			ITrimmedCurve vParamCurve = surface.GetVParamCurve( u );

			// Get params on the curves
			double uCurveParam = uParamCurve.ProjectPoint( normalLine.Origin ).Param;
			double vCurveParam = vParamCurve.ProjectPoint( normalLine.Origin ).Param;

			// Get cross-hair curves within hole
			double len = .25 * maxRadius;
			ITrimmedCurve uHairCurve = TrimmedCurve.Create( uParamCurve.Curve, new Interval( uCurveParam - len, uCurveParam + len ) );
			ITrimmedCurve vHairCurve = TrimmedCurve.Create( vParamCurve.Curve, new Interval( vCurveParam - len, vCurveParam + len ) );

			// Make many curves
			var curves = new List<ITrimmedCurve>();
			// uHairCurve and vHairCurve are each added once, so the list holds six curves.
			curves.Add( uHairCurve );
			curves.Add( vHairCurve );

			// Get cross-hair curves outside hole
			double gap = .2 * maxRadius;
			double outerLen = 1.75 * maxRadius;
			ITrimmedCurve uHairCurveMinus = TrimmedCurve.Create( uParamCurve.Curve, new Interval( uCurveParam - outerLen, uCurveParam - len - gap ) );
			ITrimmedCurve uHairCurvePlus = TrimmedCurve.Create( uParamCurve.Curve, new Interval( uCurveParam + len + gap, uCurveParam + outerLen ) );
			ITrimmedCurve vHairCurveMinus = TrimmedCurve.Create( vParamCurve.Curve, new Interval( vCurveParam - outerLen, vCurveParam - len - gap ) );
			ITrimmedCurve vHairCurvePlus = TrimmedCurve.Create( vParamCurve.Curve, new Interval( vCurveParam + len + gap, vCurveParam + outerLen ) );
			curves.AddRange( new[] { uHairCurveMinus, uHairCurvePlus, vHairCurveMinus, vHairCurvePlus } );

			return curves;
		}

		/// <summary>
		/// Places the preview on a face, projected from a point on a plane
		/// </summary>
		public void UpdateOffFacePosition( INominalFace nomFace, Point3D point, Point3D planePoint, IPlane plane )
		{
			// Nothing is rebuilt when the face and point are unchanged, even if the plane point or
			// plane have changed.
			if( nomFace == this.nomFace && point == this.point )
				return;

			this.nomFace = nomFace;
			this.point = point;
			this.planePoint = planePoint;
			this.plane = plane;
			UpdatePreviewCurves();
		}

		/// <summary>
		/// Places the preview at a point on a face
		/// </summary>
		public void UpdatePosition( INominalFace nomFace, Point3D point )
		{
			if( nomFace == this.nomFace && point == this.point )
				return;

			this.nomFace = nomFace;
			this.point = point;
			this.planePoint = null;
			this.plane = null;
			UpdatePreviewCurves();
		}

		public INominalFace Face
		{
			get
			{
				return this.nomFace;
			}
		}

		public Point3D Point
		{
			get
			{
				return this.point;
			}
		}

		public Point3D? PlanePoint
		{
			get
			{
				return this.planePoint;
			}
		}

		public Direction? OverrideDirection
		{
			get
			{
				if( this.plane == null )
					return null;

				return this.plane.DirZ;
			}
		}

		public override SelectionHit GetFirstHit( IGraphics graphics, ICursorRay cursorRay )
		{
			// The preview can only be hit for selection while Control is held; otherwise picks
			// pass through to the geometry below it.
			if( ModifierKeyHelper.IsPressed( Keys.Control ) )
				return base.GetFirstHit( graphics, cursorRay );

			return SelectionHit.Empty;
		}

		public override bool Render( IGraphics graphics, double pixelSize, bool highlight )
		{
			// Creation info is re-read from the ribbon on every render, so a size change in the
			// ribbon shows in the next frame without a new position.
			this.creationInfo = HoleRibbonManager.Instance.CreationInfo;
			// Curves are rebuilt on every render, not only when the position changes.
			UpdatePreviewCurves();
			base.Render( graphics, pixelSize, highlight );

			Color crossHairColor = Color.FromArgb( 100, Color.Black );
			foreach( ITrimmedCurve curve in this.crossHairCurves )
			{
				graphics.DrawPolyline( curve.GetPolyline( ( PolylineAccuracy )GraphicsSceneContext.TessellationQuality ), false, crossHairColor, 1f );
			}

			AbstractCurvePreviewUIObject.RenderCurves( this.projectedCurves, graphics, pixelSize, highlight, Selected, 0.4 );

			Color projectedCrossHairColor = Color.FromArgb( 40, Color.Black );
			foreach( ITrimmedCurve curve in this.projectedCrossHairCurves )
			{
				graphics.DrawPolyline( curve.GetPolyline( ( PolylineAccuracy )GraphicsSceneContext.TessellationQuality ), false, projectedCrossHairColor, 1f );
			}

			return true;
		}

		public HolePreviewUIObject Clone()
		{
			// The clone has no parent, and its last argument is true, unlike the public
			// constructor, which passes false.
			return new HolePreviewUIObject( null, this.creationInfo, this.nomFace, this.point, this.planePoint, this.plane, true );
		}

		object System.ICloneable.Clone()
		{
			return Clone();
		}
	}
}
