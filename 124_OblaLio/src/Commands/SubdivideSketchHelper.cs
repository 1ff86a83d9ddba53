using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
	public static class SubdivideSketchHelper
	{
		/// <summary>
		/// Create the modeler surface that represents the layout surface built from trimmedCurves
		/// which lie in sectionPlane.  The surface extents are as bigger than sizeBox.
		/// </summary>
		/// <param name="sectionPlane">The section plane.</param>
		/// <param name="box">The bounding box.</param>
		/// <param name="trimmedCurves">The trimmed curves.</param>
		/// <param name="curvesToEdges"> map the trimmedCurves to edges with the offset vector of the trimmed curves</param>
		/// <returns>
		/// The layout surface for the section plane
		/// </returns>
		public static ISolidBody CreateModelerLayoutSurface(IPlane sectionPlane, Box box, ICollection<ITrimmedCurve> trimmedCurves, out IMultiValueDictionary<ITrimmedCurve, IEdge> curvesToEdges)
		{
			IDictionary<ITrimmedCurve, IntervalSet> trimmedCurvesToEdgesSplitLocations;
			return ModelerSubdivideSketchHelper.CreateModelerLayoutSurface(sectionPlane, box, trimmedCurves, null, false, out curvesToEdges, out trimmedCurvesToEdgesSplitLocations);
		}

		
		/// <summary>
		/// Results are produced lazily, one entry per visible non-layout body, even when none of
		/// its faces coincide with the surface.
		/// </summary>
		public static IEnumerable<KeyValuePair<INominalBody, ICollection<INominalFace>>> GetAffectedFaces( IPart part, Geometry.ISurface masterSurface, IHasVisualOverride visualOverride )
		{
			foreach ( INominalBody parentBody in part.Bodies )
			{
				//skip this body if it is a Layout Tool
				if (parentBody.Type != DesignBodyType.Layout && AppearanceHelper.IsVisible(parentBody, visualOverride))
				{
					// get the master of the body that we want to analyze.
					INominalBody body = parentBody.GetMaster();

					// get all coincident faces that will be split.
					INominalFace[] affectedFaces =
						body.Faces.Where( f => GeometryComparisonHelper.CoincidentForms( f.ModelerFace, masterSurface ) ).ToArray();

					yield return
						new KeyValuePair<INominalBody, ICollection<INominalFace>>( body, affectedFaces );
				}
			}
		}
	}
}
