/*
 * Keeps a tool option's value across tool sessions in a static dictionary, keyed by the parent's
 * type name and the option name. Enabling through TransferValue loads any stored value into
 * CurrentValue, and disabling saves CurrentValue back. SetInitialValue seeds the store only before
 * the first enable and only for a missing key. The text input subclass copies the control's value
 * into CurrentValue before saving, and pushes the loaded value into the control after loading.
 */
namespace OblaLio.UserInterface
{
    using System.Collections.Generic;

    internal class PersistentToolOption<T>
    {
        /// <summary>
        /// The dictionary is static in a generic class, so each T has its own dictionary, shared by
        /// every option of that T.
        /// </summary>
        private static Dictionary<string, T> persistentValues = new Dictionary<string, T>();

        private T currentValue;
        private readonly string optionName;
        /// <summary>
        /// Built once from the first parent passed in; later parents reuse it.
        /// </summary>
        private string key;
        private bool initialized;
        /// <summary>
        /// When false, nothing is read or written, though enabling still marks the option
        /// initialized.
        /// </summary>
        private readonly bool persist;

        public PersistentToolOption(string optionName, T defaultValue, bool persist = true)
        {
            this.optionName = optionName;
            currentValue = defaultValue;
            this.persist = persist;
        }

        /// <summary>
        /// An option named by its PersistentOptionName number; it is kept under that member's name.
        /// </summary>
        public PersistentToolOption(uint optionName, T defaultValue, bool persist = true)
            : this(((PersistentOptionName)optionName).ToString(), defaultValue, persist)
        {
        }

        /// <summary>
        /// An option of a well-known group, named by its UI command; it is kept under
        /// "Group.Command" and starts at the type's default value.
        /// </summary>
        public PersistentToolOption(WellKnownGroupIds groupId, CommandId commandId)
            : this(groupId + "." + commandId, default(T))
        {
        }

        private string CreateKey(object parent)
        {
            var typeName = parent.GetType().ToString();
            // A parent of type Ns.MyTool with option "Width" gives the key "Ns.MyTool.Width".
            return string.Join(".", typeName, optionName);
        }

        public void TransferValue(object parent, bool isEnabled)
        {
            if (persist)
            {
                if (isEnabled)
                {
                    if (key == null)
                    {
                        key = CreateKey(parent);
                    }

                    T storedValue;
                    if (persistentValues.TryGetValue(key, out storedValue))
                    {
                        currentValue = storedValue;
                    }
                }
                else if (key != null)
                {
                    // Saving needs a key from an earlier enable or from SetInitialValue; without
                    // one, disabling stores nothing.
                    persistentValues[key] = currentValue;
                }
            }

            if (isEnabled)
            {
                initialized = true;
            }
        }

        public void SetInitialValue(object parent, T value)
        {
            if (initialized)
            {
                return;
            }

            if (key == null)
            {
                key = CreateKey(parent);
            }

            // A value already stored, for example from an earlier session, wins over the initial
            // value.
            if (!persistentValues.ContainsKey(key))
            {
                persistentValues[key] = value;
            }
        }

        public T CurrentValue
        {
            get { return currentValue; }
            set { currentValue = value; }
        }
    }

    internal class TextInputPersistentToolOption : PersistentToolOption<double>
    {
        public TextInputPersistentToolOption(string optionName, double defaultValue, bool persist = true)
            : base(optionName, defaultValue, persist)
        {
        }

        public void TransferValue(object parent, INumericInputOption textInput, bool isEnabled)
        {
            // Reads the control before saving and writes to it after loading. The reverse order
            // would save a stale value or show the old one.
            if (!isEnabled && textInput != null)
            {
                CurrentValue = textInput.Value;
            }

            TransferValue(parent, isEnabled);

            if (isEnabled && textInput != null)
            {
                textInput.SetValue(CurrentValue);
            }
        }

        public void TransferValue(object parent, TextInput textInput, bool isEnabled)
        {
            if (!isEnabled)
            {
                CurrentValue = textInput.Value;
            }

            TransferValue(parent, isEnabled);

            if (isEnabled)
            {
                textInput.SetValue(CurrentValue);
            }
        }
    }
}
