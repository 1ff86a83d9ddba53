/*
 * Wraps an evaluation of the master surface so that its point and normal are reported in the
 * transformed space, applying the matrix on each read. The parameter stays the master's because
 * both surfaces share one parameter space.
 */
namespace OblaLio.Geometry
{
    public sealed class TransformedSurfaceEvaluation : ISurfaceEvaluation
    {
        private readonly ISurfaceEvaluation master;
        private readonly Matrix trans;

        public TransformedSurfaceEvaluation(ISurfaceEvaluation master, Matrix trans)
        {
            this.master = master;
            this.trans = trans;
        }

        public ParamUV Param
        {
            get { return master.Param; }
        }

        public Point3D Point
        {
            get { return trans*master.Point; }
        }

        public Direction Normal
        {
            get { return trans*master.Normal; }
        }
    }
}
