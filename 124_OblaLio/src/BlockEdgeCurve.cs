/*
 * Holds the shape of one block edge: a curve type, a reversed flag, a polyline of points and an
 * integer array kept beside it, all fixed at construction. The constructor is private, so Create
 * is the only way to get one. Create builds the curve on the master edge and, when it was given an
 * edge occurrence, returns the matching occurrence of the new curve. Deleted state is read from
 * the parent edge rather than stored, and monikers come from BlockEdgeCurveMoniker.
 */
using OblaLio;
using OblaLio.BlockModeler;
using OblaLio.Geometry;

namespace OblaLio
{
	public class BlockEdgeCurve : ImplicitEvaluation<IBlockEdgeCurve>, IBlockEdgeCurve
	{
		private readonly HexaEdgeCurveType curveType;
		/// <summary>
		/// The arrays are kept by reference, not copied, so later changes to the caller's arrays
		/// show through PolyLine and PolyLineDimensions.
		/// </summary>
		private readonly Point3D[] polyLine;
		private readonly int[] polyLineDims;
		private readonly bool reversed;

		private BlockEdgeCurve( IBlockEdge parent, HexaEdgeCurveType curveType, bool reversed, Point3D[] polyLine, int[] polyLineDims )
			: base( parent )
		{
			this.curveType = curveType;
			this.polyLine = polyLine;
			this.polyLineDims = polyLineDims;
            this.reversed = reversed;
		}

		public static IBlockEdgeCurve Create( IBlockEdge parent, HexaEdgeCurveType curveType, bool reversed, Point3D[] polyLine, int[] polyLineDims )
		{
			Argument.IsNotNull( "parent", parent );

			// An occurrence parent is swapped for its master, so the curve is always built on the
			// master edge; the occurrence is kept to map the result back below.
			IBlockEdgeOcc parentOccurrence = parent as IBlockEdgeOcc;
			if( parentOccurrence != null )
				parent = parentOccurrence.Master;

			IBlockEdgeCurve curve = new BlockEdgeCurve( parent, curveType, reversed, polyLine, polyLineDims );

			if( parentOccurrence != null )
				curve = parentOccurrence.GetEquivalentOccurrence( curve );

			return curve;

		}

        /// <summary>
        /// The edge to which this curve belongs.
        /// </summary>
        public IBlockEdge Parent => (IBlockEdge)base.Parent;

		public HexaEdgeCurveType HexaCurveType => curveType;

		public bool Reversed => reversed;

		public Point3D[] PolyLine => polyLine;

		public int[] PolyLineDimensions => polyLineDims;

		public override void Delete()
		{
		}

		/// <summary>
		/// The cast requires the parent edge to implement IDeleteStateProvider, or
		/// InvalidCastException is thrown.
		/// </summary>
		public bool IsDeleted => ((IDeleteStateProvider)Parent).IsDeleted;

		protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>( IEvalContext sourceContext )
		{
			return new BlockEdgeCurveMoniker<TEvaluation>();
		}

		public sealed override IOccurrence CreateOccurrence( IInstance instance )
		{
			// Any IInstance that isn't an ITransformInstance makes this cast throw
			// InvalidCastException.
			return new BlockEdgeCurveOcc( (ITransformInstance)instance, this );
		}

		public IMoniker<IBlockEdgeCurve> GetTargetMoniker( IEvalContext sourceContext )
		{
			return GetMoniker<IBlockEdgeCurve>( sourceContext );
		}
	}
}
