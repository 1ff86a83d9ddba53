using System;
using System.Collections.Generic;

namespace OblaLio.Api.V23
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

        /// <summary>
        /// Master-side wrapper; instances are built by the Creator below when the wrapper lookup
        /// meets an IMatingCondition.
        /// </summary>
        internal TangentCondition(OblaLio.IMatingCondition subject) : base(subject)
        {
        }

        private OblaLio.IMatingCondition Subject
        {
            get => Unwrap("this", this);
        }

        #region Type mapping methods

        internal static OblaLio.IMatingCondition Unwrap(string argName, TangentCondition wrapper)
        {
            return (OblaLio.IMatingCondition) GeometricCondition.Unwrap(argName, (GeometricCondition) wrapper);
        }

        #endregion

        /// <inheritdoc cref="DocObject.Moniker" />
        public new Moniker<TangentCondition> Moniker
        {
            get => Moniker<TangentCondition>.GetMoniker(Subject);
        }

        /// <summary>
        /// Explicit interface members let the typed Moniker stay public while ITangentCondition
        /// callers still get a Moniker&lt;ITangentCondition&gt;.
        /// </summary>
        Moniker<ITangentCondition> ITangentCondition.Moniker
        {
            get => Moniker<ITangentCondition>.GetMoniker(Subject);
        }

        TangentCondition ITangentCondition.Master
        {
            // A master is its own Master.
            get => this;
        }

        ITangentCondition ITangentCondition.Original
        {
            // A master has no Original; only occurrence wrappers return a non-null value.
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

        /// <summary>
        /// Offset is routed through RemoteObject so the host object is accessed under the declared
        /// access mode from any thread.
        /// </summary>
        public double Offset
        {
            get => RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                () => Subject.Offset);
            set => RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                () => { Subject.Offset = value; });
        }

        #endregion for ITangentCondition
        #region Creator

        #endregion for Creator
    }
}
