using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A condition that couples the rotation of two geometric objects, as gears or a belt do.
    /// </summary>
    public class GearCondition : GeometricCondition, IGearCondition
    {
        internal GearCondition(OblaLio.IMatingCondition subject) : base(subject) { }

        OblaLio.IMatingCondition Subject { get { return Unwrap("this", this); } }

        #region Static Members

        internal static new GearCondition Wrap(OblaLio.IMatingCondition subject)
        {
            return (GearCondition)GeometricCondition.Wrap(subject);
        }

        internal static new OblaLio.IMatingCondition Unwrap(string argName, GearCondition wrapper)
        {
            return GeometricCondition.Unwrap(argName, wrapper);
        }

        #endregion

        #region IGearCondition Members

        public new Moniker<GearCondition> Moniker { get { return Moniker<GearCondition>.GetMoniker(Subject); } }

        Moniker<IGearCondition> IGearCondition.Moniker { get { return Moniker<IGearCondition>.GetMoniker(Subject); } }

        GearCondition IGearCondition.Master { get { return this; } }

        IGearCondition IGearCondition.Original { get { return null; } }

        public new IGearCondition GetOccurrence(IList<Instance> instancePath) { return (IGearCondition)base.GetOccurrence(instancePath); }

        public new IGearCondition GetOccurrence(Instance instance) { return (IGearCondition)base.GetOccurrence(instance); }

        public new IGearCondition GetOccurrence(IDocObject companionOcc) { return (IGearCondition)base.GetOccurrence(companionOcc); }

        /// <summary>
        /// A belt turns both objects the same way, gears turn them opposite ways: the condition's
        /// reversed rotation direction.
        /// </summary>
        public bool IsBelt
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.IsRotationDirectionReversed; }); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { Subject.IsRotationDirectionReversed = value; }); }
        }

        #endregion

        /// <summary>
        /// Reached through the type switch of MatingCondition's creator.
        /// </summary>
        [Extension(typeof(OblaLio.IMatingCondition))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new GearCondition((OblaLio.IMatingCondition)subject);
            }
        }
    }
}
