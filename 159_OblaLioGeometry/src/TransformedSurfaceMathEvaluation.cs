/*
 * Wraps a full evaluation of the master surface and maps each result into the transformed space on
 * every read. The point, normal, first and second derivatives and principal directions are
 * multiplied by the matrix, and the parameter is passed through unchanged. Curvature values are
 * divided by trans.Scale instead, because curvature varies as the inverse of a length.
 */
namespace OblaLio.Geometry
{
    public sealed class TransformedSurfaceMathEvaluation : ISurfaceMathEvaluation
    {
        private readonly ISurfaceMathEvaluation master;
        private readonly Matrix trans;

        public TransformedSurfaceMathEvaluation(ISurfaceMathEvaluation master, Matrix trans)
        {
            this.master = master;
            this.trans = trans;
        }

        #region ISurfaceMathEvaluation Members

        public ParamUV Param
        {
            get { return master.Param; }
        }

        public Point3D Point
        {
            get { return trans * master.Point; }
        }

        public Direction Normal
        {
            get { return trans * master.Normal; }
        }

        public Vector UDerivative
        {
            get { return trans * master.UDerivative; }
        }

        public Vector VDerivative
        {
            get { return trans * master.VDerivative; }
        }

        public Vector UUDerivative
        {
            get { return trans * master.UUDerivative; }
        }

        public Vector UVDerivative
        {
            get { return trans * master.UVDerivative; }
        }

        public Vector VVDerivative
        {
            get { return trans * master.VVDerivative; }
        }

        public double MinimumCurvature
        {
            // Example: a curvature of 0.5, as on a radius-2 sphere, with Scale 3 gives about
            // 0.167, the curvature of radius 6; MaximumCurvature follows the same rule.
            get { return master.MinimumCurvature/trans.Scale; }
        }

        public Direction MinimumCurvatureDirection
        {
            get { return trans * master.MinimumCurvatureDirection; }
        }

        public double MaximumCurvature
        {
            get { return master.MaximumCurvature/trans.Scale; }
        }

        public Direction MaximumCurvatureDirection
        {
            get { return trans * master.MaximumCurvatureDirection; }
        }

        #endregion
    }
}
