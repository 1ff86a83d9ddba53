/*
 * Exposes a dimension constraint to the solver, reading its value, chirality and alignment from
 * the matching sketch dimension proxy looked up through the shared data manager on every access.
 * AddDCMDimension asks the provider to create the solver dimension and stores it;
 * RemoveDCMDimension hands it back and clears the field. IsEnabled and Satisfied both depend on
 * that stored dimension.
 */
using OblaLio.Geometry;
namespace OblaLio.DCMSketch
{
    public class DCMDimensionProxy : DCMConstraintProxy, IDCMDimensionProxy, IDCMConstraintProxy, IGenericDCMProxy, IGetDCMProvider
    {
        private IDCMDimension dimension;

        public DCMDimensionProxy(IDCMProvider provider, DCMConstraintType type)
           : base(provider, type)
        {
        }
        /// <summary>
        /// Returns the corresponding "Dimension" for this constraint. It don`t allows changing the value of the Proxy instance.
        /// </summary>
        public ISCSketchDimensionProxy GetDimensionProxy
        {
            get
            {
                // The cast throws if the looked-up proxy is not a sketch dimension proxy.
                return (ISCSketchDimensionProxy)DCMDataManagerBase.Instance.GetSCProxy(this);
            }
        }
        /// <summary>
        /// Dimension Value for Dimension Proxy class
        /// </summary>
        public double DimensionValue
        {
            get
            {
                return GetDimensionProxy.DimensionValue;
            }
        }
        public ChiralityFlag ChiralityCase
        {
            get
            {
                return GetDimensionProxy.ChiralityCase;
            }
        }
        public double[] AlignmentDirection
        {
            get
            {
                Direction d = GetDimensionProxy.AlignmentDirection;
                // The direction is mapped into the solver plane, and only its X and Y are
                // returned.
                Direction x = GetDimensionProxy.TransformToDCMPlane * d;
                return new double[2] { x.X, x.Y };
            }
        }
        public override bool IsEnabled
        {
            // Enabled only between a successful AddDCMDimension and the next RemoveDCMDimension.
            get { return dimension != null; }
        }
        public bool AddDCMDimension()
        {
            dimension = GetProvider.CreateDimension(this);
            return dimension != null;
        }

        public bool RemoveDCMDimension()
        {
            GetProvider.RemoveDimension(dimension);
            dimension = null;
            // Returns true whatever the provider did.
            return true;
        }

        public override bool Satisfied
        {
            get
            {
                // A proxy with no created dimension reports unsatisfied without querying the
                // provider.
                if (dimension == null)
                {
                    return false;
                }
                return dcmProvider.GetConstraintStatus(dimension);
            }
        }
    }
}
