/*
 * Acts as a line-type solver geometry for one direction vector of a pattern, so the solver can
 * constrain or rotate that vector. A one-direction pattern owner is used when no direction number
 * is given; a two-direction owner with index 0 or 1 selects Vector1 or Vector2. Vectors are stored
 * in world space and mapped into the solver plane with the TransformToDCMPlane of the first
 * selected geometry's curve. Transform forwards solver moves to the provider, and UpdatePattern
 * applies a solver matrix to the stored vector and writes it back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace OblaLio.DCMSketch
{
    public class DCMPatternDirection : IDCMLine, IDCMGeometry, IHasGenericDCMProxy, IHasDCMPatternDirection,
        IUpdateDCMPattern
    {
        /// <summary>
        /// Null marks a one-direction pattern; otherwise 0 or 1 picks which of the two vectors this
        /// object drives.
        /// </summary>
        private int? directionNumber;
        public DCMPatternDirection(IDCMOneDPatternProxy ownerProxy)
        {
            Owner = ownerProxy;
            directionNumber = null;
        }

        public DCMPatternDirection(IDCMTwoDPatternProxy ownerProxy, int directionInd)
        {
            Owner = ownerProxy;
            directionNumber = directionInd;
        }
        public DCMGeometryType Identify()
        {
            return DCMGeometryType.dcmGeomLine;
        }

        /// <summary>
        /// Both generic owner views return null; the pattern proxy is reachable only through the
        /// public Owner property.
        /// </summary>
        IGenericDCMProxy IHasGenericDCMProxy.Owner => null;

        IDCMSketchCurveProxy IDCMGeometry.Owner => null;

        public IDCMConstraintProxy Owner { get; }

        /// <summary>
        /// The matrix is not applied here; it is handed to the provider together with this
        /// direction, and the owner must implement IGetDCMProvider or the cast throws.
        /// </summary>
        public void Transform(double[] mat)
        {
            ((IGetDCMProvider)Owner).GetProvider.AddPatternChange(this, mat);
        }

        public void UpdatePattern(double[] mat, bool isDrag)
        {
            // Requires at least one geometry selection, because index 0's curve supplies the plane
            // transform that maps vectors between world space and the solver plane.
            var transform = Owner.DCMGeomSelections[0].Owner.GetISketchCurve.TransformToDCMPlane;
            if (!directionNumber.HasValue)
            {
                // An owner of the wrong pattern kind returns early and leaves the vector
                // unchanged.
                if (!(Owner is IDCMOneDPatternProxy intf))
                {
                    return;
                }

                var oldVec = transform*(intf).Vector;
                var mat2 = DCMSketchHelper.dcm2scMatrix(mat);
                // When the solver matrix scales, the vector is first reduced to unit length so
                // that only its direction is transformed; with scale 1, its length goes in as is.
                if (mat2.Scale != 1.0)
                {
                    oldVec = oldVec.Direction.UnitVector;
                }

                // The result is mapped back to world space with the inverse plane transform before
                // it is stored.
                var worldVec = transform.Inverse * (mat2 * oldVec);
                intf.Vector = worldVec;
                if (isDrag)
                {
                    intf.SetShadowVector(worldVec);
                }
            }
            else
            {
                if (!(Owner is IDCMTwoDPatternProxy intf))
                {
                    return;
                }

                // Direction numbers other than 0 or 1 match no case and change nothing.
                switch (directionNumber)
                {
                    case 0:
                    {
                        var oldVec = transform * intf.Vector1;
                        var mat2 = DCMSketchHelper.dcm2scMatrix(mat);
                        if (mat2.Scale != 1.0)
                        {
                            oldVec = oldVec.Direction.UnitVector;
                        }

                        var worldVec = transform.Inverse * (mat2 * oldVec);
                        intf.Vector1 = worldVec;
                        if (isDrag)
                        {
                            intf.SetShadowVector(worldVec, 0);
                        }

                        break;
                    }
                    case 1:
                    {
                        var oldVec = transform * intf.Vector2;
                        var mat2 = DCMSketchHelper.dcm2scMatrix(mat);
                        if (mat2.Scale != 1.0)
                        {
                            oldVec = oldVec.Direction.UnitVector;
                        }

                        var worldVec = transform.Inverse * (mat2 * oldVec);
                        intf.Vector2 = worldVec;
                        if (isDrag)
                        {
                            intf.SetShadowVector(worldVec, 1);
                        }

                        break;
                    }
                }
            }
        }

        public DCMNodeStatus GetStatus()
        {
            throw new NotImplementedException();
        }

        public void SetStatus(DCMNodeStatus newStatus)
        {
            throw new NotImplementedException();
        }

        public bool AddConstraint(IDCMConstraint dcmCon)
        {
            throw new NotImplementedException();
        }

        public bool RemoveConstraint(IDCMConstraint dcmCon)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns a new empty list on each call, so callers see no constraints on a pattern
        /// direction.
        /// </summary>
        public IList<IDCMConstraint> GetConstraints()
        {
            return new List<IDCMConstraint>();
        }

        public Color GetConstraintColor()
        {
            throw new NotImplementedException();
        }

        public double GetParameterFromPoint(double[] pos)
        {
            throw new NotImplementedException();
        }

        public double[] GetPointFromParameter(double param)
        {
            throw new NotImplementedException();
        }

        public bool AddDimension(IDCMDimension dcmCon)
        {
            throw new NotImplementedException();
        }

        public bool RemoveDimension(IDCMDimension dcmCon)
        {
            throw new NotImplementedException();
        }

        public IList<IDCMDimension> GetDimensions()
        {
            throw new NotImplementedException();
        }

        public void SetUnderdefinedStatus(DCMUnderdefinedStatus newStatus)
        {
            throw new NotImplementedException();
        }

        public DCMUnderdefinedStatus GetUnderdefinedStatus()
        {
            throw new NotImplementedException();
        }

        public double GetAutoconstrainWeight(DCMConstraintType constraint, IDCMGeometry otherGeometry)
        {
            return 0;
        }

        public void Position(out double[] pos)
        {
            // The position is always the 2D origin; only the direction carries information.
            pos = (double[])new vec_2d(0, 0);
        }

        public void Direction(out double[] dir)
        {
            var mat = Owner.DCMGeomSelections[0].Owner.GetISketchCurve.TransformToDCMPlane;
            // Starts as the zero vector, which is what callers get if the owner is not the
            // expected pattern kind or the index is neither 0 nor 1.
            dir = (double[])new vec_2d(0, 0);
            if (!directionNumber.HasValue)
            {
                if (!(Owner is IDCMOneDPatternProxy intf))
                {
                    return;
                }

                // Unlike UpdatePattern, this converts the world vector to the solver plane at full
                // length, with no normalising, and drops its Z.
                var vec = mat * intf.Vector;
                dir = (double[])new vec_2d(vec.X, vec.Y);
            }
            else
            {
                if (!(Owner is IDCMTwoDPatternProxy intf))
                {
                    return;
                }

                switch (directionNumber)
                {
                    case 0:
                    {
                        var vec = mat * intf.Vector1;
                        dir = (double[])new vec_2d(vec.X, vec.Y);
                        break;
                    }
                    case 1:
                    {
                        var vec = mat * intf.Vector2;
                        dir = (double[])new vec_2d(vec.X, vec.Y);
                        break;
                    }
                }
            }
        }
    }
}
