using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace OblaLio.Commands.ScriptObject
{
    /// <summary>
    /// A named smart variable as scripts see it, over an occurrence smart variable; the script
    /// editor lists only the members of IScriptSmartVariableIntellisense.
    /// </summary>
    public class ScriptSmartVariable : IScriptSmartVariable
    {
        static readonly Type IntellisenseType = typeof(IScriptSmartVariableIntellisense);

        public ScriptSmartVariable(IOccurrenceSmartVariable occurrenceSmartVariable)
        {
            OccurrenceSmartVariable = occurrenceSmartVariable;
            RecordedMoniker = GetMoniker(occurrenceSmartVariable);
        }

        public IOccurrenceSmartVariable OccurrenceSmartVariable { get; private set; }

        public Guid Id { get; } = Guid.NewGuid();

        public string Name { get; set; }

        public string TypeName => OccurrenceSmartVariable.TypeName;

        public Type PersistType => GetType();

        public ICollection<IPersistedScriptObject> ReferencedObjects => new List<IPersistedScriptObject> { OccurrenceSmartVariable };

        /// <summary>
        /// The moniker of the object the variable was recorded on, as text.
        /// </summary>
        public string RecordedMoniker { get; }

        public ISmartVariableMatchIntellisense Match => OccurrenceSmartVariable.Match();

        public object Item => OccurrenceSmartVariable.Match()?.Item;

        public SmartVariableState State => OccurrenceSmartVariable.State(null);

        public ISmartVariableMatch TempMatch
        {
            get
            {
                var match = OccurrenceSmartVariable.GetLastMatch(out var temp);
                return temp ? match : null;
            }
        }

        public IList<ISearchCharacteristicIntellisense> SearchCharacteristics => OccurrenceSmartVariable.SearchCharacteristics;

        public IList<IRefineCharacteristicIntellisense> RefineCharacteristics => OccurrenceSmartVariable.RefineCharacteristics;

        public ICollection<string> MemberNames => IntellisenseType.GetProperties().Select(p => p.Name)
            .Concat(IntellisenseType.GetMethods().Where(m => !m.IsSpecialName).Select(m => m.Name)).Distinct().ToList();

        public bool HideOtherMembers => true;

        public MemberInfo GetMemberType(string name)
        {
            return IntellisenseType.GetMember(name).FirstOrDefault();
        }

        public void Unbind()
        {
            OccurrenceSmartVariable.Unbind();
        }

        public IList<ISmartVariableMatchIntellisense> GetMatches()
        {
            return OccurrenceSmartVariable.Matches.Cast<ISmartVariableMatchIntellisense>().ToList();
        }

        public ISmartVariableMatch GetLastMatch(out bool temp, bool onOpen = false)
        {
            return OccurrenceSmartVariable.GetLastMatch(out temp, onOpen);
        }

        public void ReplaceOccurenceSmartVariable(IOccurrenceSmartVariable occurrenceSmartVariable)
        {
            OccurrenceSmartVariable = occurrenceSmartVariable;
        }

        public string ToXml()
        {
            return string.Format("<{0} Id=\"{1}\" Name=\"{2}\" />", GetType().Name, Id, Name);
        }

        static string GetMoniker(IOccurrenceSmartVariable occ)
        {
            var eval = SmartVariableMatch.GetEvaluation((occ as SmartVariable)?.Target);
            return eval?.Moniker?.ToString();
        }
    }
}
