using System;
using System.Collections.Generic;
using OblaLio.Commands.ScriptObject.Legacy;

namespace OblaLio.Scripting.Legacy
{
    /// <summary>
    /// The older-format script object of the file settings a script passes to open, insert and
    /// save (the V16 document commands take it as IScriptObject_Legacy&lt;IFileSettings_Legacy&gt;
    /// and apply its Settings).
    /// </summary>
    public class FileSettingsScriptObject_Legacy : IScriptObject_Legacy<IFileSettings_Legacy>, IFileSettings_Legacy
    {
        private FileSettings _settings;

        public FileSettingsScriptObject_Legacy(FileSettings settings)
        {
            _settings = settings;
            Name = BaseName;
        }

        public FileSettings Settings
        {
            get { return _settings; }
        }

        public object Item
        {
            get { return _settings; }
        }

        public string Name { get; private set; }

        public string BaseName
        {
            get { return "FileSettings"; }
        }

        public ICollection<IInternalScriptObject_Legacy> InternalObjects { get; } = new List<IInternalScriptObject_Legacy>();

        public IFileSettings_Legacy TypedUnwrap()
        {
            return this;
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
            _settings = (FileSettings)obj;
        }

        public Type GetObjectType()
        {
            return typeof(FileSettings);
        }

        public string ToXml()
        {
            return string.Format("<{0} Name=\"{1}\" />", GetType().Name, Name);
        }
    }
}
