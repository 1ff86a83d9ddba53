/*
 * Links a reference text run to a source evaluation through a moniker and an optional display tag.
 * CreateCopy and the copy constructors carry over the moniker and tag and bind to a new parent
 * run. The parent is not serialized and is set again through SetParent. Reference and
 * ParentEvaluation walk from the parent run through its paragraph to the enclosing Text and return
 * null when a link they check is missing. The virtual MakeReferenceText, UpdateText,
 * OnParentDelete and OnUpdateEnabled are the points where derived types plug in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Core;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
    [Serializable]
    public class TextReference :
        ExtensibleData,
        ITextReference
    {
        public TextReference()
        {
        }

        public TextReference(string tag)
        {
            this.tag = tag;
        }

        public TextReference(IEvaluation reference)
        {
            if (reference == null)
                throw new ArgumentNullException("reference");
            // Only the evaluation's moniker is kept, not the evaluation itself. The cast throws if
            // reference does not implement IHasMoniker<IEvaluation>.
            this.moniker = ((IHasMoniker<IEvaluation>)reference).Moniker;
        }

        public TextReference(IEvaluation reference, string tag)
        {
            if (reference == null)
                throw new ArgumentNullException("reference");
            this.moniker = ((IHasMoniker<IEvaluation>)reference).Moniker;
            this.tag = tag;
        }

        public TextReference(TextReference other, IReferenceTextRun parent)
        {
            // Copies moniker, tag and the edit and single-line flags. Broken and updateEnabled are
            // not copied, so the copy starts unbroken with updates enabled, and it gets its own
            // run-time id.
            this.parent = parent;
            this.moniker = other.moniker;
            this.tag = other.tag;
            this.editTextEnabled = other.editTextEnabled;
            this.singleLine = other.singleLine;
        }

        internal TextReference(TextReference other, string tag, IReferenceTextRun parent)
        {
            // Same as the copy constructor but with a replacement tag.
            this.parent = parent;
            this.moniker = other.moniker;
            this.tag = tag;
            this.editTextEnabled = other.editTextEnabled;
            this.singleLine = other.singleLine;
        }

        protected TextReference(IMoniker<IEvaluation> moniker, string tag, IReferenceTextRun parent)
        {
            // editTextEnabled and singleLine keep their default of false here.
            this.parent = parent;
            this.moniker = moniker;
            this.tag = tag;
        }

        public virtual ITextReference CreateCopy(IReferenceTextRun parent)
        {
            // ReferenceTextRun's constructors call this, so each run owns a separate reference
            // bound to itself.
            return new TextReference(this, parent);
        } 

        internal void SetParent(IReferenceTextRun parent)
        {
            this.parent = parent;
        }

        public IEvaluation ParentEvaluation
        {
            get
            {
                // Returns null when there is no parent run or the run has no paragraph. Otherwise
                // it takes ParentEvaluation from the Text that owns the paragraph.
                if (parent is null)
                    return null;

                ITextParagraph parentPara = parent.Parent;
                if (parentPara == null)
                    return null;

                return (parentPara.Parent as Text).ParentEvaluation;
            }
        }

        /// <summary>
        /// Get the object that the reference text represents.
        /// </summary>
        public IEvaluation Reference
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                // Resolved through the paragraph's parent on every read, so the result follows
                // whatever the moniker currently resolves to. It is null when there is no moniker,
                // parent or paragraph.
                if (moniker == null)
                    return null;
                if (parent == null)
                    return null;

                ITextParagraph parentPara = parent.Parent;
                if (parentPara == null)
                    return null;

                return parentPara.Parent.ResolveReference(moniker);
            }
        }

        public virtual ICollection<IEvaluation> Determinants
        {
            get
            {
                // Wraps the single resolved Reference in a collection.
                return CollectionHelper.CreateNonNull<IEvaluation>(new IEvaluation[] { Reference });
            }
        }

        /// <summary>
        /// Generate initial text for the reference.
        /// </summary>
        public virtual void MakeReferenceText()
        {
            // A chance to allow all references to implement something here
            if (Reference == null)
                return;

            // Reached only when the reference resolves. It uses parent.LocalText, so the run must
            // already have its local text; the ReferenceTextRun constructor creates it before
            // calling this.
            MakeReferenceTextLeftAligned();
        }

        /// <summary>
        /// Left-align the default parent text if this text is being used as a reference.
        /// </summary>
        protected void MakeReferenceTextLeftAligned()
        {
            // Only the first paragraph is aligned, and at least one paragraph must exist.
            parent.LocalText.Paragraphs[0].Properties.TextAlign = TextAlignType.Left;
        }

        /// <summary>
        /// Update the reference text
        /// </summary>
        public virtual void UpdateText()
        {
        }

        public virtual void OnParentDelete()
        {
        }

        /// <summary>
        /// Enables or disables updating of the reference text
        /// </summary>
        public bool UpdateEnabled
        {
            get { return updateEnabled; }
            set
            {
                // OnUpdateEnabled is called on every set, even when the value does not change.
                updateEnabled = value;
                OnUpdateEnabled(updateEnabled);
            }
        }

        public virtual void OnUpdateEnabled(bool enabled)
        {}

        /// <summary>
        /// String displayed in a Text Toolbox to identify this reference
        /// </summary>
        public string Tag
        {
            get { return tag; }
        }

        public virtual bool SingleLine
        {
            get { return singleLine; }
            set { singleLine = value; }
        }

        public virtual bool EditTextEnabled
        {
            get { return editTextEnabled; }
            set { editTextEnabled = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not the reference is broken.
        /// Setting this causes the parent to be marked as broken.
        /// </summary>
        public bool Broken
        {
            get { return broken; }
            protected set
            {
                // The field changes only when the value differs, but propagation runs on every
                // set. If this run sits in a Text whose RowTextBaseChildParent is a
                // ReferenceTextRun, that outer run's reference gets the same value. The outer
                // setter then repeats this up each level of nesting.
                if (broken != value)
                {
                    broken = value;
                }
                // propagate to the enclosing reference run
                Text parent = this.parent.Parent.Parent as Text;
                if (parent != null)
                {
                    var nested = parent.RowTextBaseChildParent as ReferenceTextRun;
                    if (nested != null)
                    {
                        (nested.TextReference as TextReference).Broken = broken;
                    }
                }
            }
        }

        public virtual IEnumerable<IMoniker> WalkMonikers
        {
            get
            {
                // Yields the moniker when there is one and nothing otherwise.
                if (moniker != null)
                    yield return moniker;
            }
        }

        public virtual void DebugDump(StringBuilder sb, string label, string prefix)
        {
            if (prefix == null)
                prefix = String.Empty;
            if (label == null)
                label = String.Empty;
            // Writes ToString, then tag, moniker and broken only when they are set, and always
            // updateEnabled and editTextEnabled, each on its own indented line.
            sb.Append(prefix);
            if (!String.IsNullOrEmpty(label))
                sb.Append(label);
            sb.Append(ToString());
            sb.Append(": ");
            string indent = prefix + "   ";
            if (!string.IsNullOrEmpty(tag))
            {
                sb.AppendLine();
                sb.Append(indent);
                sb.Append("tag=");
                sb.Append(tag);
            }
            if (moniker != null)
            {
                sb.AppendLine();
                sb.Append(indent);
                sb.Append("moniker=");
                sb.Append(moniker);
            }
            if (broken)
            {
                sb.AppendLine();
                sb.Append(indent);
                sb.Append("broken=");
                sb.Append(broken);
            }
            sb.AppendLine();
            sb.Append(indent);
            sb.Append("updateEnabled=");
            sb.Append(updateEnabled);
            sb.AppendLine();
            sb.Append(indent);
            sb.Append("editTextEnabled=");
            sb.Append(editTextEnabled);
        }

        public string DebugToString()
        {
            StringBuilder sb = new StringBuilder();
            DebugDump(sb, String.Empty, String.Empty);
            return sb.ToString();
        }

        public void DebugWrite()
        {
        }

        protected IMoniker<IEvaluation> moniker;
        string tag;

        /// <summary>
        /// Created per instance and not serialized, so every object built by a constructor, copies
        /// included, gets a fresh id, which ToString shows.
        /// </summary>
        [NonSerialized]
        RunTimeUniqueID rtuid = RunTimeUniqueID.CreateRunTimeUniqueID();

        [NonSerialized]
        protected IReferenceTextRun parent;

        [NonSerialized]
        protected bool broken;

        /// <summary>
        /// Property to determine whether update needs to be performed on the
        /// reference text.
        /// </summary>
        [NonSerialized]
        bool updateEnabled = true;

        /// <summary>
        /// <c>True</c> if the Editing of Text is enabled, otherwise <c>False</c>.
        /// </summary>
        /// <remarks>
        /// Determines if the Text Contents are enabled to be edited.
        /// </remarks>
        [NonSerialized]
        bool editTextEnabled;

        [NonSerialized]
        bool singleLine;

        public override string ToString()
        {
            // Example: with tag Name the result is the base text, a space, the id, then ,
            // tag="Name". A null or empty tag adds nothing.
            string value = base.ToString() + " " + rtuid.ToString();
            if (tag != null && !string.IsNullOrEmpty(tag))
                value = value + ", tag=\"" + tag + "\"";
            return value;
        }
    }
}
