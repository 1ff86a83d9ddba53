using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Api.V23.Geometry;
using Point = OblaLio.Api.V23.Geometry.Point;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Wrapper for a section sketch seen through a component instance; unlike the marker
    /// occurrence, it reads body, curves, plane and bounds from its own occurrence subject instead
    /// of going through the master.
    /// </summary>
    internal class SectionGeneral : DocObjectGeneral, ISection, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasSurfaceShape<Plane>, IHasSurfaceShape, IHasShape, IBounded
    {
        internal SectionGeneral(Sketch.ISectionSketchOcc subject)
            : base(subject)
        {
        }

        Sketch.ISectionSketchOcc Subject
        {
            get
            {
                return (Sketch.ISectionSketchOcc)Unwrap("this", this);
            }
        }

        internal static ISection Wrap(Sketch.ISectionSketch subject)
        {
            return (ISection)DocObjectGeneral.Wrap(subject);
        }

        internal static Sketch.ISectionSketch Unwrap(string argName, ISection wrapper)
        {
            return (Sketch.ISectionSketch)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        public Moniker<ISection> Moniker
        {
            get { return OblaLio.Api.V23.Moniker<ISection>.GetMoniker(Subject); }
        }

        public new ISection Original
        {
            get { return (ISection)base.Original; }
        }

        public new Section Master
        {
            get { return (Section)base.Master; }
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
            // Requests for section curves, or for a type they derive from, are answered from
            // Curves; all other child types fall through to the base class.
            if (TypeHelper.IsType<ISectionCurve>(childType))
            {
                return DocObjectHelper.Filter(Curves, childType);
            }
            return base.GetChildren(childType);
        }

        public IDesignBody Body
        {
            get
            {
                // The body is wrapped as an occurrence, so it is the one seen through the same
                // instance as this section.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DesignBodyGeneral.Wrap(Subject.Body));
            }
        }

        public ICollection<ISectionCurve> Curves
        {
            get
            {
                // Each call wraps a new array of the current children, so the result is a
                // snapshot.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => SectionCurveGeneral.Wrap(Subject.GetChildren<Sketch.ISectionCurve>()));
            }
        }

        public ICollection<ISectionCurve> GetCurves(IDesignFace desFace)
        {
            // A null face is rejected before the remote call, so the error names desFace rather
            // than failing inside the lambda.
            Argument.ObjectIsNotNull("desFace", desFace);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => SectionCurveGeneral.Wrap(Subject.GetSectionCurves(DesignFaceGeneral.Unwrap("desFace", desFace))));
        }

        public ISurfaceShape<Plane> Shape
        {
            get
            {
                // The shape is the section plane; the false flag is passed to SurfaceShape
                // unchanged from the master version.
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
            // Without the tight flag the box is computed non-tight, which may be looser than the
            // geometry.
            return GetBoundingBox(trans, false);
        }

        public Box GetBoundingBox(Matrix trans, bool tight)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => OblaLio.Api.V23.Geometry.BoundedHelper.GetBoundingBox(Subject, trans, tight));
        }

        public Point GetExtremePoint(Direction dirA, Direction dirB, Direction dirC)
        {
            // All three directions must be non-zero and pairwise perpendicular; A ranks candidate
            // points first, with B and C breaking ties in that order.
            Argument.DirectionIsNotZero("dirA", dirA);
            Argument.DirectionIsNotZero("dirB", dirB);
            Argument.DirectionIsNotZero("dirC", dirC);
            Argument.DirectionsArePerpendicular("dirA", dirA, "dirB", dirB);
            Argument.DirectionsArePerpendicular("dirA", dirA, "dirC", dirC);
            Argument.DirectionsArePerpendicular("dirB", dirB, "dirC", dirC);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
            {
                OblaLio.Geometry.Point3D ptOut;
                // Only the trimmed sketch curves are searched, so a section with no curves yields
                // no point and the call throws OperationFailed.
                if (!OblaLio.Api.V23.Geometry.BoundedHelper.TryGetExtremePoint(Subject.SketchCurves.Select(sketchCurve => sketchCurve.TrimmedCurve), Direction.Unwrap("dirA", dirA), Direction.Unwrap("dirB", dirB), Direction.Unwrap("dirC", dirC), out ptOut))
                    throw Error.OperationFailed;
                return Point.Wrap(ptOut);
            });
        }

        [Extension(typeof(Sketch.ISectionSketchOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            /// <summary>
            /// Registers this creator for occurrence section sketches, so the generic Wrap yields
            /// SectionGeneral for them.
            /// </summary>
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new SectionGeneral((Sketch.ISectionSketchOcc)subject);
            }
        }
    }
}
