using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V9.Geometry;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A cross-section of a design body: the curves where a plane cuts its faces.
    /// </summary>
    public class Section : DocObject, ISection
    {
        internal Section(OblaLio.Sketch.ISectionSketch subject) : base(subject) { }

        OblaLio.Sketch.ISectionSketch Subject { get { return Unwrap("this", this); } }

        #region Static Members

        internal static Section Wrap(OblaLio.Sketch.ISectionSketch subject)
        {
            return (Section)DocObject.Wrap(subject);
        }

        internal static OblaLio.Sketch.ISectionSketch Unwrap(string argName, Section wrapper)
        {
            return (OblaLio.Sketch.ISectionSketch)DocObject.Unwrap(argName, wrapper);
        }

        #endregion

        /// <summary>
        /// Section curves come from Curves; other child types use the base lookup.
        /// </summary>
        protected override IDocObject[] GetChildren(Type childType)
        {
            if (TypeHelper.IsType<ISectionCurve>(childType))
                return DocObjectHelper.Filter(Curves, childType);
            return base.GetChildren(childType);
        }

        #region ISection Members

        public new Moniker<Section> Moniker { get { return Moniker<Section>.GetMoniker(Subject); } }

        Moniker<ISection> ISection.Moniker { get { return Moniker<ISection>.GetMoniker(Subject); } }

        /// <summary>
        /// A design section is its own master.
        /// </summary>
        Section ISection.Master { get { return this; } }

        /// <summary>
        /// A design section is no occurrence, so it has no original.
        /// </summary>
        ISection ISection.Original { get { return null; } }

        public new ISection GetOccurrence(IList<Instance> instancePath) { return (ISection)base.GetOccurrence(instancePath); }

        public new ISection GetOccurrence(Instance instance) { return (ISection)base.GetOccurrence(instance); }

        public new ISection GetOccurrence(IDocObject companionOcc) { return (ISection)base.GetOccurrence(companionOcc); }

        /// <summary>
        /// The body the section cuts.
        /// </summary>
        IDesignBody ISection.Body
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return (IDesignBody)DesignBody.Wrap(Subject.Body); }); }
        }

        public ICollection<SectionCurve> Curves
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return SectionCurve.Wrap(((IEvaluation)Subject).GetChildren<OblaLio.Sketch.ISectionCurve>()); }); }
        }

        ICollection<ISectionCurve> ISection.Curves
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return SectionCurveGeneral.Wrap(((IEvaluation)Subject).GetChildren<OblaLio.Sketch.ISectionCurve>()); }); }
        }

        /// <summary>
        /// The section curves that lie on the given face.
        /// </summary>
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

        /// <summary>
        /// The extreme point of the section's curves along the three directions.
        /// </summary>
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

        [Extension(typeof(OblaLio.Sketch.ISectionSketch))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new Section((OblaLio.Sketch.ISectionSketch)subject);
            }
        }
    }
}
