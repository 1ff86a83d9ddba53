using System.Collections.Generic;

namespace OblaLio.DCMSketch
{
    using Geometry;

    /// <summary>
    /// A small wrapper class to force all DCM curve proxy classes to inherit from the same base.
    /// </summary>
    public abstract class DCMSketchCurveProxy : IDCMSketchCurveProxy, IGenericDCMProxy, IGetDCMProvider
    {
        /// <summary>
        /// The DCM Change things (e.g. Constraints).
        /// </summary>
        protected readonly List<DCMChangeRecord> changeSet;
        /// <summary>
        /// The DCM parent, this class shouldn't exist without a provider associated... ever...
        /// </summary>
        protected readonly IDCMProvider dcmProvider;
        /// <summary>
        /// The current DCMGeometryType.
        /// </summary>
        protected DCMGeometryType geometryType;
        /// <summary>
        /// The Dims and Constraints associated.
        /// </summary>
        protected IDCMGeometry curveProxy;


        /// <summary>
        /// Re-set all of the variables to null, so that the curve can be re-evaluated and re-added to the DCM world.
        /// </summary>
        public virtual void Clean()
        {
            // The provider reference stays; only the solver state is reset, so IsEnabled becomes
            // false until the geometry is added again.
            changeSet.Clear();
            this.curveProxy = null;
            this.geometryType = DCMGeometryType.dcmGeomUnknown;
        }

        /// <summary>
        /// Get the top-level object describing the whole shebang.
        /// </summary>
        public IDCMProvider GetProvider => dcmProvider;

        /// <summary>
        /// Easy access to the lower-level curve proxy, mainly used for evaluation purposes.
        /// </summary>
        public IDCMGeometry GetCurveProxy => this.curveProxy;

        /// <summary>
        /// Abstract definition that just standardizes and finds one of the curve proxy points.
        /// </summary>
        public abstract IDCMGeometry GetCurvePointProxy(DCMPointType pointToFetch, Point3D ptCoords);

        /// <summary>
        /// Find the parent proxy that this instance is derived from.
        /// </summary>
        public ISCSketchCurveProxy GetISketchCurve
        {
            get
            {
                // This is a direct cast, so it throws if the manager returns an object that is not
                // an ISCSketchCurveProxy.
                return (ISCSketchCurveProxy)DCMDataManagerBase.Instance.GetSCProxy(this);
            }
        }

        /// <summary>
        /// Update a DCM record by just adding either to the front or the end of the stack.
        /// </summary>
        /// <param name="cr"></param>
        /// <param name="front"></param>
        public void AddChangeRecord(DCMChangeRecord cr, bool front = false)
        {
            // Inserting at the front makes that record the first one processed, ahead of any
            // already queued.
            if (front == false)
                changeSet.Add(cr);
            else
                changeSet.Insert(0, cr);
            // A count of exactly 1 means this record went into an empty set. The curve therefore
            // registers with the provider once per batch, and again after the set has been
            // cleared.
            if (this.changeSet.Count == 1)
                dcmProvider.AddSketchCurveChange(this);
        }

        /// <summary>
        /// Overridden destructor that will clear all of the active DCM changes.
        /// </summary>
        ~DCMSketchCurveProxy()
        {
            // This runs on the finalizer thread at an unspecified time, so nothing should rely on
            // when the set gets emptied.
            changeSet.Clear();
        }

        /// <summary>
        /// Removes all of the DCMChanges that may have been logged as of yet.
        /// </summary>
        public void ClearChangeRecords()
        {
            changeSet.Clear();
        }

        /// <summary>
        /// The main entry point when "moving" an enabled DCM curve proxy around in a sketch.
        /// </summary>
        /// <param name="createGeometry"></param>
        /// <returns></returns>
        public virtual bool? ReEvaluateDCMGeometry(bool? createGeometry)
        {
            // The base class reports no result; derived curves override this to re-solve.
            return null;
        }

        /// <summary>
        /// Provides the a simple list of all of the dimension proxies for the DCMSketchCurveProxy derived class.
        /// </summary>
        /// <returns></returns>
        public abstract IList<IDCMDimension> GetDimensions();

        /// <summary>
        /// Provides a list of all of the DCM Geometry associated with a particular DCM Curve Proxy.
        /// </summary>
        /// <returns>The Curve, Points and all of the Dimensions.</returns>
        public abstract ICollection<IDCMGeometry> GetAllIDCMGeometry();

        /// <summary>
        /// Determines whether a DCMCurveProxy is "allowed to move." Currently needs two separate test cases,
        /// first determining if it's not driving anything, and then by evaluating the DCMGeometryStatus for
        /// FIXED.
        /// </summary>
        /// <returns>True if all constraints and dimensions should allow movement.</returns>
        public abstract bool IsAllowedToMove();

        /// <summary>
        /// Add the full set of DCM instances, including a Point, Curve, Tangent vectors and all of the constraints
        /// and dimensions.
        /// </summary>
        /// <returns></returns>
        public abstract bool AddDCMGeometry();

        /// <summary>
        /// Remove any and all constraints and dimensions.
        /// </summary>
        /// <param name="deleteUserConstraints"></param>
        /// <returns></returns>
        public abstract bool RemoveDCMGeometry(bool deleteUserConstraints);

        /// <summary>
        /// DCMSketchCurveProxy constructor.
        /// </summary>
        /// <param name="idcm"></param>
        /// <param name="owner"></param>
        protected DCMSketchCurveProxy(IDCMProvider idcm, ISCSketchCurveProxy owner)
        {
            // owner must not be null. Its IsReference value is read once here and is not updated
            // afterwards.
            this.dcmProvider = idcm;
            this.changeSet = new List<DCMChangeRecord>();
            this.geometryType = DCMGeometryType.dcmGeomUnknown;
            IsReferenceCurve = owner.IsReference;
        }

        /// <summary>
        /// An abstract definition for all of the derived DCM Curve Proxy classes.
        /// </summary>
        /// <returns></returns>
        public abstract ITrimmedCurve UpdateCurve();

        /// <summary>
        /// Reports whether the SCSketchCurveProxy is defined as a reference or not.
        /// </summary>
        public bool IsReferenceCurve { get; }

        /// <summary>
        /// Converts the GetCurveProxy etc function into something that appears more concrete.
        /// </summary>
        public bool IsEnabled => (curveProxy != null);

        /// <summary>
        /// Gets the document object associated with the current proxy instance.
        /// </summary>
        public IDocument Document => dcmProvider.ParentProxy.Document;
    }
}
