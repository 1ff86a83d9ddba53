/*
 * Presents a host mating-condition occurrence (IMatingConditionOcc) as an ITangentCondition.
 * Static Wrap and Unwrap go through GeometricConditionGeneral and cast the result, and the
 * collection overloads convert each element under the same argument name. Inherited members are
 * declared again with new only to cast them: Master to the concrete TangentCondition, Original and
 * occurrences to ITangentCondition. Offset reaches the host through RemoteObject after the
 * occurrence is cast back to OblaLio.IMatingCondition.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Api.V19
{
    internal class TangentConditionGeneral : GeometricConditionGeneral, ITangentCondition
    {
        #region ITangentCondition Members

        internal TangentConditionGeneral(IMatingConditionOcc subject) : base(subject)
        {
        }

        private IMatingConditionOcc Subject
        {
            // Casting this to ITangentCondition selects the static Unwrap overload. Its
            // OblaLio.IMatingCondition result is then cast to IMatingConditionOcc, which throws
            // InvalidCastException if the host object is not an occurrence.
            get => (IMatingConditionOcc) Unwrap("this", (ITangentCondition) this);
        }

        #region Type mapping methods

        internal static ITangentCondition Wrap(OblaLio.IMatingCondition subject)
        {
            return (ITangentCondition) GeometricConditionGeneral.Wrap(subject);
        }

        internal static ICollection<ITangentCondition> Wrap(ICollection<OblaLio.IMatingCondition> subjects)
        {
            return Collections.CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<ITangentCondition> Wrap(IList<OblaLio.IMatingCondition> subjects)
        {
            return Collections.CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static OblaLio.IMatingCondition Unwrap(string argName, ITangentCondition wrapper)
        {
            return (OblaLio.IMatingCondition) GeometricConditionGeneral.Unwrap(argName, (IGeometricCondition) wrapper);
        }

        internal static ICollection<OblaLio.IMatingCondition> Unwrap(string argName,
            ICollection<ITangentCondition> wrappers)
        {
            return Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<OblaLio.IMatingCondition> Unwrap(string argName, IList<ITangentCondition> wrappers)
        {
            return Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        #endregion

        public new Moniker<ITangentCondition> Moniker
        {
            get => Moniker<ITangentCondition>.GetMoniker(Subject);
        }

        public new ITangentCondition Original
        {
            get => (ITangentCondition) base.Original;
        }

        public new TangentCondition Master
        {
            // Master is the concrete TangentCondition, while Original stays an ITangentCondition;
            // the cast throws if base.Master yields another type.
            get => (TangentCondition) base.Master;
        }

        public new ITangentCondition GetOccurrence(IList<Instance> instancePath)
        {
            return (ITangentCondition) base.GetOccurrence(instancePath);
        }

        public new ITangentCondition GetOccurrence(Instance instance)
        {
            return (ITangentCondition) base.GetOccurrence(instance);
        }

        public new ITangentCondition GetOccurrence(IDocObject companionOcc)
        {
            return (ITangentCondition) base.GetOccurrence(companionOcc);
        }

        public double Offset
        {
            // Reads and writes go through RemoteObject so the host object is touched under the
            // declared access mode; the setter uses Write access.
            get => RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                () => ((OblaLio.IMatingCondition) Subject).Offset);
            // The occurrence is cast to OblaLio.IMatingCondition to reach Offset, and the value is
            // stored as given, with no range check.
            set => RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                () => { ((OblaLio.IMatingCondition) Subject).Offset = value; });
        }

        #endregion

        #region Creator

        [Extension(typeof(IMatingConditionOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                // Casts the subject to IMatingConditionOcc, so a subject of another type throws
                // InvalidCastException instead of producing a wrapper.
                return new TangentConditionGeneral((IMatingConditionOcc) subject);
            }
        }

        #endregion for Creator
    }
}
