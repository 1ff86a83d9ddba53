/*
 * Wraps a FaceElementInfo entry from the mesh interop layer and exposes its element identifier and
 * element type. Both are read through RemoteObject.Result with read access on the main thread. The
 * nested Creator turns untyped entries into FaceElement instances. The Wrap and Unwrap overloads
 * map single entries and collections between the interop and API forms.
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

    public class FaceElement : Base
    {
        internal FaceElement(FaceElementInfo subject)
            :
                base(subject)
        {
        }

        /// <summary> The wrapped <see cref="FaceElementInfo"/>.</summary>
        private new FaceElementInfo RawSubject
        {
            get
            {
                return (FaceElementInfo)base.RawSubject;
            }
        }

        /// <summary> The subject on the API side.</summary>
        private FaceElementInfo Subject
        {
            get
            {
                return Unwrap("this", this);
            }
        }

        internal static FaceElement Wrap(FaceElementInfo subject)
        {
            return (FaceElement)CreateWrapper(subject);
        }

        internal static ICollection<FaceElement> Wrap(ICollection<FaceElementInfo> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<FaceElement> Wrap(IList<FaceElementInfo> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static FaceElementInfo Unwrap(string argName, FaceElement wrapper)
        {
            // There is no null check here, so a null wrapper throws NullReferenceException.
            // Callers must pass a live wrapper.
            return wrapper.RawSubject;
        }

        internal static ICollection<FaceElementInfo> Unwrap(string argName, ICollection<FaceElement> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<FaceElementInfo> Unwrap(string argName, IList<FaceElement> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        [Extension(typeof(FaceElementInfo))]
        internal class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                // Only a FaceElementInfo subject passes this cast. Any other type throws
                // InvalidCastException.
                return new FaceElement((FaceElementInfo)subject);
            }
        }

        public int Id
        {
            get
            {
                // Convert.ToInt32 turns _ElemId into an int and throws OverflowException if a
                // numeric value exceeds the int range.
                return RemoteObject.Result<int>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => Convert.ToInt32(Subject._ElemId));
            }
        }

        public ElementType Type
        {
            get
            {
                // The cast copies the raw code into ElementType unchecked, so a code with no named
                // member is returned as a bare number.
                return RemoteObject.Result<ElementType>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => (ElementType)this.Subject._ElementType);
            }
        }
    }
}
