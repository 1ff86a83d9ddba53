namespace OblaLio.Api.V17.Analysis
{
	/// <summary>
	/// Converts element shapes between the internal nullable type and the public enum (as V19's):
	/// the five public shapes map one to one, anything else reads and writes as null.
	/// </summary>
	static class ElementShapeHelper
	{
		public static ElementShape? ToExternal( this ElementShapeType? elementType )
		{
			if( !elementType.HasValue ) return null;
			switch( elementType.Value )
			{
				case ElementShapeType.Mapped: return ElementShape.AllQuad;
				case ElementShapeType.Free: return ElementShape.QuadDominant;
				case ElementShapeType.FreeTriangles: return ElementShape.Triangle;
				case ElementShapeType.FreeTetrahedrons: return ElementShape.Tetrahedral;
				case ElementShapeType.MappedHexa: return ElementShape.Hexahedral;
				default: return null;
			}
		}

		public static ElementShapeType? ToInternal( this ElementShape? elementShape )
		{
			if( !elementShape.HasValue ) return null;
			switch( elementShape.Value )
			{
				case ElementShape.AllQuad: return ElementShapeType.Mapped;
				case ElementShape.QuadDominant: return ElementShapeType.Free;
				case ElementShape.Triangle: return ElementShapeType.FreeTriangles;
				case ElementShape.Tetrahedral: return ElementShapeType.FreeTetrahedrons;
				case ElementShape.Hexahedral: return ElementShapeType.MappedHexa;
				default: return null;
			}
		}
	}
}
