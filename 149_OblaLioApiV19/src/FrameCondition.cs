using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// A rigid connection between two coordinate systems in a part or assembly.
    /// </summary>
    public class FrameCondition : MatingCondition, IFrameCondition
    {
        #region Wrapper Methods

        internal FrameCondition(OblaLio.IMatingCondition subject) : base(subject)
        {
        }

        /// <summary>
        /// This unwraps through the static helper, which checks the argument, instead of reading a
        /// base field directly.
        /// </summary>
        private OblaLio.IMatingCondition Subject
        {
            get { return Unwrap("this", this as FrameCondition); }
        }

        internal new static FrameCondition Wrap(OblaLio.IMatingCondition subject)
        {
            // The base wrapper factory is expected to build a FrameCondition for a master subject.
            // The cast throws InvalidCastException if it produces some other mating condition
            // type.
            return (FrameCondition) MatingCondition.Wrap(subject);
        }

        internal new static ICollection<FrameCondition> Wrap(ICollection<OblaLio.IMatingCondition> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal new static IList<FrameCondition> Wrap(IList<OblaLio.IMatingCondition> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static OblaLio.IMatingCondition Unwrap(string argName, FrameCondition wrapper)
        {
            return MatingCondition.Unwrap(argName, wrapper);
        }

        internal static ICollection<OblaLio.IMatingCondition> Unwrap(string argName,
            ICollection<FrameCondition> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<OblaLio.IMatingCondition> Unwrap(string argName, IList<FrameCondition> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        /// <summary>
        /// This registers the creator for master mating conditions, so the base wrap factory builds
        /// a FrameCondition from them.
        /// </summary>
        [Extension(typeof(OblaLio.IMatingCondition))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new FrameCondition((OblaLio.IMatingCondition) subject);
            }
        }

        #endregion

        #region Storage / Addressing

        /// <summary>
        /// The moniker for this object.
        /// </summary>
        public new Moniker<FrameCondition> Moniker
        {
            get { return Moniker<FrameCondition>.GetMoniker(Subject); }
        }

        /// <summary>
        /// Gets the moniker for an frame condition occurrence.
        /// </summary>
        /// <remarks>
        /// If a frame condition occurs inside a part component, you may use this
        /// method on the master frame condition to get a moniker
        /// for the occurrence as well. After the
        /// moniker is available, use the <see cref="Moniker.Target"/>
        /// method to get the occurrence from the moniker.
        /// </remarks>
        /// <param name="instancePath">The list of instances leading to the frame condition.</param>
        /// <returns>The frame condition occurrence for the instance path given.</returns>
        public new IFrameCondition GetOccurrence(IList<Instance> instancePath)
        {
            return (IFrameCondition) base.GetOccurrence(instancePath);
        }

        /// <summary>
        /// Gets the occurrence of a master frame condition for the occurrence
        /// that the specified <see cref="Instance"/> occurs in.
        /// </summary>
        /// <remarks>
        /// Since an instance may occur more than once if it is
        /// nested deeply, it is important to note that this method gets an arbitrary
        /// one of the occurrences of the instance. If you need a specific occurrence of the
        /// companion it may be better to get the monikers of all source objects, get a
        /// moniker for the instance alone, and then <see cref="Moniker.Resolve"/>
        /// to recombine the two.
        /// </remarks>
        /// <param name="instance">An <see cref="Instance"/> that the frame condition occurs in.</param>
        /// <returns>The corresponding occurrence of the frame condition.</returns>
        /// <example>
        ///   This example shows how to pick a point and create a frame condition
        ///   at the point.
        /// <code source="..\..\Examples\Examples\Point_to_Point.cs" language="c#" region="CreateFrame" title="Create FrameCondition" />
        /// </example>
        public new IFrameCondition GetOccurrence(Instance instance)
        {
            return (IFrameCondition) base.GetOccurrence(instance);
        }

        /// <summary>
        /// Gets an occurrence of a master frame condition in a graphics collection.
        /// </summary>
        /// <remarks>
        /// The frame condition returned is arbitrary if more than one occurs
        /// in the collection. If you need to determine which specific occurrence
        /// of the frame condition is present in the collection, you should use
        /// moniker addressing instead.
        /// </remarks>
        /// <param name="companionOcc">
        ///   An object whose container hierarchy includes a <see cref="Site"/>.
        /// </param>
        /// <returns>
        ///   The occurrence of the frame condition for the appropriate container's site.
        /// </returns>
        /// <seealso cref="Sites.GetSite"/>
        public new IFrameCondition GetOccurrence(IDocObject companionOcc)
        {
            return (IFrameCondition) base.GetOccurrence(companionOcc);
        }

        #endregion

        #region Factory

        private static MatingConditionStatic Static
        {
            get { return MatingConditionStatic.Instance; }
        }

        /// <summary>
        /// Create a frame condition.
        /// </summary>
        /// <param name="parent">The <see cref="Part"/> parent of the frame condition.</param>
        /// <param name="systemA">The first coordinate system of the frame condition.</param>
        /// <param name="systemB">The second coordinate system of the frame condition.</param>
        /// <returns>A new <see cref="FrameCondition"/>.</returns>
        /// <example>
        /// This example shows how to pick a point and create a frame condition at the selected point.
        /// <code source="..\..\Examples\Examples\Point_to_Point.cs" language="c#" region="CreateFrame" title="Create FrameCondition" />
        /// </example>
        public static FrameCondition Create(Part parent, ICoordinateSystem systemA, ICoordinateSystem systemB)
        {
            // The cast assumes that creating with a Part parent yields a master FrameCondition.
            return (FrameCondition) Static.CreateFrameCondition(parent, systemA, systemB);
        }

        /// <summary>
        /// Create a frame condition.
        /// </summary>
        /// <param name="parent">The parent <see cref="IPart"/> of the frame condition.</param>
        /// <param name="systemA">The first coordinate system of the frame condition.</param>
        /// <param name="systemB">The second coordinate system of the frame condition.</param>
        /// <returns>A new <see cref="IFrameCondition"/>.</returns>
        public static IFrameCondition Create(IPart parent, ICoordinateSystem systemA, ICoordinateSystem systemB)
        {
            return Static.CreateFrameCondition(parent, systemA, systemB);
        }

        #endregion

        #region IFrameCondition Members

        Moniker<IFrameCondition> IFrameCondition.Moniker
        {
            get { return Moniker<IFrameCondition>.GetMoniker(Subject); }
        }

        /// <summary>
        /// A master condition is its own master.
        /// </summary>
        FrameCondition IFrameCondition.Master
        {
            get { return this; }
        }

        /// <summary>
        /// A master condition has no original, so this is always null; only occurrences return one.
        /// </summary>
        IFrameCondition IFrameCondition.Original
        {
            get { return null; }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The first coordinate system of this frame condition.
        /// </summary>
        public ICoordinateSystem SystemA
        {
            get
            {
                // The coordinate system is read from the condition's first geometric reference.
                // The cast throws if that reference is not a coordinate system.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                    CoordinateSystemGeneral.Wrap((OblaLio.ICoordinateSystem) Subject.GeometricA));
            }
        }

        /// <summary>
        /// The second coordinate system of this frame condition.
        /// </summary>
        public ICoordinateSystem SystemB
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                    CoordinateSystemGeneral.Wrap((OblaLio.ICoordinateSystem) Subject.GeometricB));
            }
        }

        #endregion
    }

    /// <summary>
    /// This wraps an occurrence of a frame condition, one seen through an instance path, as opposed
    /// to the master FrameCondition above.
    /// </summary>
    internal class FrameConditionGeneral : MatingConditionGeneral, IFrameCondition
    {
        #region Wrapper Methods

        internal FrameConditionGeneral(IMatingConditionOcc subject) : base(subject)
        {
        }

        private IMatingConditionOcc Subject
        {
            // The unwrap returns the master interface type, so it is cast back to the occurrence
            // type this wrapper was created from.
            get { return (IMatingConditionOcc) Unwrap("this", this as IFrameCondition); }
        }
        
        internal new static IFrameCondition Wrap(OblaLio.IMatingCondition subject)
        {
            return (IFrameCondition) MatingConditionGeneral.Wrap(subject);
        }

        internal new static ICollection<IFrameCondition> Wrap(ICollection<OblaLio.IMatingCondition> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal new static IList<IFrameCondition> Wrap(IList<OblaLio.IMatingCondition> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static OblaLio.IMatingCondition Unwrap(string argName, IFrameCondition wrapper)
        {
            return MatingConditionGeneral.Unwrap(argName, wrapper);
        }

        internal static ICollection<OblaLio.IMatingCondition> Unwrap(string argName,
            ICollection<IFrameCondition> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<OblaLio.IMatingCondition> Unwrap(string argName, IList<IFrameCondition> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        /// <summary>
        /// This registers the creator for occurrence subjects, so occurrences wrap as
        /// FrameConditionGeneral and not as FrameCondition.
        /// </summary>
        [Extension(typeof(IMatingConditionOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new FrameConditionGeneral((IMatingConditionOcc) subject);
            }
        }

        #endregion

        #region IFrameCondition Members

        public Moniker<IFrameCondition> Moniker
        {
            get { return Moniker<IFrameCondition>.GetMoniker(Subject); }
        }

        public new IFrameCondition Original
        {
            get { return (IFrameCondition) base.Original; }
        }

        public new FrameCondition Master
        {
            // The master of an occurrence is expected to be a FrameCondition; the cast throws
            // otherwise.
            get { return (FrameCondition) base.Master; }
        }

        public new IFrameCondition GetOccurrence(IList<Instance> instancePath)
        {
            return (IFrameCondition) base.GetOccurrence(instancePath);
        }

        public new IFrameCondition GetOccurrence(Instance instance)
        {
            return (IFrameCondition) base.GetOccurrence(instance);
        }

        public new IFrameCondition GetOccurrence(IDocObject companionOcc)
        {
            return (IFrameCondition) base.GetOccurrence(companionOcc);
        }

        #endregion

        #region Public Properties

        public ICoordinateSystem SystemA
        {
            get
            {
                // The occurrence is cast to the mating condition interface to reach its geometric
                // references. This assumes every occurrence subject also implements that
                // interface.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                    CoordinateSystemGeneral.Wrap((OblaLio.ICoordinateSystem) ((OblaLio.IMatingCondition) Subject).GeometricA));
            }
        }

        public ICoordinateSystem SystemB
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                    CoordinateSystemGeneral.Wrap((OblaLio.ICoordinateSystem) ((OblaLio.IMatingCondition) Subject).GeometricB));
            }
        }

        #endregion
    }
}
