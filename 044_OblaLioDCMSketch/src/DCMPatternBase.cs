/*
 * Supplies two lightweight geometries that a pattern constraint can refer to with no sketch curve
 * behind them. One is a line through the origin along the X or Y unit direction; the other is a
 * free point used as a pattern centre. Each answers the type and position queries the solver
 * needs, and each returns a fresh empty list when asked for its constraints. Most other members
 * throw NotImplementedException, so any call outside those queries raises that exception.
 */
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace OblaLio.DCMSketch
{
    public class DCMAxis : IDCMLine
    {
        /// <summary>
        /// Selects the direction reported by Direction; false, the default, gives the Y axis.
        /// </summary>
        private bool isXAxis = false;
        public DCMAxis(bool isXAxis)
        {
            this.isXAxis = isXAxis;
        }
        public DCMGeometryType Identify()
        {
            return DCMGeometryType.dcmGeomLine;
        }
        /// <summary>
        /// Reading Owner throws, and the explicit generic Owner below forwards to this getter, so
        /// that lookup throws too.
        /// </summary>
        public IDCMSketchCurveProxy Owner
        {
            get { throw new System.NotImplementedException(); }
        }

        /// <summary>
        /// The axis cannot be moved: any transform the solver reports raises
        /// NotImplementedException.
        /// </summary>
        public void Transform(double[] mat)
        {
            throw new System.NotImplementedException();
        }

        public DCMNodeStatus GetStatus()
        {
            throw new System.NotImplementedException();
        }

        public void SetStatus(DCMNodeStatus newStatus)
        {
            throw new System.NotImplementedException();
        }

        public bool AddConstraint(IDCMConstraint dcmCon)
        {
            throw new System.NotImplementedException();
        }

        public bool RemoveConstraint(IDCMConstraint dcmCon)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Builds a new empty list on every call, so no constraint is ever reported as attached to
        /// the axis.
        /// </summary>
        public IList<IDCMConstraint> GetConstraints()
        {
            return new List<IDCMConstraint>();
        }
        public Color GetConstraintColor()
        {
            throw new System.NotImplementedException();
        }

        public double GetParameterFromPoint(double[] pos)
        {
            throw new System.NotImplementedException();
        }

        public double[] GetPointFromParameter(double param)
        {
            throw new System.NotImplementedException();
        }

        public bool AddDimension(IDCMDimension dcmCon)
        {
            throw new System.NotImplementedException();
        }

        public bool RemoveDimension(IDCMDimension dcmCon)
        {
            throw new System.NotImplementedException();
        }

        public IList<IDCMDimension> GetDimensions()
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// The axis always passes through the origin; vec_2d converts implicitly to the double[]
        /// out parameter.
        /// </summary>
        public void Position(out double[] pos)
        {
            vec_2d point0 = new vec_2d(0, 0);
            pos = point0;
        }

        /// <summary>
        /// Gives the unit vector along X when isXAxis is true and along Y otherwise. For example,
        /// new DCMAxis(false) yields (0, 1).
        /// </summary>
        public void Direction(out double[] dir)
        {
            if (isXAxis)
            {
                vec_2d xAxis = new vec_2d(1, 0);
                dir = xAxis;
            }
            else
            {
                vec_2d yAxis = new vec_2d(0, 1);
                dir = yAxis;
            }
        }

        /// <summary>
        /// This explicit interface member routes the generic proxy lookup to the Owner property
        /// above.
        /// </summary>
        IGenericDCMProxy IHasGenericDCMProxy.Owner => Owner;

        public void SetUnderdefinedStatus(DCMUnderdefinedStatus newStatus)
        {
            throw new System.NotImplementedException();
        }

        public DCMUnderdefinedStatus GetUnderdefinedStatus()
        {
            throw new System.NotImplementedException();
        }

        public double GetAutoconstrainWeight(DCMConstraintType constraint, IDCMGeometry otherGeometry)
        {
            throw new System.NotImplementedException();
        }
    }

    /// <summary>
    /// Point geometry for a pattern centre that keeps its own position rather than reading it from
    /// a sketch curve. Transform is its only member that changes that position.
    /// </summary>
    public class DCMPatternCenter : IDCMPoint
    {
        private Point3D startPoint;

        public DCMPatternCenter(Point3D start)
        {
            startPoint = start;
        }

        public DCMGeometryType Identify()
        {
            return DCMGeometryType.dcmGeomPoint;
        }

        /// <summary>
        /// No proxy curve owns the centre, so this returns null, and the explicit generic Owner
        /// returns the same null.
        /// </summary>
        public IDCMSketchCurveProxy Owner
        {
            get { return null; }
        }

        public void Transform(double[] mat)
        {
            // The solver matrix is converted to a OblaLio Matrix and applied to the stored
            // point, so the centre follows whatever move the solver reports.
            Matrix m = DCMSketchHelper.dcm2scMatrix(mat);
            startPoint = m*startPoint;
        }

        public DCMNodeStatus GetStatus()
        {
            throw new System.NotImplementedException();
        }

        public void SetStatus(DCMNodeStatus newStatus)
        {
            throw new System.NotImplementedException();
        }

        public bool AddConstraint(IDCMConstraint dcmCon)
        {
            throw new System.NotImplementedException();
        }

        public bool RemoveConstraint(IDCMConstraint dcmCon)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Like the axis, it returns a new empty list each time instead of tracking constraints.
        /// </summary>
        public IList<IDCMConstraint> GetConstraints()
        {
            return new List<IDCMConstraint>();
        }
        public Color GetConstraintColor()
        {
            throw new System.NotImplementedException();
        }

        public double GetParameterFromPoint(double[] pos)
        {
            throw new System.NotImplementedException();
        }

        public double[] GetPointFromParameter(double param)
        {
            throw new System.NotImplementedException();
        }

        public bool AddDimension(IDCMDimension dcmCon)
        {
            throw new System.NotImplementedException();
        }

        public bool RemoveDimension(IDCMDimension dcmCon)
        {
            throw new System.NotImplementedException();
        }

        public IList<IDCMDimension> GetDimensions()
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Drops Z, because only X and Y of the stored point reach the solver. A centre at (3, 4,
        /// 7) is reported as (3, 4).
        /// </summary>
        public void Position(out double[] pos)
        {
            pos = new vec_2d(startPoint.X, startPoint.Y);
        }

        /// <summary>
        /// Returns -1 in place of a point index; together with the independent point type below,
        /// the centre is not tied to any curve.
        /// </summary>
        public int GetPointIndex()
        {
            return -1;
        }

        public DCMPointType GetPointType()
        {
            return DCMPointType.dcmPointIndependent;
        }

        IGenericDCMProxy IHasGenericDCMProxy.Owner => Owner;

        public void SetUnderdefinedStatus(DCMUnderdefinedStatus newStatus)
        {
            throw new System.NotImplementedException();
        }

        public DCMUnderdefinedStatus GetUnderdefinedStatus()
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Autoconstrain weighting is not available for the centre, and any call throws.
        /// </summary>
        public double GetAutoconstrainWeight(DCMConstraintType constraint, IDCMGeometry otherGeometry)
        {
            throw new System.NotImplementedException();
        }
    }
}
