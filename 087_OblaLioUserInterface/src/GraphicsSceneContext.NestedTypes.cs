/*
 * Declares types nested in the scene context: an enum of facet writer kinds, a parameterless drag
 * callback type, a struct bundling mesh arrays, colors and rendering data for a debug facet, and a
 * start/end integer pair.
 */
using DxWrapper;
using OblaLio;
using OblaLio.SheetMetal;
using System.Drawing;

namespace OblaLio.UserInterface
{
	public partial class GraphicsSceneContext : DisposableWithNotify, IGraphicsSceneContext, ISheetMetalTextEvent, IBodyFacetingProxy, IVisualDebug
	{
		public enum FacetsWriterType
		{
			Package,
			Xaml,
			WebLink,
			LiveReview,
			PartFacets,
			V1
		}

		/// <summary>
		/// Handlers receive no arguments, so no drag position or state comes with the event itself.
		/// </summary>
		public delegate void MouseDragEventHandler();

		internal struct VisualDebugFacet
		{
			internal Vector3f[] vertices;

			internal Vector3f[] normals;

			internal int[] indices;

			internal ConnectedMesh connectedMesh;

			internal Color facetColor;

			internal Color edgeColor;

			internal MeshRenderingSet faceSet;

			internal MeshRenderingRun[] faceRuns;
		}

		internal struct ContactPairRange
		{
			internal int start;

			internal int end;
		}
	}
}
