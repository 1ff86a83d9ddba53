




/*
 * Extension methods convert blocking decomposition values between the nullable internal
 * BlockingDecompositionType and the public BlockingDecomposition enum. The two directions differ
 * on values they do not list: ToExternal falls back to Automatic, while ToInternal falls back to
 * Unknown.
 */
namespace OblaLio.Api.V17.Analysis
{
	static class BlockingDecompositionHelper
	{
		public static BlockingDecomposition ToExternal( this BlockingDecompositionType? blockingDecomposition )
		{ 
			// A null internal value is reported as Automatic, the same result as the default
			// branch.
			if( !blockingDecomposition.HasValue ) return BlockingDecomposition.Automatic;
			switch( blockingDecomposition.Value ) 
			{
				case BlockingDecompositionType.Automatic: return BlockingDecomposition.Automatic;
				case BlockingDecompositionType.Standard: return BlockingDecomposition.Standard;
				case BlockingDecompositionType.StandardMapped: return BlockingDecomposition.StandardMapped;
				case BlockingDecompositionType.StandardSwept: return BlockingDecomposition.StandardSwept;
				case BlockingDecompositionType.Aggressive: return BlockingDecomposition.Aggressive;
				case BlockingDecompositionType.Free: return BlockingDecomposition.Free;
				case BlockingDecompositionType.BoundingBox: return BlockingDecomposition.BoundingBox;
				case BlockingDecompositionType.Load: return BlockingDecomposition.Load;
				// BlockingDecompositionType.Unknown is not listed, so it lands here; Unknown
				// therefore becomes Automatic and comes back as Automatic, not Unknown.
				default: return BlockingDecomposition.Automatic;
			}
		}

		public static BlockingDecompositionType ToInternal( this BlockingDecomposition blockingDecompositionValue )
		{
			switch( blockingDecompositionValue )
			{
				case BlockingDecomposition.Automatic: return BlockingDecompositionType.Automatic;
				case BlockingDecomposition.Standard: return BlockingDecompositionType.Standard;
				case BlockingDecomposition.StandardMapped: return BlockingDecompositionType.StandardMapped;
				case BlockingDecomposition.StandardSwept: return BlockingDecompositionType.StandardSwept;
				case BlockingDecomposition.Aggressive: return BlockingDecompositionType.Aggressive;
				case BlockingDecomposition.Free: return BlockingDecompositionType.Free;
				case BlockingDecomposition.BoundingBox: return BlockingDecompositionType.BoundingBox;
				case BlockingDecomposition.Load: return BlockingDecompositionType.Load;
				// A public value outside the listed members, such as an integer cast to the enum,
				// becomes Unknown instead of Automatic.
				default: return BlockingDecompositionType.Unknown;
			}
		}

	}
}
