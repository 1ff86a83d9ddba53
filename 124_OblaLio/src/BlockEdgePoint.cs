/*
 * Represents one split point on a block edge: a fixed index, plus a position and an integer
 * dimension that stay writable after creation. As with the edge curve, Create builds the point on
 * the master edge and maps it back to an occurrence when one was passed. The moniker records the
 * blocking's moniker, the start and end vertex numbers of the parent edge and the index.
 * BlockEdgePointMoniker later matches these values to find the point again.
 */
using System;
using OblaLio;
using OblaLio.BlockModeler;
using OblaLio.Geometry;

namespace OblaLio
{
	public class BlockEdgePoint : ImplicitEvaluation<IBlockEdgePoint>, IBlockEdgePoint
	{
		private readonly int index;

		private int dimension;
		private Point3D position;

		private BlockEdgePoint( IBlockEdge parent, Point3D position, int index, int dimension )
			: base( parent )
		{
			this.position = position;
			this.dimension = dimension;
			this.index = index;
		}

		public static IBlockEdgePoint Create( IBlockEdge parent, Point3D point, int index, int dimension )
		{
			Argument.IsNotNull( "parent", parent );

			// Building on the master edge and then asking the occurrence for its equivalent keeps
			// occurrence callers working with occurrence objects.
			IBlockEdgeOcc parentOccurrence = parent as IBlockEdgeOcc;
			if( parentOccurrence != null )
				parent = parentOccurrence.Master;

			IBlockEdgePoint _point = new BlockEdgePoint( parent, point, index, dimension );

			if( parentOccurrence != null )
				_point = parentOccurrence.GetEquivalentOccurrence( _point );

			return _point;

		}

		public IBlockEdge Parent => (IBlockEdge)base.Parent;

		public Point3D Position
		{
			get { return this.position; }
			set { this.position = value; }
		}

		public int Dimension
		{
			get { return this.dimension; }
			set { this.dimension = value; }
		}

		public int Index => this.index;

		public override void Delete()
		{
		}

		public bool IsDeleted => ((IDeleteStateProvider)Parent).IsDeleted;

		/// <summary>
		/// This always succeeds. The frame is placed at the current position with its axis along
		/// world Z, and transformations is the raw value -1 cast to the enum.
		/// </summary>
		public bool TryGetTransformFrame( out IFrame frame, out Transformations transformations )
		{
			Direction zDir = Direction.DirZ;
			frame = (IFrame)new Frame( this.Position, zDir );
			transformations = (Transformations)( -1 );
			return true;
		}

		protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>( IEvalContext sourceContext )
		{
			// An index is only unique within one edge, so the edge is named by its ordered vertex
			// numbers. A point with the same index on an edge with the same start and end vertices
			// in the same blocking gives an equal moniker.
			return new BlockEdgePointMoniker<TEvaluation>( this.Parent.Parent.GetTargetMoniker( sourceContext ),
				this.Parent.StartVertex.HexaNumber, this.Parent.EndVertex.HexaNumber, this.index );
		}

		public sealed override IOccurrence CreateOccurrence( IInstance instance )
		{
			return new BlockEdgePointOcc( (ITransformInstance)instance, this );
		}

		public IMoniker<IBlockEdgePoint> GetTargetMoniker( IEvalContext sourceContext )
		{
			return GetMoniker<IBlockEdgePoint>( sourceContext );
		}
	}
}
