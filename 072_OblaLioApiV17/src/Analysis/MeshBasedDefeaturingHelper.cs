namespace OblaLio.Api.V17.Analysis
{
	/// <summary>
	/// Converts mesh based defeaturing modes between the internal nullable type and the public enum
	/// (as V19's); null or an unlisted value reads as AutomaticallyDetermined.
	/// </summary>
	static class MeshBasedDefeaturingHelper
	{
		public static MeshBasedDefeaturing ToExternal( this MeshBasedDefeaturingType? meshBasedDefeaturing )
		{
			if( !meshBasedDefeaturing.HasValue ) return MeshBasedDefeaturing.AutomaticallyDetermined;
			switch( meshBasedDefeaturing.Value )
			{
				case MeshBasedDefeaturingType.AutomaticallyDetermined: return MeshBasedDefeaturing.AutomaticallyDetermined;
				case MeshBasedDefeaturingType.UserDefined: return MeshBasedDefeaturing.UserDefined;
				case MeshBasedDefeaturingType.Off: return MeshBasedDefeaturing.Off;
				default: return MeshBasedDefeaturing.AutomaticallyDetermined;
			}
		}

		public static MeshBasedDefeaturingType ToInternal( this MeshBasedDefeaturing meshBasedDefeaturingValue )
		{
			switch( meshBasedDefeaturingValue )
			{
				case MeshBasedDefeaturing.AutomaticallyDetermined: return MeshBasedDefeaturingType.AutomaticallyDetermined;
				case MeshBasedDefeaturing.UserDefined: return MeshBasedDefeaturingType.UserDefined;
				case MeshBasedDefeaturing.Off: return MeshBasedDefeaturingType.Off;
				default: return MeshBasedDefeaturingType.AutomaticallyDetermined;
			}
		}
	}
}
