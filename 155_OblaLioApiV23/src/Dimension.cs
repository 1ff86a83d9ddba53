using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Represents a dimension.
    /// </summary>
    public class Dimension : DocObject, IDimension, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        internal Dimension(OblaLio.IDimension subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Every member reads the subject through Unwrap, so each access goes through its argument
        /// check.
        /// </summary>
        OblaLio.IDimension Subject => Unwrap("this", this);

        internal static Dimension Wrap(OblaLio.IDimension subject)
        {
            return (Dimension)DocObject.Wrap((IEvaluation)subject);
        }

        internal static ICollection<Dimension> Wrap(ICollection<OblaLio.IDimension> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.IDimension, Dimension>(subjects, Wrap);
        }

        internal static IList<Dimension> Wrap(IList<OblaLio.IDimension> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.IDimension, Dimension>((ICollection<OblaLio.IDimension>)subjects, Wrap);
        }

        internal static OblaLio.IDimension Unwrap(string argName, Dimension wrapper)
        {
            return (OblaLio.IDimension)DocObject.Unwrap(argName, (DocObject)wrapper);
        }

        internal static ICollection<OblaLio.IDimension> Unwrap(string argName, ICollection<Dimension> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<Dimension, OblaLio.IDimension>(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<OblaLio.IDimension> Unwrap(string argName, IList<Dimension> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<Dimension, OblaLio.IDimension>((ICollection<Dimension>)wrappers, wrapper => Unwrap(argName, wrapper));
        }

        #region Moniker Members

        /// <summary>
        /// Gets a moniker for this object.
        /// </summary>
        public Moniker<Dimension> Moniker
        {
            get { return OblaLio.Api.V23.Moniker<Dimension>.GetMoniker(this.Subject); }
        }
        /// <summary>
        /// The explicit interface version returns a moniker typed as IDimension. The public one is
        /// typed as Dimension, so both kinds of caller get a matching type.
        /// </summary>
        Moniker<IDimension> IDimension.Moniker
        {
            get { return OblaLio.Api.V23.Moniker<IDimension>.GetMoniker(this.Subject); }
        }

        #endregion

        #region IDimension Members
        /// <summary>
        /// A master is its own master. Original is null because only occurrences have an original.
        /// </summary>
        Dimension IDimension.Master
        {
            get { return this; }
        }

        IDimension IDimension.Original
        {
            get { return null; }
        }

        /// <summary>
        /// Gets the occurrence
        /// </summary>
        /// <param name="instancePath">List of instances required to reach the component where the master is located.</param>
        public IDimension GetOccurrence(System.Collections.Generic.IList<Instance> instancePath)
        {
            return (IDimension) base.GetOccurrence(instancePath);
        }

        /// <summary>
        /// Gets the occurrence of this master directly contained by the specified instance.
        /// </summary>
        public IDimension GetOccurrence(Instance instance)
        {
            return (IDimension) base.GetOccurrence(instance);
        }

        /// <summary>
        /// Gets the occurrence matching the specified companion occurrence.
        /// </summary>
        public IDimension GetOccurrence(IDocObject companionOcc)
        {
            return (IDimension) base.GetOccurrence(companionOcc);
        }

        /// <summary>
        /// Gets the parent of the annotations, given as the master.
        /// </summary>
        public new IAnnotationParentMaster Parent
        {
            get { return (IAnnotationParentMaster) base.Parent; }
        }
        /// <summary>
        /// The interface asks for IAnnotationParent, so this returns the master parent through that
        /// type.
        /// </summary>
        IAnnotationParent IDimension.Parent
        {
            get { return this.Parent; }
        }

        #endregion

        public double Value
        {
            get
            {
                return System.Convert.ToDouble(Subject.Value);
            }
        }


        /// <summary>
        /// Creates a wrapper for OblaLio.IDimension objects
        /// </summary>
        [Extension(typeof(OblaLio.IDimension))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            /// <summary>
            /// Creates the wrapper
            /// </summary>
            /// <param name="subject"></param>
            /// <returns>The wrapper</returns>
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                // This is registered for the master dimension type, which pairs with
                // DimensionGeneral's creator for occurrences.
                return new Dimension((OblaLio.IDimension)subject);
            }
        }
    }
}
