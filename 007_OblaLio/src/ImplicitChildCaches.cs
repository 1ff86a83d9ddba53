namespace OblaLio
{
    using Collections;
    using Geometry;

    internal abstract class CarGridPresentationHandlesChildCache : ImplicitChildCache<ICarGridPresentation, ICarGridPresentationExtentsHandle, LocationUV>
    {
        public CarGridPresentationHandlesChildCache(ICarGridPresentation parent)
            : base(parent)
        {
        }

        protected override System.Collections.Generic.IEnumerable<LocationUV> GetChildData(ICarGridPresentation parent)
        {
            return OblaLio.CarGridPresentation.GetFixedEvaluations(parent);
        }

        protected override bool ChildDataEqual(ICarGridPresentationExtentsHandle child, LocationUV data)
        {
            return child.Location == data;
        }

        protected override ICarGridPresentationExtentsHandle GetNewChild(ICarGridPresentation parent, LocationUV data)
        {
            return new CarGridPresentationExtentsHandle(parent, data);
        }
    }

    internal abstract class CarGridPresentationLineHandlesChildCache : ImplicitChildCache<ICarGridPresentation, ICarGridPresentationLineHandle, Pair<int, bool>>
    {
        public CarGridPresentationLineHandlesChildCache(ICarGridPresentation parent)
            : base(parent)
        {
        }

        protected override System.Collections.Generic.IEnumerable<Pair<int, bool>> GetChildData(ICarGridPresentation parent)
        {
            return OblaLio.CarGridPresentation.GetLines(parent);
        }

        protected override bool ChildDataEqual(ICarGridPresentationLineHandle child, Pair<int, bool> data)
        {
            if (child.Location.First == data.First)
                return child.Location.Second == data.Second;
            return false;
        }

        protected override ICarGridPresentationLineHandle GetNewChild(ICarGridPresentation parent, Pair<int, bool> data)
        {
            return new CarGridPresentationLineHandle(parent, data);
        }
    }
}
