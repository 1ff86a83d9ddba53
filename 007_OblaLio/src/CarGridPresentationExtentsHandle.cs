namespace OblaLio
{
    using OblaLio.Geometry;
    using OblaLio.Annotations;
    using System;
    using System.Collections.Generic;
    using OblaLio.Collections;

    [Serializable]
    public class CarGridPresentationExtentsHandleMoniker<TEvaluation> : Moniker<TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        private IMoniker<ICarGridPresentation> carGridPresentationMoniker;
        private LocationUV location;

        protected CarGridPresentationExtentsHandleMoniker() {}

        public CarGridPresentationExtentsHandleMoniker(IMoniker<ICarGridPresentation> carGridPresentationMoniker, LocationUV location)
        {
            this.carGridPresentationMoniker = carGridPresentationMoniker;
            this.location = location;
        }

        public override bool Equals(object obj)
        {
            var other = obj as CarGridPresentationExtentsHandleMoniker<TEvaluation>;
            if (other == null)
                return false;
            return carGridPresentationMoniker.Equals(other.carGridPresentationMoniker) && location == other.location;
        }

        public override int GetHashCode()
        {
            return carGridPresentationMoniker.GetHashCode() ^ location.GetHashCode();
        }

        public override IEvaluation Resolve(IEvalContext context)
        {
            ICarGridPresentation carGridPresentation = this.carGridPresentationMoniker.Resolve(context);
            if (carGridPresentation == null)
                return null;
            return new CarGridPresentationExtentsHandle(carGridPresentation, location);
        }

        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            return CollectionHelper.ConvertAll<ICarGridPresentation, IEvaluation>(this.carGridPresentationMoniker.ResolveSurvivors(context),
                delegate (ICarGridPresentation carGridPresentation)
                {
                    return new CarGridPresentationExtentsHandle(carGridPresentation, location);
                });
        }

        public override bool ResolvesTo(IEvaluation eval)
        {
            var handle = eval as ICarGridPresentationExtentsHandle;
            if (handle == null)
                return false;
            return object.Equals(handle.Parent.Moniker, carGridPresentationMoniker);
        }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return carGridPresentationMoniker.IsResolvable(doc, def);
        }

        protected sealed override bool HasInterDocRelationshipCore
        {
            get { return carGridPresentationMoniker != null && carGridPresentationMoniker.HasInterDocRelationship; }
        }

        public sealed override InterDocRelationship InterDocRelationship
        {
            get { return carGridPresentationMoniker.InterDocRelationship; }
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            return new CarGridPresentationExtentsHandleMoniker<TOtherEvaluation>(carGridPresentationMoniker, location);
        }
    }

    public class CarGridPresentationExtentsHandle : ImplicitEvaluation<ICarGridPresentationExtentsHandle>, ICarGridPresentationExtentsHandle
    {
        LocationUV location;

        public CarGridPresentationExtentsHandle(ICarGridPresentation parent, LocationUV location)
            : base(parent)
        {
            this.location = location;
        }
        public new ICarGridPresentation Parent
        {
            get { return (ICarGridPresentation)base.Parent; }
            set { throw ErrorNotSupported; }
        }
        public bool TryGetText(IPlane presentationPlane, out Pair<IRegularTextRun, Matrix>[] text)
        {
            text = null;

            if (Parent == null)
                return false;

            var geometry = Parent.GetGeometry(presentationPlane);
            if (geometry == null || !geometry.IsValid)
                return false;

            return geometry.TryGetTextForSide(location, out text);
        }

        public bool TryGetPoints(IPlane presentationPlane, out Point3D[] lines)
        {
            lines = null;

            if (Parent == null)
                return false;

            var geometry = Parent.GetGeometry(presentationPlane);
            if (geometry == null || !geometry.IsValid)
                return false;

            return geometry.TryGetSidePoints(true, this.Location, out lines);
        }

        public bool TryGetLines(IPlane presentationPlane, out Point3D[] lines)
        {
            lines = null;

            if (Parent == null)
                return false;

            var geometry = Parent.GetGeometry(presentationPlane);
            if (geometry == null || !geometry.IsValid)
                return false;

            return geometry.TryGetSideLines(this.Location, out lines);
        }

        public LocationUV Location
        {
            get { return location; }
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return null;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is CarGridPresentationExtentsHandle)) return false;
            CarGridPresentationExtentsHandle cp = (CarGridPresentationExtentsHandle)obj;
            return cp.Parent == Parent && location == cp.location;
        }

        public override int GetHashCode()
        {
            return Parent.GetHashCode() ^ location.GetHashCode();
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new CarGridPresentationExtentsHandleMoniker<TEvaluation>(Parent.GetTargetMoniker(sourceContext), location);
        }

        public new void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            if (Parent != null && !Parent.IsDeleted)
                state.AddState(Parent.UpdateState);
        }
    }
}
