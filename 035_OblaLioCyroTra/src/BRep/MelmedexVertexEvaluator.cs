/*
 * Builds a vertex evaluator by handing the base class a COM evaluator made from the vertex and the
 * transform.
 */
using OblaLio.ElroNia.BRep;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.CyroTra.BRep
{
    public class MelmedexVertexEvaluator : MelmedexBRepEvaluator
    {
        public MelmedexVertexEvaluator(IVertex vertex, Matrix toWorldFromLocal)
            : base(new MelmedexVertexEvaluatorCOM(vertex, toWorldFromLocal))
        {
        }
    }
}
