using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Api.V23.Geometry;
using Point = OblaLio.Api.V23.Geometry.Point;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Public wrapper for a section sketch in its own part: the plane that cuts a body, the curves
    /// it yields, and its bounds.
    /// </summary>
    public class Section : DocObject, ISection, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasSurfaceShape<Plane>, IHasSurfaceShape, IHasShape, IBounded
    {
        internal Section(Sketch.ISectionSketch subject)
            : base(subject)
        {
        }

        Sketch.ISectionSketch Subject
        {
            get
            {
                return Unwrap("this", this);
            }
        }

        internal static new Sketch.ISectionSketch Unwrap(string argName, Section wrapper)
        {
            return (Sketch.ISectionSketch)DocObject.Unwrap(argName, wrapper);
        }

        public Moniker<Section> Moniker
        {
            get { return OblaLio.Api.V23.Moniker<Section>.GetMoniker(Subject); }
        }

        Moniker<ISection> ISection.Moniker
        {
            get { return OblaLio.Api.V23.Moniker<ISection>.GetMoniker(Subject); }
        }

        /// <summary>
        /// A master section is its own master.
        /// </summary>
        Section ISection.Master
        {
            get { return this; }
        }

        ISection ISection.Original
        {
            // A master is not a copy of anything, so the original is always null here.
            get { return null; }
        }

        public new ISection GetOccurrence(IList<Instance> instancePath)
        {
            return (ISection)base.GetOccurrence(instancePath);
        }

        public new ISection GetOccurrence(Instance instance)
        {
            return (ISection)base.GetOccurrence(instance);
        }

        public new ISection GetOccurrence(IDocObject companionOcc)
        {
            return (ISection)base.GetOccurrence(companionOcc);
        }

        protected override IDocObject[] GetChildren(Type childType)
        {
            if (TypeHelper.IsType<ISectionCurve>(childType))
            {
                // Requests for section curves, or for a type they derive from, are served from
                // Curves, filtered to the requested type; all other child types go to the base.
                return DocObjectHelper.Filter(Curves, childType);
            }
            return base.GetChildren(childType);
        }

        public DesignBody Body
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DesignBody.Wrap(Subject.Body));
            }
        }

        /// <summary>
        /// The interface member returns the same body as the typed Body property, widened to
        /// IDesignBody.
        /// </summary>
        IDesignBody ISection.Body
        {
            get { return this.Body; }
        }

        public ICollection<SectionCurve> Curves
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => SectionCurve.Wrap(Subject.GetChildren<Sketch.ISectionCurve>()));
            }
        }

        ICollection<ISectionCurve> ISection.Curves
        {
            get
            {
                // The interface form wraps with SectionCurveGeneral so callers of ISection get
                // ISectionCurve wrappers. The public Curves property wraps with SectionCurve
                // instead.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => SectionCurveGeneral.Wrap(Subject.GetChildren<Sketch.ISectionCurve>()));
            }
        }

        public ICollection<ISectionCurve> GetCurves(IDesignFace desFace)
        {
            Argument.ObjectIsNotNull("desFace", desFace);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => SectionCurveGeneral.Wrap(Subject.GetSectionCurves(DesignFaceGeneral.Unwrap("desFace", desFace))));
        }

        public ISurfaceShape<Plane> Shape
        {
            get
            {
                // The section plane reported as a surface shape; the flag is the same as in the
                // occurrence wrapper.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => new SurfaceShape<Plane>(Plane.Wrap(Subject.Plane), false));
            }
        }

        ISurfaceShape IHasSurfaceShape.Shape
        {
            get { return Shape; }
        }

        IShape IHasShape.Shape
        {
            get { return Shape; }
        }

        public Box GetBoundingBox(Matrix trans)
        {
            return GetBoundingBox(trans, false);
        }

        public Box GetBoundingBox(Matrix trans, bool tight)
        {
            // trans is applied to the geometry before the box is taken; tight asks for a closer
            // box where the helper supports it.
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => OblaLio.Api.V23.Geometry.BoundedHelper.GetBoundingBox(Subject, trans, tight));
        }

        public Point GetExtremePoint(Direction dirA, Direction dirB, Direction dirC)
        {
            // Argument checks run before the remote call, so bad input fails with the argument
            // name and the document is never accessed.
            Argument.DirectionIsNotZero("dirA", dirA);
            Argument.DirectionIsNotZero("dirB", dirB);
            Argument.DirectionIsNotZero("dirC", dirC);
            Argument.DirectionsArePerpendicular("dirA", dirA, "dirB", dirB);
            Argument.DirectionsArePerpendicular("dirA", dirA, "dirC", dirC);
            Argument.DirectionsArePerpendicular("dirB", dirB, "dirC", dirC);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
            {
                OblaLio.Geometry.Point3D ptOut;
                // TryGetExtremePoint fails when there are no trimmed curves, and the call then
                // throws OperationFailed instead of returning a default point.
                if (!OblaLio.Api.V23.Geometry.BoundedHelper.TryGetExtremePoint(Subject.SketchCurves.Select(sketchCurve => sketchCurve.TrimmedCurve), Direction.Unwrap("dirA", dirA), Direction.Unwrap("dirB", dirB), Direction.Unwrap("dirC", dirC), out ptOut))
                    throw Error.OperationFailed;
                return Point.Wrap(ptOut);
            });
        }

        /// <summary>
        /// Registers this creator for master section sketches; the occurrence type is handled by
        /// SectionGeneral.
        /// </summary>
        [Extension(typeof(Sketch.ISectionSketch))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new Section((Sketch.ISectionSketch)subject);
            }
        }
    }
}
