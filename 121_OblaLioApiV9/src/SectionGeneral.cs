using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V9.Geometry;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A cross-section seen through an occurrence; body, curves and plane are the occurrence's.
    /// </summary>
    internal class SectionGeneral : DocObjectGeneral, ISection
    {
        internal SectionGeneral(OblaLio.Sketch.ISectionSketchOcc subject) : base(subject) { }

        internal new OblaLio.Sketch.ISectionSketchOcc RawSubject { get { return (OblaLio.Sketch.ISectionSketchOcc)base.RawSubject; } }

        OblaLio.Sketch.ISectionSketchOcc Subject { get { return (OblaLio.Sketch.ISectionSketchOcc)Unwrap("this", this); } }

        #region Static Members

        internal static ISection Wrap(OblaLio.Sketch.ISectionSketch subject)
        {
            return (ISection)DocObjectGeneral.Wrap(subject);
        }

        internal static OblaLio.Sketch.ISectionSketch Unwrap(string argName, ISection wrapper)
        {
            return (OblaLio.Sketch.ISectionSketch)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        #endregion

        protected override IDocObject[] GetChildren(Type childType)
        {
            if (TypeHelper.IsType<ISectionCurve>(childType))
                return DocObjectHelper.Filter(Curves, childType);
            return base.GetChildren(childType);
        }

        #region ISection Members

        public Moniker<ISection> Moniker { get { return Moniker<ISection>.GetMoniker(Subject); } }

        public new ISection Original { get { return (ISection)base.Original; } }

        public new Section Master { get { return (Section)base.Master; } }

        public new ISection GetOccurrence(IList<Instance> instancePath) { return (ISection)base.GetOccurrence(instancePath); }

        public new ISection GetOccurrence(Instance instance) { return (ISection)base.GetOccurrence(instance); }

        public new ISection GetOccurrence(IDocObject companionOcc) { return (ISection)base.GetOccurrence(companionOcc); }

        public IDesignBody Body
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return DesignBodyGeneral.Wrap(Subject.Body); }); }
        }

        public ICollection<ISectionCurve> Curves
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return SectionCurveGeneral.Wrap(((IEvaluation)Subject).GetChildren<OblaLio.Sketch.ISectionCurve>()); }); }
        }

        public ICollection<ISectionCurve> GetCurves(IDesignFace desFace)
        {
            Argument.ObjectIsNotNull("desFace", desFace);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                delegate { return SectionCurveGeneral.Wrap(Subject.GetSectionCurves(DesignFaceGeneral.Unwrap("desFace", desFace))); });
        }

        #endregion

        #region IHasShape, IBounded Members

        public ISurfaceShape<Plane> Shape
        {
            get { return RemoteObject.Result<SurfaceShape<Plane>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return new SurfaceShape<Plane>(Plane.Wrap(Subject.Plane), false); }); }
        }

        ISurfaceShape IHasSurfaceShape.Shape { get { return Shape; } }

        IShape IHasShape.Shape { get { return Shape; } }

        public Box GetBoundingBox(Matrix trans)
        {
            return GetBoundingBox(trans, false);
        }

        public Box GetBoundingBox(Matrix trans, bool tight)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return BoundedHelper.GetBoundingBox(Subject, trans, tight); });
        }

        public Point GetExtremePoint(Direction dirA, Direction dirB, Direction dirC)
        {
            Argument.DirectionIsNotZero("dirA", dirA);
            Argument.DirectionIsNotZero("dirB", dirB);
            Argument.DirectionIsNotZero("dirC", dirC);
            Argument.DirectionsArePerpendicular("dirA", dirA, "dirB", dirB);
            Argument.DirectionsArePerpendicular("dirA", dirA, "dirC", dirC);
            Argument.DirectionsArePerpendicular("dirB", dirB, "dirC", dirC);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
            {
                OblaLio.Geometry.Point3D extremePoint;
                if (!BoundedHelper.TryGetExtremePoint(Subject.SketchCurves.Select(sketchCurve => sketchCurve.TrimmedCurve), Direction.Unwrap("dirA", dirA), Direction.Unwrap("dirB", dirB), Direction.Unwrap("dirC", dirC), out extremePoint))
                    throw Error.OperationFailed;
                return Point.Wrap(extremePoint);
            });
        }

        #endregion

        [Extension(typeof(OblaLio.Sketch.ISectionSketchOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new SectionGeneral((OblaLio.Sketch.ISectionSketchOcc)subject);
            }
        }
    }
}
