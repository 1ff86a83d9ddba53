/*
 * Names a block edge split point by value so it can be found again in a blocking. It stores the
 * blocking's moniker, the start and end vertex numbers of the edge and the point's index. Resolve
 * first resolves the blocking, then scans its edges for one whose start and end vertex numbers
 * match in that order, and returns that edge's split point with the stored index. ResolveSurvivors
 * runs the same search on each surviving blocking. Equality, hashing and retyping all use the same
 * four values.
 */
using System;
using OblaLio;
using OblaLio.BlockModeler;
using OblaLio.Collections;

namespace OblaLio
{
	[Serializable]
	public class BlockEdgePointMoniker<TEvaluation> : IMoniker<TEvaluation>
							   where TEvaluation : class, IEvaluation
	{
		private readonly IMoniker<IBlocking> blockingMoniker;
		private readonly int startVertexNumber;
		private readonly int endVertexNumber;
		private readonly int index;

		public BlockEdgePointMoniker( IMoniker<IBlocking> blockingMoniker, int startVertexNumber, int endVertexNumber, int index )
		{
			this.blockingMoniker = blockingMoniker;
			this.startVertexNumber = startVertexNumber;
			this.endVertexNumber = endVertexNumber;
			this.index = index;
		}
		protected BlockEdgePointMoniker()
		{
		}

		public override string ToString()
		{
			return String.Format( @"BlockEdgePointMoniker: blockingMoniker {{{0}}}, EdgePoint {{{1} {2} {3}}}",
				blockingMoniker, startVertexNumber, endVertexNumber, index );
		}

		public override bool Equals( object obj )
		{
			BlockEdgePointMoniker<TEvaluation> other = obj as BlockEdgePointMoniker<TEvaluation>;
			if( other == null )
				return false;

			// Vertex order matters: an edge with start and end swapped gives an unequal moniker.
			// The type test also means monikers with different TEvaluation types are never equal.
			return other.blockingMoniker.Equals( this.blockingMoniker ) &&
				other.startVertexNumber == this.startVertexNumber &&
				other.endVertexNumber == this.endVertexNumber &&
				other.index == this.index;
		}

		public override int GetHashCode()
		{
			// The XOR keeps the hash consistent with Equals but loses order: start 3, end 5 and
			// start 5, end 3 hash alike, because an int hashes to itself and 3^5 == 5^3, while
			// Equals still tells them apart.
			return this.blockingMoniker.GetHashCode() ^
				this.startVertexNumber.GetHashCode() ^
				this.endVertexNumber.GetHashCode() ^
				this.index.GetHashCode();
		}

		public TEvaluation Resolve( IEvalContext context )
		{
			IBlocking blocking = this.blockingMoniker.Resolve( context );
			// A blocking that no longer resolves gives null rather than an exception.
			if( blocking == null )
				return default( TEvaluation );

			return this.GetBlockEdgePointForBlocking( blocking );
		}

		private TEvaluation GetBlockEdgePointForBlocking( IBlocking blocking )
		{
			// If a matching edge lacks a point with the index, the scan goes on to later edges
			// with the same vertex numbers; null comes back only when none matches. The as cast
			// also gives null when the found point isn't a TEvaluation.
			foreach( IBlockEdge edge in blocking.BlockEdges )
			{
				if( edge.StartVertex.HexaNumber == startVertexNumber &&
					edge.EndVertex.HexaNumber == endVertexNumber )
				{
					foreach( IBlockEdgePoint pnt in edge.EdgeSplitPoints )
					{
						if( pnt.Index == this.index )
						{
							return pnt as TEvaluation;
						}
					}
				}
			}
			return default( TEvaluation );
		}

		public System.Collections.Generic.ICollection<TEvaluation> ResolveSurvivors( IEvalContext context )
		{
			// Each surviving blocking goes through the same edge-and-index search that Resolve
			// uses.
			return CollectionHelper.ConvertAll<IBlocking, TEvaluation>( this.blockingMoniker.ResolveSurvivors( context ),
				                                                        new Converter<IBlocking, TEvaluation>( this.GetBlockEdgePointForBlocking ) );
		}

		IEvaluation IMoniker.Resolve( IEvalContext context )
		{
			throw new NotImplementedException();
		}

		System.Collections.Generic.ICollection<IEvaluation> IMoniker.ResolveSurvivors( IEvalContext context )
		{
			throw new NotImplementedException();
		}

		public bool IsDirectlyResolvable( IDocument doc, IDefinition def )
		{
			throw new NotImplementedException();
		}

		public bool ResolvesTo( IEvaluation eval )
		{
			throw new NotImplementedException();
		}

		public bool HasInterDocRelationship => throw new NotImplementedException();

        public InterDocRelationship InterDocRelationship => throw new NotImplementedException();

        public bool SupportsMonikerSurvivors => throw new NotImplementedException();

        public bool IsResolvable( IDocument doc, IDefinition def )
		{
			// Only the blocking is checked, so this can answer true while Resolve still returns
			// null because the edge or point is gone.
			return this.blockingMoniker.IsResolvable( doc, def );
		}

		/// <summary>
		/// Gives this moniker class with the other evaluation type and the same edge point data.
		/// </summary>
		public IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
			where TOtherEvaluation : class, IEvaluation
		{
			// Carries all four values unchanged, so the result names the same point under the
			// other evaluation type.
			return new BlockEdgePointMoniker<TOtherEvaluation>( blockingMoniker, startVertexNumber, endVertexNumber, index );
		}

		public bool IsCanonical => true;
	}
}
