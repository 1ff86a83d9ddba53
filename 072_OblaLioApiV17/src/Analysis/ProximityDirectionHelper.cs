namespace OblaLio.Api.V17.Analysis
{
	/// <summary>
	/// Converts proximity directions between the internal nullable type and the public enum (as
	/// V19's); null or an unlisted value reads as Automatic.
	/// </summary>
	static class ProximityDirectionHelper
	{
		public static ProximityDirection ToExternal( this ProximityDirectionType? proximityDirection )
		{
			if( !proximityDirection.HasValue ) return ProximityDirection.Automatic;
			switch( proximityDirection.Value )
			{
				case ProximityDirectionType.Automatic: return ProximityDirection.Automatic;
				case ProximityDirectionType.Outwards: return ProximityDirection.Outwards;
				case ProximityDirectionType.Inwards: return ProximityDirection.Inwards;
				case ProximityDirectionType.Both: return ProximityDirection.Both;
				default: return ProximityDirection.Automatic;
			}
		}

		public static ProximityDirectionType ToInternal( this ProximityDirection proximityDirectionValue )
		{
			switch( proximityDirectionValue )
			{
				case ProximityDirection.Automatic: return ProximityDirectionType.Automatic;
				case ProximityDirection.Outwards: return ProximityDirectionType.Outwards;
				case ProximityDirection.Inwards: return ProximityDirectionType.Inwards;
				case ProximityDirection.Both: return ProximityDirectionType.Both;
				default: return ProximityDirectionType.Automatic;
			}
		}
	}
}
