using System;
using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.Commands.ScriptObject.V1;

namespace OblaLio.Commands.ScriptObject
{
    /// <summary>
    /// Makes the script objects that are not smart variables: the named wrapper of a plain object
    /// a script is given (the file settings of open, insert and save, the validation info of the
    /// validate-selection writer, the share-area selections), and the command infos of recorded
    /// commands (the script object managers register what it makes).
    /// </summary>
    public class ScriptObjectFactory
    {
        public static ScriptObjectFactory Instance { get; } = new ScriptObjectFactory();

        /// <summary>
        /// A script object holding obj, typed by obj's own type (so an IScriptObject&lt;IFileSettings&gt;
        /// for file settings); null for null.
        /// </summary>
        public IScriptObject Wrap(object obj)
        {
            if (obj == null)
                return null;
            var type = typeof(WrappedScriptObject<>).MakeGenericType(obj.GetType());
            return (IScriptObject)Activator.CreateInstance(type, obj);
        }

        /// <summary>
        /// The command info a recorded command keeps in the script under its name.
        /// </summary>
        public ICommandInfo CreateCommandInfo()
        {
            return new CommandInfo();
        }

        /// <summary>
        /// A command info the API commands fill and that is not kept in the script.
        /// </summary>
        public ICommandInfo CreateTempCommandInfo()
        {
            return new TempCommandInfo();
        }

        class WrappedScriptObject<T> : IScriptObject<T>
        {
            readonly T value;

            public WrappedScriptObject(T value)
            {
                this.value = value;
            }

            public Guid Id { get; } = Guid.NewGuid();

            public string Name { get; set; }

            public string TypeName => typeof(T).Name;

            public Type PersistType => GetType();

            public ICollection<IPersistedScriptObject> ReferencedObjects { get; } = new List<IPersistedScriptObject>();

            public T TypedUnwrap()
            {
                return value;
            }

            public string ToXml()
            {
                return string.Format("<{0} Id=\"{1}\" />", TypeName, Id);
            }
        }
    }
}
