using System;
using System.Collections.Generic;
using OblaLio.Commands.ScriptObject.Legacy;

namespace OblaLio.Scripting.Legacy
{
    /// <summary>
    /// The older-format script object of the user settings a script is given (kept in a script
    /// file's objects as the file settings' object is).
    /// </summary>
    public class UserSettingsScriptObject_Legacy : IScriptObject_Legacy<UserSettings>
    {
        private UserSettings _settings;

        public UserSettingsScriptObject_Legacy(UserSettings settings)
        {
            _settings = settings;
            Name = BaseName;
        }

        public object Item
        {
            get { return _settings; }
        }

        public string Name { get; private set; }

        public string BaseName
        {
            get { return "UserSettings"; }
        }

        public ICollection<IInternalScriptObject_Legacy> InternalObjects { get; } = new List<IInternalScriptObject_Legacy>();

        public UserSettings TypedUnwrap()
        {
            return _settings;
        }

        public object Unwrap()
        {
            return _settings;
        }

        public void SetNameIndex(int index)
        {
            Name = BaseName + index;
        }

        public void SetName(string name)
        {
            Name = name;
        }

        public void SetObject(object obj)
        {
            _settings = (UserSettings)obj;
        }

        public Type GetObjectType()
        {
            return typeof(UserSettings);
        }

        public string ToXml()
        {
            return string.Format("<{0} Name=\"{1}\" />", GetType().Name, Name);
        }
    }
}
