using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Geometry;

namespace OblaLio.DCMSketch
{
    using System.Drawing;

    /// <summary>
    /// Base class for solver geometry. It keeps the owning sketch-curve proxy, the constraints and
    /// dimensions attached to it, and the status values the solver last reported.
    /// </summary>
    public abstract class DCMGeometry : IDCMGeometry, IHasGenericDCMProxy
    {
        protected IDCMSketchCurveProxy ownerCollection;
        protected HashSet<IDCMConstraint> geomConstraints;
        protected HashSet<IDCMDimension> geomDimensions;

        protected DCMNodeStatus status;
        protected DCMUnderdefinedStatus underdefinedStatus;

        public abstract DCMGeometryType Identify();

        protected int ObjectId { get; }

        protected DCMGeometry(IDCMSketchCurveProxy dcmColl)
        {
            ownerCollection = dcmColl;
            // The id is the provider's object count at the time of construction.
            ObjectId = ownerCollection.GetProvider.GetObjectCount;

            // Sets make adding a constraint or dimension twice a no-op: Add then returns false.
            geomConstraints = new HashSet<IDCMConstraint>();
            geomDimensions = new HashSet<IDCMDimension>();
            status = DCMNodeStatus.dcmNodeStatusUnknown;
            underdefinedStatus = DCMUnderdefinedStatus.dcmUnderdefinedStatusUnknown;
        }

        /// <summary>
        /// Returns the constraint status
        /// </summary>
        /// <returns>The current status.</returns>
        public DCMNodeStatus Status()
        {
            // This asks the provider every time and ignores the cached value. GetStatus asks only
            // while the cache is unknown.
            return ownerCollection.GetProvider.GetGeometryStatus(this);
        }

        public IDCMSketchCurveProxy Owner
        {
            get { return ownerCollection; }
        }

        IGenericDCMProxy IHasGenericDCMProxy.Owner => Owner;

        /// <summary>
        /// Returns the autoconstraint weight of a constraint.
        /// </summary>
        /// <param name="constraint">The constraint</param>
        /// <param name="otherGeometry">The other geometry.</param>
        /// <returns>The autoconstraint weight.</returns>
        /// <remarks>The order of types should be from high to low:
        /// dcmConstraintConcentric
        /// dcmConstraintParallel
        /// dcmConstraintPerpendicular
        /// dcmConstraintTangent
        /// dcmConstraintSymmetric
        /// dcmConstraintEqualRadius
        /// dcmConstraintEqualDistance
        /// dcmConstraintMidpoint
        /// </remarks>
        public virtual double GetAutoconstrainWeight(DCMConstraintType constraint, IDCMGeometry otherGeometry)
        {
            // Concentric and parallel tie at 3, and symmetric returns the same -5 as unlisted
            // types. Subclasses may override these weights per pair.
            switch (constraint)
            {
                case DCMConstraintType.dcmConstraintConcentric:
                    return 3.0;
                case DCMConstraintType.dcmConstraintParallel:
                    return 3.0;
                case DCMConstraintType.dcmConstraintPerpendicular:
                    return 1.5;
                case DCMConstraintType.dcmConstraintTangent:
                    return 1.0;
                case DCMConstraintType.dcmConstraintSymmetric:
                    return -5.0;
                case DCMConstraintType.dcmConstraintEqualRadius:
                    return 2.0;
                case DCMConstraintType.dcmConstraintEqualDistance:
                    return 0.75;
                case DCMConstraintType.dcmConstraintMidpoint:
                    return 0.75;
                default:
                    return -5.0;
            }
        }

        /// <summary>
        /// Transforms the geometry using the matrix data.
        /// </summary>
        /// <param name="mat">The matrix data.</param>
        public virtual void Transform(double[] mat)
        {
            // The transform is not applied here. It is queued as a change record on the owner,
            // holding the same matrix array that was passed in.
            DCMChangeRecord change;
            change.Geometry = this;
            change.ChangeType = DCMChangeType.dcmChangeTypeTransformation;
            change.Transform = mat;

            ownerCollection.AddChangeRecord(change, false);
        }

        /// <summary>
        /// Returns the owning collection.
        /// </summary>
        /// <returns>The owning collection.</returns>
        public IDCMSketchCurveProxy GetCollection()
        {
            return ownerCollection;
        }

        /// <summary>
        /// Gets the geometry status.
        /// </summary>
        /// <returns>The status</returns>
        public DCMNodeStatus GetStatus()
        {
            // Until the solver reports a status, the provider's value is used instead.
            if (status == DCMNodeStatus.dcmNodeStatusUnknown)
            {
                return ownerCollection.GetProvider.GetGeometryStatus(this);
            }

            return status;
        }

        /// <summary>
        /// Sets the geometry status.
        /// </summary>
        /// <param name="newStatus">The new status.</param>
        public void SetStatus(DCMNodeStatus newStatus)
        {
            status = newStatus;
        }

        /// <summary>
        /// Gets the underdefined status of the geometry.
        /// </summary>
        /// <returns>The underdefined status.</returns>
        public DCMUnderdefinedStatus GetUnderdefinedStatus()
        {
            return underdefinedStatus;
        }

        /// <summary>
        /// Sets the underdefined status.
        /// </summary>
        /// <param name="newStatus">The new status.</param>
        public void SetUnderdefinedStatus(DCMUnderdefinedStatus newStatus)
        {
            underdefinedStatus = newStatus;
        }

        /// <summary>
        /// Adds a constraint to the collection.
        /// </summary>
        /// <param name="constraint">The constraint.</param>
        /// <returns>True or false depending on whether the operation succeeded.</returns>
        public virtual bool AddConstraint(IDCMConstraint constraint)
        {
            return geomConstraints.Add(constraint);
        }

        /// <summary>
        /// Removes a constraint from the geometry.
        /// </summary>
        /// <param name="constraint">The constraint.</param>
        /// <returns>True or false depending on whether the operation succeeded.</returns>
        public virtual bool RemoveConstraint(IDCMConstraint constraint)
        {
            return geomConstraints.Remove(constraint);
        }

        /// <summary>
        /// Returns a list of constraints associated with the geometry.
        /// </summary>
        /// <returns>The list of associated constraints.</returns>
        public IList<IDCMConstraint> GetConstraints()
        {
            // The list comes from a hash set, so its order is not defined.
            return CollectionHelper.ToList<IDCMConstraint>(geomConstraints);
        }

        /// <summary>
        /// Adds a dimension to the geometry.
        /// </summary>
        /// <param name="dimension">The dimension.</param>
        /// <returns>True or false depending on whether the operation succeeded.</returns>
        public bool AddDimension(IDCMDimension dimension)
        {
            return geomDimensions.Add(dimension);
        }

        /// <summary>
        /// Removes a dimension from the geometry.
        /// </summary>
        /// <param name="dimension">The dimension.</param>
        /// <returns>True or false depending on whether the operation succeeded.</returns>
        public bool RemoveDimension(IDCMDimension dimension)
        {
            return geomDimensions.Remove(dimension);
        }

        /// <summary>
        /// Returns  a lst of associated dimensions with the geometry.
        /// </summary>
        /// <returns>The list of associated dimensions.</returns>
        public IList<IDCMDimension> GetDimensions()
        {
            return CollectionHelper.ToList<IDCMDimension>(geomDimensions);
        }

        /// <summary>
        /// Gets the color of the constraint.
        /// </summary>
        /// <returns>The color.</returns>
        public Color GetConstraintColor()
        {
            // Unknown and any other status are shown in silver.
            DCMNodeStatus status = GetStatus();
            switch (status)
            {
                case DCMNodeStatus.dcmNodeStatusFixed:
                    return Color.Black;
                case DCMNodeStatus.dcmNodeStatusWellDefined:
                    return Color.DodgerBlue;
                case DCMNodeStatus.dcmNodeStatusUnderDefined:
                    return Color.LightSeaGreen;
                case DCMNodeStatus.dcmNodeStatusOverDefined:
                    return Color.Red;
                default:
                    return Color.Silver;
            }
        }

        /// <summary>
        /// Gets the trimmed parameters of the curve.
        /// </summary>
        /// <param name="pos">The point position.</param>
        /// <returns>Returns the parameters if the point is on the trimmed curve, otherwise returns 0 (zero).</returns>
        public virtual double GetParameterFromPoint(double[] pos)
        {
            // A result of 0 is the same whether there is no sketch curve or the real parameter is
            // 0.
            double param = 0.0;
            ISCSketchCurveProxy isProxy = ownerCollection.GetISketchCurve;
            if (isProxy != null)
            {
                param = isProxy.GetParameterFromPoint(pos);
            }

            return param;
        }

        /// <summary>
        /// Gets the position of the point associated with the parameters passed.
        /// </summary>
        /// <param name="param">The curve parameter.</param>
        /// <returns>The 2D point associated with the parameter.</returns>
        public virtual double[] GetPointFromParameter(double param)
        {
            // Without a sketch curve the result is the origin, {0, 0}.
            double[] pos = new double[2];
            ISCSketchCurveProxy isProxy = ownerCollection.GetISketchCurve;
            if (isProxy != null)
            {
                pos = isProxy.GetPointFromParameter(param);
            }

            return pos;
        }
    }
}
