




/*
 * Extension methods convert midside-node choices between the nullable internal MidsideNodesType
 * and the public MidsideNodes enum. Both directions fall back to Dropped.
 */
namespace OblaLio.Api.V17.Analysis
{
	static class MidsideNodesHelper
	{
		public static MidsideNodes ToExternal( this MidsideNodesType? midsideNodes )
		{ 
			// Null and the default branch both give Dropped, so a missing value cannot be told
			// apart from an explicit Dropped.
			if( !midsideNodes.HasValue ) return MidsideNodes.Dropped;
			switch( midsideNodes.Value ) 
			{
				case MidsideNodesType.Dropped: return MidsideNodes.Dropped;
				case MidsideNodesType.Kept: return MidsideNodes.Kept;
				case MidsideNodesType.BasedOnPhysics: return MidsideNodes.BasedOnPhysics;
				default: return MidsideNodes.Dropped;
			}
		}

		public static MidsideNodesType ToInternal( this MidsideNodes midsideNodesValue )
		{
			switch( midsideNodesValue )
			{
				case MidsideNodes.Dropped: return MidsideNodesType.Dropped;
				case MidsideNodes.Kept: return MidsideNodesType.Kept;
				case MidsideNodes.BasedOnPhysics: return MidsideNodesType.BasedOnPhysics;
				// There is no Unknown here: an unlisted public value becomes Dropped.
				default: return MidsideNodesType.Dropped;
			}
		}

	}
}
