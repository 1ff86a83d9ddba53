/*
 * Identifies one grid line of a car-grid presentation by an index and a side flag, and turns that
 * identity back into a live handle object. The moniker holds a moniker of the parent presentation
 * plus the location; to resolve, it resolves the parent first and then wraps it in a new handle.
 * The handle, in turn, builds such a moniker from its parent's target moniker. It has no geometry
 * of its own: it computes its segment on demand from the parent's XY-plane geometry and passes the
 * parent's update state along with its own.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
    [Serializable]
    public class CarGridPresentationLineHandleMoniker<TEvaluation> : Moniker<TEvaluation> where TEvaluation : class, IEvaluation
    {
        private IMoniker<ICarGridPresentation> carGridPresentationMoniker;

        /// <summary>
        /// First is the line index into the side-point arrays; Second selects the Max side when
        /// true and the Min side when false.
        /// </summary>
        private Pair<int, bool> location;

        public CarGridPresentationLineHandleMoniker(IMoniker<ICarGridPresentation> carGridPresentationMoniker, Pair<int, bool> location)
        {
            this.carGridPresentationMoniker = carGridPresentationMoniker;
            this.location = location;
        }

        protected CarGridPresentationLineHandleMoniker()
        {
        }

        /// <summary>
        /// Two monikers are equal only when their parent monikers are equal by Equals and both
        /// parts of the location match.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is CarGridPresentationLineHandleMoniker<TEvaluation> carGridPresentationLineHandleMoniker))
            {
                return false;
            }
            if (carGridPresentationMoniker.Equals(carGridPresentationLineHandleMoniker.carGridPresentationMoniker) && location.First == carGridPresentationLineHandleMoniker.location.First)
            {
                return location.Second == carGridPresentationLineHandleMoniker.location.Second;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return carGridPresentationMoniker.GetHashCode() ^ location.GetHashCode();
        }

        /// <summary>
        /// This returns null when the parent no longer resolves; otherwise each call creates a new
        /// handle object.
        /// </summary>
        public override IEvaluation Resolve(IEvalContext context)
        {
            ICarGridPresentation carGridPresentation = carGridPresentationMoniker.Resolve(context);
            if (carGridPresentation == null)
            {
                return null;
            }
            return new CarGridPresentationLineHandle(carGridPresentation, location);
        }

        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            // Every surviving parent is wrapped in a handle with the same location.
            return CollectionHelper.ConvertAll<ICarGridPresentation, IEvaluation>(carGridPresentationMoniker.ResolveSurvivors(context), (ICarGridPresentation carGridPresentation) => new CarGridPresentationLineHandle(carGridPresentation, location));
        }

        /// <summary>
        /// This matches any line handle whose parent's moniker equals the stored parent moniker;
        /// the location is not compared.
        /// </summary>
        public override bool ResolvesTo(IEvaluation eval)
        {
            if (!(eval is ICarGridPresentationLineHandle carGridPresentationLineHandle))
            {
                return false;
            }
            return object.Equals(carGridPresentationLineHandle.Parent.Moniker, carGridPresentationMoniker);
        }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return ((IMoniker)carGridPresentationMoniker).IsResolvable(doc, def);
        }

        protected sealed override bool HasInterDocRelationshipCore
        {
            get
            {
                if (carGridPresentationMoniker != null)
                {
                    return ((IMoniker)carGridPresentationMoniker).HasInterDocRelationship;
                }
                return false;
            }
        }

        public sealed override InterDocRelationship InterDocRelationship => ((IMoniker)carGridPresentationMoniker).InterDocRelationship;

        /// <summary>
        /// The parent moniker and the location are kept; only the evaluation type the moniker is
        /// typed to changes.
        /// </summary>
        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            return new CarGridPresentationLineHandleMoniker<TOtherEvaluation>(carGridPresentationMoniker, location);
        }
    }

    public class CarGridPresentationLineHandle : ImplicitEvaluation<ICarGridPresentationLineHandle>, ICarGridPresentationLineHandle, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    {
        private Pair<int, bool> location;

        public CarGridPresentationLineHandle(ICarGridPresentation parent, Pair<int, bool> location)
            : base(parent)
        {
            this.location = location;
        }

        /// <summary>
        /// The parent is fixed at construction, and assigning it throws ErrorNotSupported.
        /// </summary>
        public new ICarGridPresentation Parent
        {
            get
            {
                return (ICarGridPresentation)base.Parent;
            }
            set
            {
                throw ErrorNotSupported;
            }
        }

        public Pair<int, bool> Location => location;

        /// <summary>
        /// The method fails, leaving a null segment, when the parent is deleted, when its XY-plane
        /// geometry is missing or invalid, when either side-point query fails, or when the index is
        /// outside the first point array.
        /// </summary>
        public bool TryGetSegment(out LineSegment line)
        {
            line = null;
            ICarGridPresentation parent = Parent;
            if (((IDeleteStateProvider)parent).IsDeleted)
            {
                return false;
            }
            ICarGridGeometry geometry = parent.GetGeometry(Plane.PlaneXY);
            if (geometry == null || !geometry.IsValid)
            {
                return false;
            }
            LocationUV locationUV;
            LocationUV locationUV2;
            // The true side pairs Max with MaxMax, and the false side pairs Min with MinMax;
            // within a pair, the entries at the same index form the segment's two ends. Example:
            // location (2, true) yields the segment from the third Max point to the third MaxMax
            // point.
            if (location.Second)
            {
                locationUV = LocationUV.Max;
                locationUV2 = LocationUV.MaxMax;
            }
            else
            {
                locationUV = LocationUV.Min;
                locationUV2 = LocationUV.MinMax;
            }
            if (!geometry.TryGetSidePoints(ignoreUniDirection: false, locationUV, out Point3D[] points) || !geometry.TryGetSidePoints(ignoreUniDirection: false, locationUV2, out Point3D[] points2))
            {
                return false;
            }
            if (location.First < 0 || location.First >= points.Length)
            {
                return false;
            }
            line = new LineSegment(points[location.First], points2[location.First]);
            return true;
        }

        /// <summary>
        /// A line handle produces no occurrence for any instance.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return null;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is CarGridPresentationLineHandle))
            {
                return false;
            }
            CarGridPresentationLineHandle carGridPresentationLineHandle = (CarGridPresentationLineHandle)obj;
            // Parents are compared with == rather than Equals, together with both parts of the
            // location; GetHashCode combines the same parent and location.
            if (carGridPresentationLineHandle.Parent == Parent && location.First == carGridPresentationLineHandle.location.First)
            {
                return location.Second == carGridPresentationLineHandle.location.Second;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return Parent.GetHashCode() ^ location.GetHashCode();
        }

        /// <summary>
        /// The moniker is built from the parent's target moniker in the given context, and it keeps
        /// this handle's index and side.
        /// </summary>
        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new CarGridPresentationLineHandleMoniker<TEvaluation>(Parent.GetTargetMoniker(sourceContext), location);
        }

        /// <summary>
        /// After the base state, the parent's update state is added only when a parent exists and
        /// is not deleted, so the handle's recorded state follows its parent's.
        /// </summary>
        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            if (Parent != null && !((IDeleteStateProvider)Parent).IsDeleted)
            {
                state.AddState(((IEvaluation)Parent).UpdateState);
            }
        }
    }
}
