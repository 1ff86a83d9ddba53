namespace OblaLio.Api.V17.Analysis
{
	/// <summary>
	/// Converts size functions between the internal nullable type and the public enum (as V19's);
	/// the four members map one to one, null or an unlisted value gives null.
	/// </summary>
	static class SizeFunctionTypeHelper
	{
		public static SizeFunction? ToExternal( this SizeFunctionType? sizeFunction )
		{
			if( !sizeFunction.HasValue ) return null;
			switch( sizeFunction.Value )
			{
				case SizeFunctionType.Curvature: return SizeFunction.Curvature;
				case SizeFunctionType.Proximity: return SizeFunction.Proximity;
				case SizeFunctionType.CurvatureAndProximity: return SizeFunction.CurvatureAndProximity;
				case SizeFunctionType.Fixed: return SizeFunction.Fixed;
				default: return null;
			}
		}

		public static SizeFunctionType? ToInternal( this SizeFunction? sizeFunction )
		{
			if( !sizeFunction.HasValue ) return null;
			switch( sizeFunction.Value )
			{
				case SizeFunction.Curvature: return SizeFunctionType.Curvature;
				case SizeFunction.Proximity: return SizeFunctionType.Proximity;
				case SizeFunction.CurvatureAndProximity: return SizeFunctionType.CurvatureAndProximity;
				case SizeFunction.Fixed: return SizeFunctionType.Fixed;
				default: return null;
			}
		}
	}
}
