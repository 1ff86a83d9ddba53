/*
 * Presents a host mating condition (OblaLio.IMatingCondition) as a public tangent condition. Wrap
 * and Unwrap delegate to GeometricCondition and cast the result, and the collection overloads
 * convert each element in turn. The private Subject property unwraps the instance itself before
 * every host call. Seen as an ITangentCondition, this object is its own Master and has no
 * Original, while GetOccurrence results come from the base class cast to ITangentCondition. New
 * conditions come from the shared MatingConditionStatic instance, and Offset is read and written
 * on the host through RemoteObject.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Api.V19
{
    /// <summary>
    ///     A mating condition that specifies that two geometric entities should remain in contact but need not be coincident.
    ///     The two geometric entities are tangent at the point of contact.
    /// </summary>
    /// <operations>
    ///     <operation>Mate</operation>
    /// </operations>
    public class TangentCondition : GeometricCondition, ITangentCondition
    {
        #region ITangentCondition Members

        internal TangentCondition(OblaLio.IMatingCondition subject) : base(subject)
        {
        }

        private OblaLio.IMatingCondition Subject
        {
            // Resolves to the static Unwrap overload that takes a TangentCondition, so the host
            // object is obtained through GeometricCondition.Unwrap with "this" as the argument
            // name.
            get => Unwrap("this", this);
        }

        #region Type mapping methods

        internal static TangentCondition Wrap(OblaLio.IMatingCondition subject)
        {
            return (TangentCondition) GeometricCondition.Wrap(subject);
        }

        internal static ICollection<TangentCondition> Wrap(ICollection<OblaLio.IMatingCondition> subjects)
        {
            return Collections.CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<TangentCondition> Wrap(IList<OblaLio.IMatingCondition> subjects)
        {
            return Collections.CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static OblaLio.IMatingCondition Unwrap(string argName, TangentCondition wrapper)
        {
            return (OblaLio.IMatingCondition) GeometricCondition.Unwrap(argName, (GeometricCondition) wrapper);
        }

        internal static ICollection<OblaLio.IMatingCondition> Unwrap(string argName,
            ICollection<TangentCondition> wrappers)
        {
            return Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<OblaLio.IMatingCondition> Unwrap(string argName, IList<TangentCondition> wrappers)
        {
            return Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        #endregion

        /// <inheritdoc cref="DocObject.Moniker" />
        public new Moniker<TangentCondition> Moniker
        {
            // Both monikers are built from the same host subject; only the type parameter differs,
            // Moniker<TangentCondition> for users of the class and Moniker<ITangentCondition>
            // through the interface.
            get => Moniker<TangentCondition>.GetMoniker(Subject);
        }

        Moniker<ITangentCondition> ITangentCondition.Moniker
        {
            get => Moniker<ITangentCondition>.GetMoniker(Subject);
        }

        TangentCondition ITangentCondition.Master
        {
            get => this;
        }

        ITangentCondition ITangentCondition.Original
        {
            // Through ITangentCondition this class reports itself as its own Master, and Original
            // is null in every case.
            get => null;
        }

        /// <inheritdoc cref="DocObject.GetOccurrence(IList{Instance})" />
        public new ITangentCondition GetOccurrence(IList<Instance> instancePath)
        {
            return (ITangentCondition) base.GetOccurrence(instancePath);
        }

        /// <inheritdoc cref="DocObject.GetOccurrence(Instance)" />
        public new ITangentCondition GetOccurrence(Instance instance)
        {
            return (ITangentCondition) base.GetOccurrence(instance);
        }

        /// <inheritdoc cref="DocObject.GetOccurrence(IDocObject)" />
        public new ITangentCondition GetOccurrence(IDocObject companionOcc)
        {
            return (ITangentCondition) base.GetOccurrence(companionOcc);
        }

        private static MatingConditionStatic Static
        {
            get => MatingConditionStatic.Instance;
        }

        public static TangentCondition Create(Part parent, IHasShape geometricA, IHasShape geometricB)
        {
            // Casts the shared factory result to the concrete TangentCondition, which throws
            // InvalidCastException if CreateTangentCondition returns a different
            // ITangentCondition; the IPart overload below returns the result without a cast.
            return (TangentCondition) Static.CreateTangentCondition(parent, geometricA, geometricB);
        }

        public static ITangentCondition Create(IPart parent, IHasShape geometricA, IHasShape geometricB)
        {
            return Static.CreateTangentCondition(parent, geometricA, geometricB);
        }

        public double Offset
        {
            get => RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                () => Subject.Offset);
            // Write access; value is assigned to the host unchanged, with no range check here.
            set => RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                () => { Subject.Offset = value; });
        }

        #endregion for ITangentCondition

        #region Creator

        [Extension(typeof(OblaLio.IMatingCondition))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                // Registered for OblaLio.IMatingCondition, whereas the creator in
                // TangentConditionGeneral is registered for IMatingConditionOcc.
                return new TangentCondition((OblaLio.IMatingCondition) subject);
            }
        }

        #endregion for Creator
    }
}
