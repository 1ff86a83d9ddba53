using System.Collections.Generic;
using OblaLio.Api.V17.Geometry;

namespace OblaLio.Api.V17
{
    /// <summary>
    /// The master of a datum point (as V19's): its position, whether it is pinned and the objects
    /// that pin it. Occurrences are DatumPointGeneral.
    /// </summary>
    public class DatumPoint : DocObject, IHasLayer
    {
        internal DatumPoint(OblaLio.IDatumPoint subject)
            : base((IEvaluation)subject)
        {
        }

        private OblaLio.IDatumPoint Subject
        {
            get { return (OblaLio.IDatumPoint)Unwrap("this", this); }
        }

        public Point Position
        {
            get { return RemoteObject.Result<Point>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Point.Wrap(Subject.Point); }); }
        }

        public bool Pinned
        {
            get { return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.Pinned; }); }
        }

        /// <summary>
        /// The objects the point is pinned to; a new collection each time.
        /// </summary>
        public ICollection<IDocObject> Determinants
        {
            get { return RemoteObject.Result<ICollection<IDocObject>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return DocObjectGeneral.Wrap(Subject.PinReferences); }); }
        }
    }
}
