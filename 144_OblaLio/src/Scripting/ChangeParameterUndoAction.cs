using System;
using System.Linq;
using Melmedex.HistoryTracking.Managers;
using JetBrains.Annotations;
using OblaLio.UserInterface;
using OblaLio.Commands;
using OblaLio.Scripting.Managers;
using ScriptGroupParameterManager = OblaLio.Scripting.Managers.ScriptGroupParameterManager;
using ScriptGroupParameters = OblaLio.Scripting.Managers.ScriptGroupParameters;

namespace OblaLio.Scripting
{
    /// <summary>
    /// One class serves both the Set command and the rename command. An empty or null old name
    /// selects Set, as does an old name equal to the name.
    /// </summary>
    public class ChangeParameterUndoAction : IUndoAction
    {
        [NotNull] readonly String _name, _oldName;

        [CanBeNull]
        readonly Object _value, _oldValue;
                
        readonly Guid _id;


        public ChangeParameterUndoAction([NotNull] String name, [NotNull] String oldName, [CanBeNull] Object value, [CanBeNull] Object oldValue, Guid id)
        {
            _name = name;
            _oldName = oldName;
            _value = value;
            _oldValue = oldValue;
            _id = id;
        }

        public IUndoAction GetRedoAction()
        {
            // A Set has no old name, so its redo swaps the values. A rename keeps the values and
            // swaps the names, so the redo renames the scripts back.
            return string.IsNullOrEmpty(_oldName) || string.Equals(_name, _oldName) ? new ChangeParameterUndoAction(_name, _oldName, _oldValue, _value, _id) : new ChangeParameterUndoAction(_oldName, _name, _value, _oldValue, _id);
        }

        public void Apply()
        {
            // This Apply is used for both the "Set" command and the "Change parameter name" command. 
            if (!string.IsNullOrEmpty(_oldName) && !string.Equals(_name, _oldName))  // Change parameter name
            {
                //Change the parameter name in the Variable Manager 
                ScriptGroupParameters parameters = ScriptGroupParameterManager.Instance.GetParametersObject(_id);
                
                // The value moves onto _oldName and _name is cleared. The scripts below are
                // rewritten the same way, from _name to _oldName.
                parameters.TrySetMember(new ScriptSetMemberBinder(_oldName, false), _value);
                parameters.TrySetMember(new ScriptSetMemberBinder(_name, false), null);
                //Change the parameter name in the all script in a document.
                IScriptGroup[] scriptGroups = OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptGroupManager.GetScriptGroups().ToArray();
                // Only groups whose code currently references Parameters._name are rewritten.
                foreach (var scriptGroup in scriptGroups.Where(delegate(IScriptGroup g)
                                                                   {
                                                                       return g.UsedParameters.Contains(_name);
                                                                   }))
                {
                     scriptGroup.RenameParameter(_name, _oldName);
                 

                } 

            }
            else
            {
                // This is the "Set" command
                ScriptGroupParameterManager.Instance.GetParametersObject(_id).TrySetMember(new ScriptSetMemberBinder(_name, false), _oldValue);
            }
        }
    }
}
