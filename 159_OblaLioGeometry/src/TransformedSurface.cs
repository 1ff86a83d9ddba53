/*
 * Presents another surface moved by a matrix without copying its geometry. Queries given in world
 * space are mapped into the master's space with trans.Inverse, answered by the master, and mapped
 * back with trans. Evaluations come back wrapped in TransformedSurfaceEvaluation or
 * TransformedSurfaceMathEvaluation, which apply trans to each result when it is read. The
 * parameter space is shared with the master, so type, parameterization, singularity, discontinuity
 * and knot queries pass straight through, and the interface views return the instance itself.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace OblaLio.Geometry
{
    public sealed class TransformedSurface : Base, ISurface
    {
        private readonly ISurface master;
        private Matrix trans;

        public TransformedSurface(ISurface master, Matrix trans)
        {
            this.master = master;
            this.trans = trans;
        }

        public Matrix Transform
        {
            get { return trans; }
        }

        public ISurface Master
        {
            get { return master; }
        }

        #region ISurface Members

        public ISurface Clone()
        {
            // Clones the master but reuses the same matrix, so the copy stays placed where this
            // one is.
            return new TransformedSurface(master.Clone(), trans);
        }

        /// <summary>
        /// Example: with trans a translation by (10,0,0), the world point (10,0,0) reaches the
        /// master as the origin, and the evaluation reports its Point moved back by (10,0,0).
        /// </summary>
        public ISurfaceEvaluation ProjectPoint(Point3D point)
        {
            return new TransformedSurfaceEvaluation(master.ProjectPoint(trans.Inverse*point), trans);
        }

        public ISurfaceEvaluation ProjectPointToSurface(Point3D point)
        {
            return ProjectPoint(point);
        }

        public ISurface CreateTransformedCopy(Matrix trans)
        {
            // The new matrix is composed on the left, so this.trans acts first and the given trans
            // second: a point p ends at trans*(this.trans*p). This keeps a single wrapper around a
            // clone of the master instead of nesting wrappers.
            return new TransformedSurface(master.Clone(), trans*this.trans);
        }

        public ISurface SurfaceCreateTransformedCopy(Matrix trans)
        {
            return CreateTransformedCopy(trans);
        }

        public ISurface Mirror(IPlane plane)
        {
            throw Error.NotImplementedException(this);
        }

        public ISurfaceEvaluation Evaluate(ParamUV param)
        {
            return new TransformedSurfaceEvaluation(master.Evaluate(param), trans);
        }

        public ISurfaceMathEvaluation EvaluateMath(ParamUV param)
        {
            return new TransformedSurfaceMathEvaluation(master.EvaluateMath(param), trans);
        }

        /// <summary>
        /// The offset goes through trans.Inverse before the master sees it, so it is expressed in
        /// the master's space, and the resulting offset surface is wrapped with the same matrix.
        /// </summary>
        public ISurface CreateOffsetSurface(double offset)
        {
            return new TransformedSurface(master.CreateOffsetSurface(trans.Inverse*offset), trans);
        }

        /// <summary>
        /// Reports the master's type, so callers see the wrapped kind of surface rather than a
        /// separate transformed type.
        /// </summary>
        public SurfaceType SurfaceType
        {
            get { return master.SurfaceType; }
        }

        public bool IsAnalytic
        {
            get { return master.IsAnalytic; }
        }

        public UV<bool> IsRuled
        {
            get { return master.IsRuled; }
        }

        public UorV IsDevelopable
        {
            get { return master.IsDevelopable; }
        }

        public int Priority
        {
            get { return master.Priority; }
        }

        public IParameterization ParameterizationU
        {
            get { return master.ParameterizationU; }
        }

        public IParameterization ParameterizationV
        {
            get { return master.ParameterizationV; }
        }

        public UV<IParameterization> Parameterization
        {
            get { return master.Parameterization; }
        }

        public UV<Bounds<bool>> IsSingular
        {
            get { return master.IsSingular; }
        }

        public ICollection<double> DiscontinuitiesU
        {
            get { return master.DiscontinuitiesU; }
        }

        public ICollection<double> DiscontinuitiesV
        {
            get { return master.DiscontinuitiesV; }
        }

        /// <summary>
        /// The master's parameter curve is moved into world space by the same matrix through
        /// TrimmedCurve.Create.
        /// </summary>
        public ITrimmedCurve GetUParamCurve(double v)
        {
            return TrimmedCurve.Create(master.GetUParamCurve(v), trans);
        }

        public ITrimmedCurve GetVParamCurve(double u)
        {
            return TrimmedCurve.Create(master.GetVParamCurve(u), trans);
        }

        /// <summary>
        /// Knots are parameter values, which the transform does not change, so the master's knots
        /// are returned as they are.
        /// </summary>
        public void GetUVKnots(BoxUV box, out IList<double> uKnots, out IList<double> vKnots)
        {
            master.GetUVKnots(box, out uKnots, out vKnots);
        }

        #endregion

        #region IGeometry Members

        IGeometry IGeometry.Clone()
        {
            return Clone();
        }

        public GeometryComparison CompareGeometry(IHasGeometry otherGeom)
        {
            throw Error.NotImplementedException(this);
        }

        public GeometryComparison CompareTo(IGeometry otherGeom)
        {
            throw Error.NotImplementedException(this);
        }

        IGeometry IGeometry.CreateTransformedCopy(Matrix trans)
        {
            return CreateTransformedCopy(trans);
        }

        IGeometry IGeometry.Mirror(IPlane plane)
        {
            return Mirror(plane);
        }

        #endregion

        #region ISpatial Members

        /// <summary>
        /// Returns a world point: it maps the point into master space, projects it onto the master,
        /// then maps the projected point back with trans.
        /// </summary>
        Point3D ISpatial.ProjectPoint(Point3D point)
        {
            return trans*((ISpatial) master).ProjectPoint(trans.Inverse*point);
        }

        #endregion

        /// <summary>
        /// Tests the point after mapping it into master space.
        /// </summary>
        public bool ContainsPoint(Point3D point)
        {
            return master.ContainsPoint(trans.Inverse*point);
        }

        #region ICloneable Members

        object ICloneable.Clone()
        {
            return Clone();
        }

        #endregion

        #region IHasGeometry Members

        IGeometry IHasGeometry.Geometry
        {
            get { return this; }
        }

        TGeometry IHasGeometry.GetGeometry<TGeometry>()
        {
            return this as TGeometry;
        }

        public bool IsGeometry<TGeometry>() where TGeometry: class, IGeometry
        {
            return this is TGeometry;
        }

        #endregion

        #region IHasSurface Members

        ISurface IHasSurface.Surface
        {
            get { return this; }
        }

        TSurface IHasSurface.GetSurface<TSurface>()
        {
            return this as TSurface;
        }

        #endregion
    }
}
