/*
 * Builds the common part of diameter and radial dimensions: it tracks one measured geometry,
 * ItemA, and shapes the straight curve a dimension draws across or out from a circle. ItemA is
 * read and written through the definition, so the dimension holds no state of its own beyond its
 * base. RecordUpdateState adds the update states of ItemA's determinants to the base states, so a
 * change to anything ItemA depends on is recorded for this dimension. The static helpers take a
 * circle's center, radius and optional plane and return a position instruction or a trimmed line
 * for rendering.
 */
using OblaLio.Geometry;

namespace OblaLio
{
   /// <summary>
   /// Base class for Diameter and Radial Dimensions
   /// </summary>
   public abstract class DiaRadDimension : Dimension, IDiaRadDimension
   {
      /// <summary>
      /// Declared with new, so a call through a Dimension-typed reference runs only the base method
      /// and does not add ItemA's determinants.
      /// </summary>
      public new void RecordUpdateState( IUpdateState state )
      {
         base.RecordUpdateState( state );

         // Determinants are looked up in this dimension's own Context, so the same ItemA can give
         // different states in different contexts.
         foreach ( IEvaluation eval in ItemA.Determinants( Context ) )
            state.AddState( eval.UpdateState );
      }

      public new void Update()
      {
         base.Update();
      }

      protected internal DiaRadDimension( IEvalContext context, IDiaRadDimensionDef def )
         : base( context, def )
      {
      }

      /// <summary>
      /// Returns a moniker typed as IDiaRadDimension and resolved against the caller's context
      /// rather than this dimension's Context.
      /// </summary>
      public new IMoniker<IDiaRadDimension> GetTargetMoniker( IEvalContext sourceContext )
      {
         return GetMoniker<IDiaRadDimension>( sourceContext );
      }

      public new IMoniker<IDiaRadDimension> Moniker
      {
         get { return GetMoniker<IDiaRadDimension>( Context ); }
      }

      public new IDiaRadDimensionDef Definition
      {
         get { return (IDiaRadDimensionDef)base.Definition; }
      }

      public IDerivedGeometry ItemA
      {
         get { return Definition.ItemA; }
         set { Definition.ItemA = value; }
      }

      /// <summary>
      /// Returns an AngleDimensionPosition built from the circle geometry and the requested text
      /// position.
      /// </summary>
      internal static IDimensionPosition MakePositionInstruction( IDiaRadDimensionGeometry geometry, Point3D textPosition )
      {
         return new AngleDimensionPosition( geometry, textPosition );
      }

      internal static ITrimmedCurve MakeDiameterDimensionCurve( IDiaRadDimensionGeometry geometry, Point3D drawThroughPoint )
      {
         // The line runs from the center toward the point the dimension should pass through.
         Direction direction = (drawThroughPoint - geometry.CenterPoint).Direction;

         // A draw-through point on the center gives no direction, so the circle's plane X axis is
         // used, or the global X axis if the geometry has no plane.
         if ( direction.IsZero )
         {
            IPlane plane;
            if ( geometry.TryGetPlane( out plane ) )
               direction = plane.DirX;
            else
               direction = Direction.DirX;
         }

         // The line starts on the circle opposite the draw-through side and is trimmed where it
         // reaches the near side. With center (0,0,0), radius 5 and draw-through point (10,0,0),
         // it runs from (-5,0,0) to (5,0,0).
         ILine line = new Line( geometry.CenterPoint - geometry.Radius * direction, direction );
         Interval interval = new Interval( 0, line.ProjectPoint( geometry.CenterPoint + geometry.Radius * direction ).Param );
         return new TrimmedCurve( line, interval );
      }


      internal static ITrimmedCurve MakeRadialDimensionCurve( IDiaRadDimensionGeometry geometry, Point3D drawThroughPoint )
      {
         Direction direction = (drawThroughPoint - geometry.CenterPoint).Direction;

         if ( direction.IsZero )
         {
            IPlane plane;
            if ( geometry.TryGetPlane( out plane ) )
               direction = plane.DirX;
            else
               direction = Direction.DirX;
         }

         // Unlike the diameter curve, this one starts at the center. With center (0,0,0), radius 5
         // and draw-through point (10,0,0), it runs from (0,0,0) to (5,0,0).
         ILine line = new Line( geometry.CenterPoint, direction );
         Interval interval = new Interval( 0, line.ProjectPoint( geometry.CenterPoint + geometry.Radius * direction ).Param );
         return new TrimmedCurve( line, interval );
      }

      /// <summary>
      /// Evaluations that are not IGeometric give false; the rest are passed to ItemA's own
      /// dependency check.
      /// </summary>
      public override bool IsDependentOn( IEvaluation eval )
      {
         var obj = eval as IGeometric;
         if ( obj == null ) return false;

         return ItemA.IsDependentOn( obj );
      }

      #region IDependencyTracker<IGeometry, IEvaluation> Members

      /// <summary>
      /// Each call builds a new one-element array holding the current ItemA.
      /// </summary>
      public override System.Collections.Generic.IList<IDerivedGeometry> Items
      {
         get { return new IDerivedGeometry[] { ItemA }; }
      }
      #endregion
  } //DiaRadDimension
}
