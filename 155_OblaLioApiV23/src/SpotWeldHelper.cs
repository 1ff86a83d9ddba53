#region Using directives

using System.Collections.Generic;
using System.Linq;

using OblaLio.Api.V23;
using OblaLio.Collections;
using OblaLio.Geometry;
using SCG = OblaLio.Geometry;
using APIG = OblaLio.Api.V23.Geometry;

#endregion

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Builds the public SpotWeld values from the internal weld geometry of a spot-weld feature.
    /// </summary>
    internal static class SpotWeldHelper
    {
        /// <summary>
        /// One SpotWeld is made per weld pair that has at least one mating point; pairs with a null
        /// or empty second list are skipped.
        /// </summary>
        public static ICollection<SpotWeld> GetSpotWelds(ISpotWeld spotWeld)
        {
            LazyList<SpotWeld> spotWeldList = new LazyList<SpotWeld>();

            IEvalContext context = ((IEvaluation)spotWeld).Context;
            foreach (var weldPair in spotWeld.Geometry.WeldPairs)
            {
                if (weldPair.Second != null
                    && weldPair.Second.Length > 0)
                {
                    // Each weld gets its own map from face to weld point. The first point and
                    // every mating point add one entry each.
                    Dictionary<IDesignFace, APIG.SurfaceEvaluation> desFaceToSurfaceEval = new Dictionary<IDesignFace, APIG.SurfaceEvaluation>();
                    AddWeldPoint(desFaceToSurfaceEval, weldPair.First, context);

                    var others = weldPair.Second;
                    foreach (var other in others)
                    {
                        AddWeldPoint(desFaceToSurfaceEval, other, context);
                    }

                    spotWeldList.Add(new SpotWeld(desFaceToSurfaceEval));
                }
            }

            return spotWeldList.List;
        }

        /// <summary>
        /// Dictionary.Add throws when two points of one weld lie on the same design face, so each
        /// face may appear only once per weld.
        /// </summary>
        private static void AddWeldPoint(Dictionary<IDesignFace, APIG.SurfaceEvaluation> desFaceToSurfaceEval, SpotWeldPoint weldPoint, IEvalContext context)
        {
            IDesignFace desFace = DesignFaceGeneral.Wrap(weldPoint.GetNominalFace(context));
            // The internal evaluation is rebuilt from the stored UV, location and normal rather
            // than by evaluating the surface again.
            SCG.SurfaceEvaluation surfEval = new OblaLio.Geometry.SurfaceEvaluation(weldPoint.UV, weldPoint.Location,
                weldPoint.SurfaceNormal);
            desFaceToSurfaceEval.Add(desFace, new APIG.SurfaceEvaluation(desFace.Shape.Geometry, surfEval));
        }
    }
}
