/*
 * Wraps a MelmedexFaceEvaluatorCOM, built from the face, its faceting info and the local-to-world
 * matrix, in the MelmedexBRepEvaluator base.
 */
using Melmedex.Common.Interop.MelmedexBRep;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.CyroTra.BRep
{
    public class MelmedexFaceEvaluator : MelmedexBRepEvaluator
    {
        public MelmedexFaceEvaluator(IFace face, IFaceInfo faceInfo, Matrix toWorldFromLocal)
            : base(new MelmedexFaceEvaluatorCOM(face, faceInfo, toWorldFromLocal)) { }
    }
}
