/*
 * Defines a document's custom properties: an abstract property with a name, id and hide flag, plus
 * number, text, boolean and date variants, all serializable with XmlSerializer through the
 * XmlInclude list. Each variant changes its value through SetValue. SetValue returns false for an
 * unchanged value; otherwise it records an undo action holding the old value, stores the new one
 * and raises PropertyChanged with the property name. Undo actions are recorded only once the
 * property is attached to a document whose IsComplete is true, so building or loading a property
 * adds no undo history. Every undo action writes the stored field directly.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace OblaLio
{
    [Serializable]
    [XmlInclude(typeof(CustomDocumentDateProperty))]
    [XmlInclude(typeof(CustomDocumentNumberProperty))]
    [XmlInclude(typeof(CustomDocumentTextProperty))]
    [XmlInclude(typeof(CustomDocumentBoolProperty))]
    public abstract class CustomDocumentProperty : IStringValueProvider
    {
        private string name;
        private Guid id;
        private bool hide;

        /// <summary>
        /// A single delegate field rather than an event; both binary and XML serialization skip it,
        /// so a deserialized property starts with no handler.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        public CustomPropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged()
        {
            this.PropertyChanged?.Invoke(this.Name);
        }

        [XmlAttribute("name")]
        public string Name
        {
            get => this.name;
            set
            {
                // A rename is ignored, with no undo mark or notification, when any property of the
                // owning document already has the new name, this one included; a detached property
                // accepts any name.
                if (this.document != null)
                {
                    foreach (var prop in this.document.CustomProperties.Properties)
                    {
                        if (prop.Name == value)
                            return;
                    }
                }

                // The undo action is created before the assignment, so it captures the old name.
                this.SetUndoMark(new UndoRenameCustomProperty(this));
                this.name = value;
                this.OnPropertyChanged();
            }
        }

        [XmlAttribute("id")]
        public Guid Id { get => this.id; set => this.id = value; }

        [XmlAttribute("hide")]
        public bool Hide { get => this.hide; set => this.hide = value; }

        public abstract string StringValue();
        public abstract string StringValue(IFormatProvider formatProvider);

        public CustomDocumentProperty()
        {
            // Each new property gets a fresh Guid; when loading from XML, the id attribute then
            // replaces it through the Id setter.
            this.id = Guid.NewGuid();
        }
        public CustomDocumentProperty(string name)
        {
            this.name = name;
            this.id = Guid.NewGuid();
        }

        /// <summary>
        /// Not serialized, so a deserialized property has no document until Document is set
        /// internally; until then renames are unchecked and no undo is recorded.
        /// </summary>
        [NonSerialized]
        private IDocument document;

        [XmlIgnore]
        public IDocument Document { get => document; internal set => document = value; }
        protected void SetUndoMark(IUndoAction action)
        {
            // Skipped while the document is incomplete, which keeps changes made during assembly
            // out of the undo history.
            if (this.document != null && this.document.IsComplete)
                this.document.AddUndoAction(action);
        }
        [XmlIgnore]
        public abstract Type Type { get; }

        #region UndoActions

        /// <summary>
        /// Restores the name saved at construction; GetRedoAction saves the current name in a new
        /// action of the same kind.
        /// </summary>
        private class UndoRenameCustomProperty : IUndoAction
        {
            private readonly CustomDocumentProperty stored;
            private readonly string name;
            public UndoRenameCustomProperty(CustomDocumentProperty original)
            {
                this.stored = original;
                this.name = original.Name;
            }

            public IUndoAction GetRedoAction()
            {
                return new UndoRenameCustomProperty(this.stored);
            }

            public void Apply()
            {
                // Writes the field directly, so restoring checks no duplicate names, records no
                // further undo action and raises no PropertyChanged.
                this.stored.name = this.name;
            }
        }

        #endregion

    }

    [Serializable]
    public class CustomDocumentNumberProperty : CustomDocumentProperty
    {
        private double value;

        public bool SetValue(double value)
        {
            // Uses exact double equality, so setting 0.1 + 0.2 while 0.3 is stored counts as a
            // change. NaN never equals itself, so setting NaN over NaN records an undo action
            // every time.
            if (value == this.value)
                return false;
            SetUndoMark(new UndoCustomNumberValueChange(this));
            this.value = value;
            OnPropertyChanged();
            return true;
        }

        [XmlElement("Value")]
        public double Value
        {
            get => this.value;
            // The setter goes through SetValue and discards its result, so assigning an equal
            // value does nothing.
            set => this.SetValue(value);
        }

        public CustomDocumentNumberProperty()
        {
        }
        /// <summary>
        /// Copies the name and value but not Id, Hide or Document; the copy gets a new Guid from
        /// the base constructor.
        /// </summary>
        public CustomDocumentNumberProperty(CustomDocumentNumberProperty other)
            : base(other.Name)
        {
            this.value = other.value;
        }
        public CustomDocumentNumberProperty(string name) : base(name)
        {
        }

        [XmlIgnore]
        public override Type Type
        {
            get { return typeof(double); }
        }

        public override string StringValue()
        {
            // Formats with the current culture; the overload below lets callers choose a provider.
            return this.Value.ToString();
        }

        public override string StringValue(IFormatProvider formatProvider)
        {
            return this.Value.ToString(formatProvider);
        }

        #region UndoActions
        /// <summary>
        /// Captures the number at construction, which SetValue does before it assigns the new
        /// value.
        /// </summary>
        private class UndoCustomNumberValueChange : IUndoAction
        {
            private readonly CustomDocumentNumberProperty stored;
            private readonly double value;
            public UndoCustomNumberValueChange(CustomDocumentNumberProperty original)
            {
                this.stored = original;
                this.value = original.Value;
            }
            public IUndoAction GetRedoAction()
            {
                return new UndoCustomNumberValueChange(this.stored);
            }
            public void Apply()
            {
                this.stored.value = this.value;
            }
        }
        #endregion

    }

    [Serializable]
    public class CustomDocumentTextProperty : CustomDocumentProperty
    {
        /// <summary>
        /// Starts empty, and SetValue refuses null, so these members never make Value null.
        /// </summary>
        private string value = string.Empty;

        public bool SetValue(string value)
        {
            if (value == null)
                return false;
            // String == is ordinal, so a change in letter case alone counts as a change.
            if (value == this.value)
                return false;
            SetUndoMark(new UndoCustomTextValueChange(this));
            this.value = value;
            OnPropertyChanged();
            return true;
        }

        [XmlElement("Value")]
        public string Value
        {
            get => this.value;
            set => this.SetValue(value);
        }

        public CustomDocumentTextProperty()
        {
        }
        public CustomDocumentTextProperty(CustomDocumentTextProperty other)
            : base(other.Name)
        {
            this.value = other.value;
        }
        public CustomDocumentTextProperty(string name)
            : base(name)
        {
        }

        [XmlIgnore]
        public override Type Type
        {
            get { return typeof(string); }
        }

        public override string StringValue()
        {
            return this.value;
        }

        public override string StringValue(IFormatProvider formatProvider)
        {
            // Text needs no formatting, so the provider is ignored.
            return this.value;
        }

        #region UndoActions
        private class UndoCustomTextValueChange : IUndoAction
        {
            private readonly CustomDocumentTextProperty stored;
            private readonly string value;
            public UndoCustomTextValueChange(CustomDocumentTextProperty original)
            {
                this.stored = original;
                this.value = original.Value;
            }
            public IUndoAction GetRedoAction()
            {
                return new UndoCustomTextValueChange(this.stored);
            }
            public void Apply()
            {
                this.stored.value = this.value;
            }
        }
        #endregion
    }

    [Serializable]
    public class CustomDocumentBoolProperty : CustomDocumentProperty
    {
        private bool value;

        public bool SetValue(bool value)
        {
            if (value == this.value)
                return false;
            SetUndoMark(new UndoCustomBoolValueChange(this));
            this.value = value;
            OnPropertyChanged();
            return true;
        }

        [XmlElement("Value")]
        public bool Value
        {
            get => this.value;
            set => this.SetValue(value);
        }

        public CustomDocumentBoolProperty(CustomDocumentBoolProperty other)
            : base(other.Name)
        {
            this.value = other.value;
        }
        public CustomDocumentBoolProperty()
        {
        }

        public CustomDocumentBoolProperty(string name)
            : base(name)
        {
        }

        [XmlIgnore]
        public override Type Type
        {
            get { return typeof(bool); }
        }

        public override string StringValue()
        {
            // Boolean formatting gives "True" or "False" in every culture, so both overloads
            // return the same text.
            return this.Value.ToString();
        }

        public override string StringValue(IFormatProvider formatProvider)
        {
            return this.Value.ToString(formatProvider);
        }

        #region UndoActions
        private class UndoCustomBoolValueChange : IUndoAction
        {
            private readonly CustomDocumentBoolProperty stored;
            private readonly bool value;
            public UndoCustomBoolValueChange(CustomDocumentBoolProperty original)
            {
                this.stored = original;
                this.value = original.Value;
            }
            public IUndoAction GetRedoAction()
            {
                return new UndoCustomBoolValueChange(this.stored);
            }
            public void Apply()
            {
                this.stored.value = this.value;
            }
        }
        #endregion

    }

    [Serializable]
    public class CustomDocumentDateProperty : CustomDocumentProperty
    {
        private DateTime value;

        public bool SetValue(DateTime value)
        {
            // DateTime equality compares ticks only, so two values that differ only in Kind count
            // as equal and no change is recorded.
            if (this.value == value)
                return false;
            SetUndoMark(new UndoCustomDateValueChange(this));
            this.value = value;
            OnPropertyChanged();
            return true;
        }

        [XmlElement("Value")]
        public DateTime Value
        {
            get => this.value;
            set => this.SetValue(value);
        }

        public CustomDocumentDateProperty(CustomDocumentDateProperty other)
            : base(other.Name)

        {
            this.value = other.value;
        }
        public CustomDocumentDateProperty()
        {
            // Defaults to the local time at construction; when loading from XML, the Value element
            // then replaces it through SetValue.
            this.value = DateTime.Now;
        }

        public CustomDocumentDateProperty(string name)
            : base(name)
        {
            this.value = DateTime.Now;
        }

        [XmlIgnore]
        public override Type Type
        {
            get { return typeof(DateTime); }
        }

        public override string StringValue()
        {
            // Uses the current culture's general date and time format.
            return this.Value.ToString();
        }

        public override string StringValue(IFormatProvider formatProvider)
        {
            return this.Value.ToString(formatProvider);
        }

        #region UndoActions
        private class UndoCustomDateValueChange : IUndoAction
        {
            private readonly CustomDocumentDateProperty stored;
            private readonly DateTime value;
            public UndoCustomDateValueChange(CustomDocumentDateProperty original)
            {
                this.stored = original;
                this.value = original.Value;
            }
            public IUndoAction GetRedoAction()
            {
                return new UndoCustomDateValueChange(this.stored);
            }
            public void Apply()
            {
                this.stored.value = this.value;
            }
        }
        #endregion

    }
}
