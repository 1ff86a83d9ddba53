/*
 * Wraps interop volume element info as a public volume element, exposing its id and element type.
 * Reads go through RemoteObject.Result with read access on the main thread and reach the subject
 * through Unwrap. The Wrap and Unwrap overloads convert single items and collections, and the
 * nested Creator builds instances for the base CreateWrapper.
 */
using OblaLio.Api.V19.Analysis;
using System;
using System.Collections.Generic;
using Melmedex.Common.Interop.HydraMesh;
using Melmedex.Common.Interop.VelmeLia;
using OblaLio.Collections;

namespace OblaLio.Api.V19.Analysis
{
    /// <summary>
    /// Represents a volume element of a mesh.
    /// </summary>
    public class VolumeElement : Base
    {
        #region Constructors
        internal VolumeElement(VolElementInfo subject)
            : base(subject) { }
        #endregion Constructors

        #region Private Properties
        /// <summary>
        /// The base subject is cast with no type test, so a subject that is not VolElementInfo
        /// throws InvalidCastException when it is read.
        /// </summary>
        private new VolElementInfo RawSubject => (VolElementInfo)base.RawSubject; // NO CHECKS - Keep private and careful
        private VolElementInfo Subject => Unwrap("this", this);
        #endregion Private Properties

        #region Wrapping and Unwrapping
        internal static VolumeElement Wrap(VolElementInfo subject)
        {
            return (VolumeElement)CreateWrapper(subject);
        }

        internal static ICollection<VolumeElement> Wrap(ICollection<VolElementInfo> subjects)
        {
            // The collection overloads pass each element in turn through the single-item Wrap and
            // return the results as an array.
            return subjects.ToArray<VolElementInfo, VolumeElement>((subject) => Wrap(subject));
        }

        internal static IList<VolumeElement> Wrap(IList<VolElementInfo> subjects)
        {
            return subjects.ToArray<VolElementInfo, VolumeElement>((subject) => Wrap(subject));
        }

        /// <summary>
        /// Returns the wrapped subject; the collection overloads apply this to each wrapper in
        /// turn.
        /// </summary>
        internal static VolElementInfo Unwrap(string argName, VolumeElement wrapper)
        {
            return wrapper.RawSubject;
        }

        internal static ICollection<VolElementInfo> Unwrap(string argName, ICollection<VolumeElement> wrappers)
        {
            return wrappers.ToArray<VolumeElement, VolElementInfo>((wrapper) => Unwrap(argName, wrapper));
        }

        internal static IList<VolElementInfo> Unwrap(string argName, IList<VolumeElement> wrappers)
        {
            return wrappers.ToArray<VolumeElement, VolElementInfo>((wrapper) => Unwrap(argName, wrapper));
        }
        #endregion Wrapping and Unwrapping

        /// <summary>
        /// Gets the element ID.
        /// </summary>
        public int Id => RemoteObject.Result<int>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => Convert.ToInt32(Subject._ElemId));

        /// <summary>
        /// Gets the type of element.
        /// </summary>
        public ElementType Type => RemoteObject.Result<ElementType>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => (ElementType)Subject._ElementType);

        #region CreateWrapper
        [Extension(typeof(VolElementInfo))]
        internal class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                // Casts the subject to VolElementInfo, so a subject of any other type throws
                // InvalidCastException.
                return new VolumeElement((VolElementInfo)subject);
            }
        }
        #endregion CreateWrapper
    }
}
