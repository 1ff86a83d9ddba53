/*
 * Adapts a solid body to the IABrEvaluator interface so it can be served through the
 * MelmedexBRepEvaluator wrapper: the public class only builds the internal object and passes it to
 * the base constructor. The internal class holds the body and a local-to-world matrix and answers
 * just two queries, a mass property and a bounding range. Length, normal, position, projection and
 * tessellation requests throw, since they have no meaning for a whole body.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using Melmedex.Common.Interop.MelmedexBRep;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.CyroTra.BRep
{
    /// <summary>
    /// The evaluator class provides methods to obtain measurement and mass property information on a body.
    /// </summary>
    public class MelmedexBodyEvaluator : MelmedexBRepEvaluator
    {
        /// <summary>
        /// The matrix is used only by Range; MassProp works on the body as it is stored.
        /// </summary>
        public MelmedexBodyEvaluator(ISolidBody body, Matrix toWorldFromLocal) :
            base(new MelmedexBodyEvaluatorCOM(body, toWorldFromLocal))
        {
        }
    }

    /// <summary>
    /// The evaluator class provides methods to obtain measurement and mass property information on a body.
    /// </summary>
    internal class MelmedexBodyEvaluatorCOM : IABrEvaluator
    {
        private readonly ISolidBody _body;
        private readonly Matrix _toWorldFromLocal;

        public MelmedexBodyEvaluatorCOM(ISolidBody body, Matrix toWorldFromLocal)
        {
            _body = body;
            _toWorldFromLocal = toWorldFromLocal;
        }

        #region IABrEvaluator Members

        void IABrEvaluator.Length(double s1, double s2, out double dLen)
        {
            throw new Exception("Not applicable for Bodies.");
        }

        void IABrEvaluator.MassProp(out double massProp)
        {
            // When the blocking option is set, the result is zero rather than an exception.
            massProp = 0;

            if (IncubatorOptions.BlockingNoMassProp) return;

            // A body with no faces reports the summed length of its edges, so a faceless body with
            // no edges yields 0; the unit of the result changes with the branch taken.
            if (((IBodyWithFacesInternal)_body).Faces.Count == 0)
            {
                massProp += ((IBodyWithEdgesInternal)_body).Edges.Sum(bodyEdge => ((ITrimmedCurve)bodyEdge).Length);
            }
            else
            {
                // A closed body gets its value from TryGetMassProperties, while an open set of
                // faces reports the summed area of its faces instead.
                if (((IBodyWithFacesInternal) _body).IsClosedBody)
                {
                    // Only the first output of TryGetMassProperties is kept; the centre, the
                    // direction list and the last output are discarded, and its return value is
                    // ignored.
                    IList<Collections.Pair<double, Direction>> dummy;
                    Point3D dummyCOM;
                    double dummyCov;
                    ((IBodyInternal) _body).TryGetMassProperties(out massProp, out dummyCOM, false, out dummy, out dummyCov);
                }
                else
                {
                    massProp += ((IBodyWithFacesInternal) _body).Faces.Sum(bodyFace => bodyFace.Area);
                }

            }
        }

        void IABrEvaluator.Normal(double[] st, double[] dNormal)
        {
            throw new Exception("Not applicable for Bodies.");
        }

        void IABrEvaluator.Position(double[] st, double[] dPnt)
        {
            throw new Exception("Not applicable for Bodies.");
        }

        void IABrEvaluator.Project(double[] dPnt, double[] st, double[] dSurfPnt)
        {
            throw new Exception("Not applicable for Bodies.");
        }

        void IABrEvaluator.Range(double[] dBoxMin, double[] dBoxMax)
        {
            // Bounds are taken in world space by passing the stored matrix; the caller's arrays
            // must hold at least three elements, and only indices 0 to 2 are written.
            Box box = _body.GetBoundingBox(_toWorldFromLocal);
            
            for (int i = 0; i < 3; i++)
            {
                dBoxMin[i] = box.Min[i];
                dBoxMax[i] = box.Max[i];
            }
        }

        void IABrEvaluator.Tessellation(out int piIndexArraySize,
                                        out IntPtr piIndexArray,
                                        out int piPointsSize,
                                        out IntPtr pdPoints,
                                        out IntPtr pdNormals)
        {
            throw new Exception("Not applicable for Bodies.");
        }

        #endregion
    }
}
