/*
 * A list of UICommand objects that keeps a name-to-command dictionary in step with each add,
 * insert, set and remove, so commands can be found by CommandName. When two commands share a name,
 * the dictionary holds the one added last. It also defines the event arguments for a text change,
 * which carry the component involved.
 */
using System.Collections.Generic;
using System.ComponentModel;

using OblaLio.Collections;

namespace OblaLio.UICommands
{
    using IComponent = System.ComponentModel.IComponent;
    [Editor(typeof(UICommandCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public class UICommandCollection : NotifyList<UICommand>
    {
        #region Constructor

        public UICommandCollection()
            : base()
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Returns the live dictionary rather than a copy, so callers see later changes. The
        /// attributes hide it from the property grid and from IntelliSense.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public Dictionary<string, UICommand> UICommandNameToCommands
        {
            get
            {
                return commandNameToCommands;
            }
        }

        public new UICommand this[int index]
        {
            get
            {
                return base[index];
            }
            set
            {
                // The new value is stored in the list first and then mapped by name. It replaces
                // any mapping that other commands already have under that name.
                base[index] = value;
                AddToDictionary(value);
            }
        }

        #endregion

        #region Public Methods

        public new void Add(UICommand item)
        {
            // A null item or an instance already in the list is ignored, so Add never appends the
            // same object twice.
            if (null == item || Contains(item))
            {
                return;
            }

            AddToDictionary(item);
            base.Add(item);
        }

        /// <summary>
        /// Overwrites an existing item in the collection... does not allow for multiple entries of the same command name
        /// </summary>
        /// <param name="item">Command to overwrite with the same command name handles</param>
        public void OverWrite(UICommand item)
        {
            if (null == item || Contains(item))
            {
                return;
            }

            UICommand existing;
            // For example, if the list holds A named "Hide", OverWrite(B named "Hide") removes A
            // from the list and appends B at the end. AddToDictionary then points "Hide" at B.
            if (commandNameToCommands.TryGetValue(item.CommandName, out existing))
            {
                base.Remove(existing);
            }

            AddToDictionary(item);
            base.Add(item);
        }

        public new void AddRange(IEnumerable<UICommand> collection)
        {
            // Unlike Add, this does no null or duplicate check. Every item goes into the list
            // before any is mapped.
            base.AddRange(collection);
            foreach (UICommand item in collection)
            {
                AddToDictionary(item);
            }
        }

        public new void Insert(int index, UICommand item)
        {
            base.Insert(index, item);
            AddToDictionary(item);
        }

        public new void InsertRange(int index, IEnumerable<UICommand> collection)
        {
            base.InsertRange(index, collection);
            foreach (UICommand item in collection)
            {
                AddToDictionary(item);
            }
        }

        public new void Remove(UICommand item)
        {
            base.Remove(item);
            RemoveFromDictionary(item);
        }

        #endregion

        #region Private Methods

        private void AddToDictionary(UICommand command)
        {
            // A command with a null CommandName stays in the list but gets no mapping.
            if (null != command.CommandName)
            {
                if (commandNameToCommands.ContainsKey(command.CommandName))
                {
                    commandNameToCommands[command.CommandName] = command; // overwrite duplicates
                    return;
                }
                commandNameToCommands.Add(command.CommandName, command);
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static UICommand EmptyCommand
        {
            get { return _emptyCommand; }

        }

        private void RemoveFromDictionary(UICommand command)
        {
            UICommand mapped;
            // The mapping is dropped only if it points at this exact instance. Removing an older
            // duplicate therefore keeps the mapping of the command that replaced it.
            if (null != command.CommandName
                && commandNameToCommands.TryGetValue(command.CommandName, out mapped)
                && ReferenceEquals(mapped, command))
            {
                commandNameToCommands.Remove(command.CommandName);
            }
        }

        #endregion

        private readonly Dictionary<string, UICommand> commandNameToCommands = new Dictionary<string, UICommand>();
        /// <summary>
        /// A single static instance returned by EmptyCommand and shared across all collections.
        /// </summary>
        private static readonly UICommand _emptyCommand = new UICommand();
    }

    public class UICommandTextChangedEventArgs : ValueChangedEventArgs<string>
    {
        public UICommandTextChangedEventArgs(IComponent component, string oldValue, string newValue)
            : base(oldValue, newValue)
        {
            this.Component = component;
        }

        public IComponent Component { get; set; }
    }


}
