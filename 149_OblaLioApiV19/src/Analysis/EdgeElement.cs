/*
 * Wraps an EdgeElementInfo entry from the mesh interop layer and exposes its element identifier
 * and element type. Each value is read on the main thread through RemoteObject.Result with read
 * access. The nested Creator builds instances from untyped entries. Wrap and Unwrap convert single
 * entries and collections between the raw and wrapped forms.
 */
namespace OblaLio.Api.V19.Analysis
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Melmedex.Common.Interop.HydraMesh;
    using OblaLio.Api.V19.Geometry;
    using OblaLio.Collections;
    using Point = OblaLio.Api.V19.Geometry.Point;

    public class EdgeElement : Base
    {
        internal EdgeElement(EdgeElementInfo subject)
            :
                base(subject)
        {
        }

        /// <summary> The wrapped <see cref="EdgeElementInfo"/>.</summary>
        private new EdgeElementInfo RawSubject
        {
            get
            {
                return (EdgeElementInfo)base.RawSubject;
            }
        }

        /// <summary> The subject on the API side.</summary>
        private EdgeElementInfo Subject
        {
            get
            {
                return Unwrap("this", this);
            }
        }

        internal static EdgeElement Wrap(EdgeElementInfo subject)
        {
            return (EdgeElement)CreateWrapper(subject);
        }

        internal static ICollection<EdgeElement> Wrap(ICollection<EdgeElementInfo> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<EdgeElement> Wrap(IList<EdgeElementInfo> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static EdgeElementInfo Unwrap(string argName, EdgeElement wrapper)
        {
            // The wrapper is dereferenced without a null check, so callers must pass a non-null
            // wrapper. A null one throws NullReferenceException.
            return wrapper.RawSubject;
        }

        internal static ICollection<EdgeElementInfo> Unwrap(string argName, ICollection<EdgeElement> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<EdgeElementInfo> Unwrap(string argName, IList<EdgeElement> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        [Extension(typeof(EdgeElementInfo))]
        internal class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                // An untyped subject of any other type fails this cast with InvalidCastException.
                return new EdgeElement((EdgeElementInfo)subject);
            }
        }

        public int Id
        {
            get
            {
                // _ElemId goes through Convert.ToInt32, which throws OverflowException for a
                // numeric value outside the int range.
                return RemoteObject.Result<int>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => Convert.ToInt32(Subject._ElemId));
            }
        }

        public ElementType Type
        {
            get
            {
                // A plain enum cast keeps the numeric code, so a native type code with no matching
                // ElementType member still comes back as that number.
                return RemoteObject.Result<ElementType>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => (ElementType)this.Subject._ElementType);
            }
        }
    }
}
