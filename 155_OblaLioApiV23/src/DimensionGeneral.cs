using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Represents a general dimension.
    /// </summary>
    internal class DimensionGeneral : DocObjectGeneral, IDimension, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        internal DimensionGeneral(IDimensionOcc subject)
            : base(subject)
        {
        }

        /// <summary>
        /// The base class keeps the subject as a general object. This property narrows it to an
        /// occurrence without going through Unwrap's argument check.
        /// </summary>
        internal new IDimensionOcc RawSubject => (IDimensionOcc)base.RawSubject;

        /// <summary>
        /// Unlike RawSubject, this goes through Unwrap with the name "this", so any failure inside
        /// Unwrap is reported against the wrapper itself.
        /// </summary>
        IDimensionOcc Subject => (IDimensionOcc)Unwrap("this", this);

        internal static IDimension Wrap(OblaLio.IDimension subject)
        {
            // The wrapper type comes from the Creator registered for the subject's runtime type.
            // The cast fails if that type does not produce an IDimension.
            return (IDimension)DocObjectGeneral.Wrap((IEvaluation)subject);
        }

        internal static ICollection<IDimension> Wrap(ICollection<OblaLio.IDimension> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.IDimension, IDimension>(subjects, Wrap);
        }

        internal static IList<IDimension> Wrap(IList<OblaLio.IDimension> subjects)
        {
            // The result is an array, so callers get a copy and not a live view of the source
            // list. The cast to ICollection is valid because IList inherits it.
            return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.IDimension, IDimension>((ICollection<OblaLio.IDimension>)subjects, Wrap);
        }

        internal static OblaLio.IDimension Unwrap(string argName, IDimension wrapper)
        {
            return (OblaLio.IDimension)DocObjectGeneral.Unwrap(argName, (IDocObject)wrapper);
        }

        internal static ICollection<OblaLio.IDimension> Unwrap(string argName, ICollection<IDimension> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<IDimension, OblaLio.IDimension>(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<OblaLio.IDimension> Unwrap(string argName, IList<IDimension> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<IDimension, OblaLio.IDimension>((ICollection<IDimension>)wrappers, wrapper => Unwrap(argName, wrapper));
        }

        /// <summary>
        /// Gets a moniker for this object.
        /// </summary>
        public Moniker<global::OblaLio.Api.V23.IDimension> Moniker
        {
            get { return OblaLio.Api.V23.Moniker<global::OblaLio.Api.V23.IDimension>.GetMoniker(this.Subject); }
        }


        /// <summary>
        /// Gets the original of this occurrence.
        /// </summary>
        public new IDimension Original
        {
            get { return (IDimension)base.Original; }
        }

        /// <summary>
        /// Gets the master of this occurrence.
        /// </summary>
        public new Dimension Master
        {
            get { return (Dimension)base.Master; }
        }

        /// <summary>
        /// Gets the occurrence reached through the specified instance path.
        /// </summary>
        /// <param name="instancePath">List of instances required to reach the component where the master is located.</param>
        public new IDimension GetOccurrence(System.Collections.Generic.IList<Instance> instancePath)
        {
            return (IDimension)base.GetOccurrence(instancePath);
        }

        /// <summary>
        /// Gets the occurrence of this master directly contained by the specified instance.
        /// </summary>
        public new IDimension GetOccurrence(Instance instance)
        {
            return (IDimension)base.GetOccurrence(instance);
        }

        /// <summary>
        /// Gets the occurrence
        /// </summary>
        public new IDimension GetOccurrence(IDocObject companionOcc)
        {
            return (IDimension)base.GetOccurrence(companionOcc);
        }

        /// <summary>
        /// Gets the parent of the annotations, given as the occurrence.
        /// </summary>
        public new IAnnotationParent Parent
        {
            get { return (IAnnotationParent)base.Parent; }
        }
		
        public double Value
        {
            get
            {
                return System.Convert.ToDouble(Subject.Value);
            }
        }


        /// <summary>
        /// Creates a wrapper for IDimensionOcc objects
        /// </summary>
        [Extension(typeof(IDimensionOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            /// <summary>
            /// Creates the wrapper
            /// </summary>
            /// <param name="subject"></param>
            /// <returns>The wrapper</returns>
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                // This is registered for IDimensionOcc, so occurrences get this wrapper and
                // masters get Dimension.
                return new DimensionGeneral((IDimensionOcc)subject);
            }
        }
    }
}
