using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.DCMSketch
{
    /// <summary>
    /// Solver-side proxy of a sketch constraint: holds the constraint type and the solver constraint
    /// once it is added; selections and help points come from the registered sketch constraint proxy.
    /// </summary>
    public class DCMConstraintProxy : IDCMConstraintProxy, IGenericDCMProxy, IGetDCMProvider
    {
        /// <summary>
        /// The DCM parent this proxy adds its constraint to.
        /// </summary>
        protected readonly IDCMProvider dcmProvider;

        private IDCMConstraint constraint;

        public DCMConstraintProxy(IDCMProvider provider, DCMConstraintType type)
        {
            this.dcmProvider = provider;
            this.DCMConstraintType = type;
        }

        public IDCMProvider GetProvider => dcmProvider;

        public DCMConstraintType DCMConstraintType { get; }

        /// <summary>
        /// The sketch constraint proxy registered for this proxy; the cast throws if it is not one.
        /// </summary>
        public ISCSketchConstraintProxy GetConstraintProxy => (ISCSketchConstraintProxy)DCMDataManagerBase.Instance.GetSCProxy(this);

        /// <summary>
        /// The solver constraint, null until AddDCMConstraint has created it.
        /// </summary>
        public IDCMConstraint GetConstraint => constraint;

        public IList<IDCMGeometry> DCMGeomSelections => GetConstraintProxy.DCMGeomSelections;

        public IList<Point3D?> HelpPoints => GetConstraintProxy.HelpPoints;

        public bool SetHelpPoint(Point3D newHelpPoint, ISCSketchCurveProxy sketchCurve) => GetConstraintProxy.SetHelpPoint(newHelpPoint, sketchCurve);

        public virtual bool IsEnabled => constraint != null;

        public IDocument Document => dcmProvider.ParentProxy.Document;

        public virtual bool Satisfied
        {
            get
            {
                // Without a solver constraint, report unsatisfied instead of querying the provider.
                if (constraint == null)
                {
                    return false;
                }
                return dcmProvider.GetConstraintStatus(constraint);
            }
        }

        public virtual bool AddDCMConstraint()
        {
            constraint = dcmProvider.CreateConstraint(this);
            // False when the provider creates nothing; the proxy then stays disabled.
            return constraint != null;
        }

        public virtual bool RemoveDCMConstraint()
        {
            dcmProvider.RemoveConstraint(constraint);
            constraint = null;
            return true;
        }
    }
}
