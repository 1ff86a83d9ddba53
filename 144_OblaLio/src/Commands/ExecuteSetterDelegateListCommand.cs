using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Runs the setters of property values changed in the properties panel as one undoable command,
    /// named by the undo tag of the property.
    /// </summary>
    public class ExecuteSetterDelegateListCommand : ModifyCommand
    {
        public ExecuteSetterDelegateListCommand(IList<Pair<PropertyData, object>> delegateList, string name)
            : base(CreateTask(delegateList), name)
        {
        }

        /// <summary>
        /// Runs the setters through the session; false when the session did not execute the command.
        /// </summary>
        public static bool Execute(IList<Pair<PropertyData, object>> delegateList, string undoTag)
        {
            return Session.Current.ExecuteCommand(new ExecuteSetterDelegateListCommand(delegateList, undoTag));
        }

        /// <summary>
        /// Runs the setters, each with the object paired with it, as one command named by the undo tag.
        /// </summary>
        public static bool Execute(IList<Pair<SetterDelegate, object>> setterList, string undoTag)
        {
            var pairs = new List<Pair<SetterDelegate, object>>(setterList);
            return Session.Current.ExecuteCommand(new ModifyCommand(() =>
            {
                foreach (Pair<SetterDelegate, object> pair in pairs)
                    pair.First?.Invoke(pair.Second);
            }, undoTag));
        }

        /// <summary>
        /// Calls each property's setter with its new value, in list order.
        /// </summary>
        public static void CallSetterDelegates(IList<Pair<PropertyData, object>> delegateList)
        {
            foreach (Pair<PropertyData, object> pair in delegateList)
            {
                if (pair.First.SetterDelegate != null)
                    pair.First.SetterDelegate(pair.Second);
            }
        }

        static ModifyCommandTask CreateTask(IList<Pair<PropertyData, object>> delegateList)
        {
            // The caller clears its list after running the command, so the command keeps its own copy.
            var pairs = new List<Pair<PropertyData, object>>(delegateList);
            return () => CallSetterDelegates(pairs);
        }
    }
}
