using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more leaders as the properties panel shows them: the terminator at
    /// each end of the leader. A value that differs between the leaders is shown empty. The static
    /// strings are the names the detailing options show for terminator shapes.
    /// </summary>
    public class LeaderPropertiesProxy : DynamicPropertyList
    {
        readonly ILeader[] leaders;
        readonly bool fromTool;

        public static string ObliqueStringTranslated { get { return "Oblique"; } }

        public static string StartStyleResourceString { get { return "Start arrow"; } }
        public static string EndStyleResourceString { get { return "End arrow"; } }

        public static string StartStyleUndoString { get { return "Change Leader Start Arrow"; } }
        public static string EndStyleUndoString { get { return "Change Leader End Arrow"; } }

        static string Category { get { return "Leader"; } }

        public LeaderPropertiesProxy(ILeader[] leaders, bool multiLeaderSelection)
            : this(leaders, multiLeaderSelection, false)
        {
        }

        /// <param name="multiLeaderSelection">True when dimensions are selected too; both show only
        /// their arrows then, which are all the leader properties written here.</param>
        public LeaderPropertiesProxy(ICollection<ILeader> leaders, bool multiLeaderSelection, bool fromTool)
        {
            this.leaders = leaders.Where(l => l != null).ToArray();
            this.fromTool = fromTool;

            Add(StartStyleResourceString, "StartStyle", StartStyleUndoString, l => l.StartStyle, (l, v) => l.StartStyle = (LeaderTerminatorStyle) v);
            Add(EndStyleResourceString, "EndStyle", EndStyleUndoString, l => l.EndStyle, (l, v) => l.EndStyle = (LeaderTerminatorStyle) v);
        }

        public override string JournalIdentifier
        {
            get { return fromTool ? "LeaderTool" : "Leader"; }
        }

        void Add(string name, string journalName, string undoTag, Func<ILeader, object> get, Action<ILeader, object> set)
        {
            Properties.Add(new PropertyData
            {
                Name = name,
                CategoryAttribute = Category,
                TypeName = typeof(LeaderTerminatorStyle).AssemblyQualifiedName,
                JournalName = journalName,
                UndoTag = undoTag,
                GetterDelegate = () =>
                {
                    var values = leaders.Select(get).Distinct().ToArray();
                    return values.Length == 1 ? values[0] : null;
                },
                SetterDelegate = value =>
                {
                    foreach (ILeader leader in leaders)
                        set(leader, value);
                }
            });
        }
    }
}
