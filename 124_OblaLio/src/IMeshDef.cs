/*
 * The definition of a mesh. It holds the same facet colours, edge colour, styles and master
 * transform as IMesh, has copyable contents, and yields an evaluation for each context.
 */
using System;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio
{
	public interface IMeshDef : IDefinitionWithCopyContents, IHasLayerDef, IDefinition, ICloneable, IHasMasterColorDef, IHasFillStyleDef, IHasVisibilityDef, IHasMaterialDef, ITransformable
	{
		IMesh GetEvaluation(IEvalContext context);

		Pair<int, ColorValue>[] FacetColor { get; set; }

		int EdgeColor { get; set; }

		RenderingStyle RenderingStyle { get; set; }

		FinishStyle FinishStyle { get; set; }

		Matrix MasterTransform { get; }
	}
}
