




/*
 * Extension methods convert the surface-mesher choice between the nullable internal
 * PatchConformingTriangleSurfaceMesherType and the public PatchConformingTriangleSurfaceMesher
 * enum. Each direction lists only AutomaticallyDetermined and AdvancingFront, and null or any
 * other value becomes AutomaticallyDetermined.
 */
namespace OblaLio.Api.V17.Analysis
{
	static class PatchConformingTriangleSurfaceMesherHelper
	{
		public static PatchConformingTriangleSurfaceMesher ToExternal( this PatchConformingTriangleSurfaceMesherType? patchConformingTriangleSurfaceMesher )
		{ 
			// Null gives AutomaticallyDetermined, the same result as the default branch.
			if( !patchConformingTriangleSurfaceMesher.HasValue ) return PatchConformingTriangleSurfaceMesher.AutomaticallyDetermined;
			switch( patchConformingTriangleSurfaceMesher.Value ) 
			{
				case PatchConformingTriangleSurfaceMesherType.AutomaticallyDetermined: return PatchConformingTriangleSurfaceMesher.AutomaticallyDetermined;
				case PatchConformingTriangleSurfaceMesherType.AdvancingFront: return PatchConformingTriangleSurfaceMesher.AdvancingFront;
				// Any internal value other than the two listed also gives AutomaticallyDetermined.
				default: return PatchConformingTriangleSurfaceMesher.AutomaticallyDetermined;
			}
		}

		public static PatchConformingTriangleSurfaceMesherType ToInternal( this PatchConformingTriangleSurfaceMesher patchConformingTriangleSurfaceMesherValue )
		{
			switch( patchConformingTriangleSurfaceMesherValue )
			{
				case PatchConformingTriangleSurfaceMesher.AutomaticallyDetermined: return PatchConformingTriangleSurfaceMesherType.AutomaticallyDetermined;
				case PatchConformingTriangleSurfaceMesher.AdvancingFront: return PatchConformingTriangleSurfaceMesherType.AdvancingFront;
				// An unlisted public value, such as an integer cast to the enum, becomes
				// AutomaticallyDetermined instead of an error.
				default: return PatchConformingTriangleSurfaceMesherType.AutomaticallyDetermined;
			}
		}

	}
}
