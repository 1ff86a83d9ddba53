using System;
using OblaLio.UserInterface;

namespace OblaLio.Commands.ScriptObject
{
    /// <summary>
    /// The smart variable of an object as it occurs in a component: it matches what its master
    /// variable matches, seen in the occurrence the object stood in.
    /// </summary>
    public class OccurrenceSmartVariable : SmartVariable, IOccurrenceSmartVariable
    {
        OccurrenceSmartVariable(SmartVariableFactory factory, object target, IMasterSmartVariable master)
            : base(factory, target)
        {
            Master = master;
        }

        /// <summary>
        /// The occurrence variable of obj, over the master variable the session's script object
        /// manager holds (or makes) for obj's master; null when no master variable is made.
        /// </summary>
        internal static OccurrenceSmartVariable Create(SmartVariableFactory factory, object obj)
        {
            var manager = Session.Current?.ScriptingContext?.ScriptObjectManager;
            IMasterSmartVariable master;
            switch (obj)
            {
                case IEvaluation eval:
                    master = manager != null
                        ? manager.GetCreateMasterSmartVariable(eval.GetMaster<IEvaluation>(), null)
                        : SmartVariableFactories.MasterFactory.Wrap(eval.GetMaster<IEvaluation>()) as IMasterSmartVariable;
                    break;
                case ISelectionPoint point:
                    master = manager != null
                        ? manager.GetCreateMasterSmartVariable(point, null)
                        : SmartVariableFactories.MasterFactory.Wrap(point) as IMasterSmartVariable;
                    break;
                case ISmartVariableObject svObject:
                    master = manager != null
                        ? manager.GetCreateMasterSmartVariable(svObject, null)
                        : SmartVariableFactories.MasterFactory.Wrap(svObject.Master ?? svObject) as IMasterSmartVariable;
                    break;
                default:
                    master = SmartVariableFactories.MasterFactory.Wrap(obj) as IMasterSmartVariable;
                    break;
            }
            return master == null ? null : new OccurrenceSmartVariable(factory, obj, master);
        }

        public IMasterSmartVariable Master { get; }

        public Type WrapperType => Target.GetType();

        public override string TypeName => Master.TypeName;

        public override ISmartVariable Parent => Master.Parent;

        /// <summary>
        /// The live object, else the master's match seen in this variable's occurrence.
        /// </summary>
        public override ISmartVariableMatch Match(ISmartVariableAcceptanceCriteria criteria = null)
        {
            var last = GetLastMatch(out _);
            if (last != null && last.IsAlive)
                return last;
            var masterMatch = Master.Match(criteria);
            if (masterMatch == null)
                return null;
            var match = masterMatch.GetOccurrence(SmartVariableMatch.GetEvaluation(Target));
            Bind(match, false);
            return match;
        }
    }
}
