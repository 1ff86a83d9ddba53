/*
 * Holds a document's descriptive metadata and records undo steps and change notifications when it
 * is edited. Each setter first snapshots every value into an undo action on the owning document,
 * then stores the new value, then invokes PropertyChanged. Both side steps are skipped when there
 * is no owner, the owner is not complete, or IsSerializing is set. GetValue and SetValue give
 * enum-keyed access through the same setters, so they take part in undo too. Undo copies a stored
 * snapshot back over the document's current properties.
 */
using System;
using System.Xml.Serialization;

namespace OblaLio
{
    public partial class DocumentProperties
    {
        /// <summary>
        /// Owning document; it stays null until internal code assigns it, and while it is null no
        /// undo marks or change calls are made.
        /// </summary>
        [NonSerialized]
        private IDocument document;
        /// <summary>
        /// While true, setters still store values but add no undo action and invoke no handler, so
        /// load or save code can fill the fields without creating history.
        /// </summary>
        [NonSerialized]
        private bool isSerializing;
        /// <summary>
        /// A plain public delegate field rather than an event, so any holder can replace or invoke
        /// it; it receives the name of the changed property after the new value is stored.
        /// </summary>
        [NonSerialized]
        public DocumentPropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Backing values; the dates are nullable, so an unset date stays distinct from any real
        /// date and GetValue returns null for it.
        /// </summary>
        private string category;
        private string contentStatus;
        private string contentType;
        private DateTime? created;
        private string creator;
        private string description;
        private string identifier;
        private string keywords;
        private string language;
        private string lastModifiedBy;
        private DateTime? lastPrinted;
        private DateTime? modified;
        private string revision;
        private string subject;
        private string title;
        private string version;

        /// <summary>
        /// Leaves every value null and no owner, so setters on this instance neither record undo
        /// nor notify until Document is set.
        /// </summary>
        public DocumentProperties()
        {
        }

        /// <summary>
        /// A detached copy of the values: no owning document, no change handler.
        /// </summary>
        public DocumentProperties(DocumentProperties other)
        {
            // Copy reads other's fields directly, so a null argument throws
            // NullReferenceException.
            Copy(other);
        }

        /// <summary>
        /// Copies all sixteen value fields straight into the backing fields, bypassing the setters,
        /// so copying records no undo and invokes no handler. The owner, the IsSerializing flag and
        /// the handler are left as they were, which is what keeps a snapshot detached. A value
        /// field added later has to be copied here as well, or undo will not restore it.
        /// </summary>
        private void Copy(DocumentProperties other)
        {
            this.category = other.category;
            this.contentStatus = other.contentStatus;
            this.contentType = other.contentType;
            this.created = other.created;
            this.creator = other.creator;
            this.description = other.description;
            this.identifier = other.identifier;
            this.keywords = other.keywords;
            this.language = other.language;
            this.lastModifiedBy = other.lastModifiedBy;
            this.lastPrinted = other.lastPrinted;
            this.modified = other.modified;
            this.revision = other.revision;
            this.subject = other.subject;
            this.title = other.title;
            this.version = other.version;
        }

        public IDocument Document
        {
            get { return this.document; }
            // Attaching to a document records no undo and invokes no handler; only the setters
            // below do that.
            internal set
            {
                this.document = value;
            }
        }

        public bool IsSerializing
        {
            get { return this.isSerializing; }
            set
            {
                this.isSerializing = value;
            }
        }

        /// <summary>
        /// Takes a full snapshot before the field changes, so the undo action holds the old state.
        /// </summary>
        private void SetUndoMark()
        {
            if (((this.document != null) && this.document.IsComplete) && !this.IsSerializing)
            {
                // The snapshot covers every value, not just the one being set, so undoing a single
                // Title change restores all sixteen values as they were just before it.
                this.document.AddUndoAction(new UndoValueChange(this));
            }
        }

        private void OnPropertyChanged(DocumentPropertyName propName)
        {
            // Same guard as SetUndoMark plus a null check on the handler, so nothing is invoked on
            // a detached copy or during serialization.
            if (((this.document != null) && this.document.IsComplete && !this.IsSerializing && (this.PropertyChanged != null)))
            {
                this.PropertyChanged(propName);
            }
        }

        public string Category
        {
            get
            {
                return this.category;
            }
            set
            {
                // Order matters: the snapshot taken before the assignment holds the old value, and
                // the handler called after it can read the new one. No equality check is made, so
                // assigning the same value still adds an undo step and invokes the handler. Every
                // setter below follows this pattern.
                this.SetUndoMark();
                this.category = value;
                this.OnPropertyChanged(DocumentPropertyName.Category);
            }
        }

        public string ContentStatus
        {
            get { return this.contentStatus; }
            set
            {
                this.SetUndoMark();
                this.contentStatus = value;
                this.OnPropertyChanged(DocumentPropertyName.ContentStatus);
            }
        }

        public string ContentType
        {
            get { return this.contentType; }
            set
            {
                this.SetUndoMark();
                this.contentType = value;
                this.OnPropertyChanged(DocumentPropertyName.ContentType);
            }
        }

        public DateTime? Created
        {
            get { return this.created; }
            set
            {
                this.SetUndoMark();
                this.created = value;
                this.OnPropertyChanged(DocumentPropertyName.Created);
            }
        }

        public string Creator
        {
            get { return this.creator; }
            set
            {
                this.SetUndoMark();
                this.creator = value;
                this.OnPropertyChanged(DocumentPropertyName.Creator);
            }
        }

        public string Description
        {
            get { return this.description; }
            set
            {
                this.SetUndoMark();
                this.description = value;
                this.OnPropertyChanged(DocumentPropertyName.Description);
            }
        }

        public string Identifier
        {
            get { return this.identifier; }
            set
            {
                this.SetUndoMark();
                this.identifier = value;
                this.OnPropertyChanged(DocumentPropertyName.Identifier);
            }
        }

        public string Keywords
        {
            get { return this.keywords; }
            set
            {
                this.SetUndoMark();
                this.keywords = value;
                this.OnPropertyChanged(DocumentPropertyName.Keywords);
            }
        }

        public string Language
        {
            get { return this.language; }
            set
            {
                this.SetUndoMark();
                this.language = value;
                this.OnPropertyChanged(DocumentPropertyName.Language);
            }
        }

        public string LastModifiedBy
        {
            get { return this.lastModifiedBy; }
            set
            {
                this.SetUndoMark();
                this.lastModifiedBy = value;
                this.OnPropertyChanged(DocumentPropertyName.LastModifiedBy);
            }
        }

        public DateTime? LastPrinted
        {
            get { return this.lastPrinted; }
            set
            {
                this.SetUndoMark();
                this.lastPrinted = value;
                this.OnPropertyChanged(DocumentPropertyName.LastPrinted);
            }
        }

        public DateTime? Modified
        {
            get { return this.modified; }
            set
            {
                this.SetUndoMark();
                this.modified = value;
                this.OnPropertyChanged(DocumentPropertyName.Modified);
            }
        }

        public string Revision
        {
            get { return this.revision; }
            set
            {
                this.SetUndoMark();
                this.revision = value;
                this.OnPropertyChanged(DocumentPropertyName.Revision);
            }
        }

        public string Subject
        {
            get { return this.subject; }
            set
            {
                this.SetUndoMark();
                this.subject = value;
                this.OnPropertyChanged(DocumentPropertyName.Subject);
            }
        }

        public string Title
        {
            get { return this.title; }
            set
            {
                this.SetUndoMark();
                this.title = value;
                this.OnPropertyChanged(DocumentPropertyName.Title);
            }
        }

        public string Version
        {
            get { return this.version; }
            set
            {
                this.SetUndoMark();
                this.version = value;
                this.OnPropertyChanged(DocumentPropertyName.Version);
            }
        }

        /// <summary>
        /// Maps the enum value to the matching property. Dates are returned boxed, so a set date
        /// comes back as a boxed DateTime and an unset one as null. A name missing from the switch
        /// also gives null.
        /// </summary>
        public object GetValue(DocumentPropertyName property)
        {
            switch (property)
            {
                case DocumentPropertyName.Category:
                    return this.Category;

                case DocumentPropertyName.ContentStatus:
                    return this.ContentStatus;

                case DocumentPropertyName.ContentType:
                    return this.ContentType;

                case DocumentPropertyName.Created:
                    return this.Created;

                case DocumentPropertyName.Creator:
                    return this.Creator;

                case DocumentPropertyName.Description:
                    return this.Description;

                case DocumentPropertyName.Identifier:
                    return this.Identifier;

                case DocumentPropertyName.Keywords:
                    return this.Keywords;

                case DocumentPropertyName.Language:
                    return this.Language;

                case DocumentPropertyName.LastModifiedBy:
                    return this.LastModifiedBy;

                case DocumentPropertyName.LastPrinted:
                    return this.LastPrinted;

                case DocumentPropertyName.Modified:
                    return this.Modified;

                case DocumentPropertyName.Revision:
                    return this.Revision;

                case DocumentPropertyName.Subject:
                    return this.Subject;

                case DocumentPropertyName.Title:
                    return this.Title;

                case DocumentPropertyName.Version:
                    return this.Version;
            }
            return null;
        }

        /// <summary>
        /// Goes through the public setters, so each call records undo and invokes the handler just
        /// as direct assignment does. Text properties take value.ToString(), so a null value throws
        /// NullReferenceException, and a number such as 5 is stored as the text "5".
        /// </summary>
        public void SetValue(DocumentPropertyName property, object value)
        {
            switch (property)
            {
                case DocumentPropertyName.Category:
                    this.Category = value.ToString();
                    break;

                case DocumentPropertyName.ContentStatus:
                    this.ContentStatus = value.ToString();
                    break;

                case DocumentPropertyName.ContentType:
                    this.ContentType = value.ToString();
                    break;

                case DocumentPropertyName.Created:
                    // A date is stored only when value is a DateTime. Anything else, including
                    // null or a date written as text, is skipped without error and the old date
                    // stays, so this method cannot clear a date.
                    if (value is DateTime)
                    {
                        this.Created = new DateTime?((DateTime) value);
                    }
                    break;

                case DocumentPropertyName.Creator:
                    this.Creator = value.ToString();
                    break;

                case DocumentPropertyName.Description:
                    this.Description = value.ToString();
                    break;

                case DocumentPropertyName.Identifier:
                    this.Identifier = value.ToString();
                    break;

                case DocumentPropertyName.Keywords:
                    this.Keywords = value.ToString();
                    break;

                case DocumentPropertyName.Language:
                    this.Language = value.ToString();
                    break;

                case DocumentPropertyName.LastModifiedBy:
                    this.LastModifiedBy = value.ToString();
                    break;

                case DocumentPropertyName.LastPrinted:
                    if (value is DateTime)
                    {
                        this.LastPrinted = new DateTime?((DateTime) value);
                    }
                    break;

                case DocumentPropertyName.Modified:
                    if (value is DateTime)
                    {
                        this.Modified = new DateTime?((DateTime) value);
                    }
                    break;

                case DocumentPropertyName.Revision:
                    this.Revision = value.ToString();
                    break;

                case DocumentPropertyName.Subject:
                    this.Subject = value.ToString();
                    break;

                case DocumentPropertyName.Title:
                    this.Title = value.ToString();
                    break;

                case DocumentPropertyName.Version:
                    this.Version = value.ToString();
                    break;
            }
        }

        /// <summary>
        /// Undo step that holds a detached copy of every value taken before a change and the
        /// document it came from.
        /// </summary>
        private class UndoValueChange : IUndoAction
        {
            private readonly IDocument document;
            private readonly DocumentProperties stored;

            public UndoValueChange(DocumentProperties original)
            {
                // Keeps the document rather than the properties instance, so Apply and
                // GetRedoAction act on whatever Properties the document holds when they run.
                this.document = original.Document;
                this.stored = new DocumentProperties(original);
            }

            public IUndoAction GetRedoAction()
            {
                // Snapshots the document's values as they are at the moment this is called; taken
                // before Apply runs, it holds the state that the undo is about to replace, which
                // lets redo put it back.
                return new DocumentProperties.UndoValueChange(this.document.Properties);
            }

            public void Apply()
            {
                // Copy writes the backing fields directly, so restoring the snapshot records no
                // new undo step and invokes no handler.
                this.document.Properties.Copy(this.stored);
            }
        }
    }
}
