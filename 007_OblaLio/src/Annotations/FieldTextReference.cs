/*
 * Base class for text references that show a computed field value inside a reference text run.
 * Subclasses supply RawValue, Determinants and IsDangling, while Value turns the raw value into
 * text through the optional Format. UpdateText rewrites the run's local text when that string
 * changes, and marks the reference Broken when the text structure cannot be used or the target is
 * dangling. After a pass it records the determinants' combined update state and the session update
 * state, which IsOutOfDate compares against for fields without AutoUpdate. OnUpdateEnabled writes
 * edited text back into the value when updates are switched on again, and shows the raw value
 * unformatted when they are switched off.
 */
using System;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.SessionCore;
using OblaLio.UserInterface;
using OblaLio.Xml.Serialization;

namespace OblaLio.Annotations
{
    [Serializable]
    public class FieldTextReference : EmbeddedTextReference, IFieldTextReference
    {
        /// <summary>
        /// Re-entrancy guard: an UpdateText call made while one is running returns immediately.
        /// </summary>
        [NonSerialized]
        bool updateInProgress;

        /// <summary>
        /// Last string written into the run. It is not serialized and starts null, so it differs
        /// from any non-null new value on the first update.
        /// </summary>
        [NonSerialized]
        string prevValue;

        protected FieldTextReference()
        {
            UpdateEnabled = true;
        }

        /// <summary>
        /// Copies owner, format and update bookkeeping, but not prevValue or the guard, so the copy
        /// rewrites its text on its first update.
        /// </summary>
        protected FieldTextReference(FieldTextReference other, IReferenceTextRun parent) 
            : base (other, parent)
        {
            this.prevTextRunProperties.MakeSameAs(other.prevTextRunProperties);
            this.owner = other.owner;
            this.Format = other.Format;
            this.autoUpdate = other.autoUpdate;
            this.lastUpdate = other.lastUpdate;
            this.lastSessionUpdateState = other.lastSessionUpdateState;
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one leaves UpdateEnabled untouched.
        /// </summary>
        protected FieldTextReference(IFieldTextReference owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// When set, its context is used in place of the parent evaluation's.
        /// </summary>
        [NonSerialized]
        IFieldTextReference owner;

        public IFieldTextReference Owner
        {
            get { return owner; }
            set { owner = value; }
        }

        [NonSerialized]
        ITextRunProperties prevTextRunProperties = new TextRunProperties((IRegularTextRun)null);

        [NonSerialized]
        bool autoUpdate = true;

        public bool AutoUpdate
        {
            get { return autoUpdate; }
            set { autoUpdate = value; }
        }

        /// <summary>
        /// When set, lets UpdateText run even for fields whose AutoUpdate is off.
        /// </summary>
        public static Flag ForceUpdateFields = (Flag)false;

        public IEvalContext Context
        {
            // The owner takes priority; then the parent evaluation; null when neither is
            // available.
            get
            {
                if (owner != null)
                    return owner.Context;

                if (parent != null && ParentEvaluation != null)
                    return ParentEvaluation.Context;

                return null;
            }
        }

        public virtual string Value
        {
            get
            {
                // A null raw value shows as an empty string, and without a Format ToString is
                // used.
                object val = this.RawValue;
                if (val == null)
                    return "";

                if (this.Format == null)
                    return val.ToString();

                return this.Format.FormatValue(val);
            }

            set
            {
                // Without a Format the string is passed to RawValue unchanged. With one, text that
                // fails to parse is ignored and the raw value stays as it was.
                if (this.Format == null)
                    this.RawValue = value;
                else
                {
                    try
                    {
                        this.RawValue = this.Format.Parse(value);
                    }
                    catch (Exception) { }
                }
            }
        }

        /// <summary>
        /// Merges each determinant's update state into a fresh UpdateState, so two snapshots
        /// compare equal only when no determinant changed in between.
        /// </summary>
        IUpdateState GetCurrentUpdateState()
        {
            UpdateState update = new UpdateState(ObjectId.Empty);
            foreach (IEvaluation dep in Determinants)
                update.AddState(dep.UpdateState);
            return update;
        }

        [NonSerialized]
        OblaLio.SessionCore.SessionUpdateState lastSessionUpdateState;

        [NonSerialized]
        IUpdateState lastUpdate;

        public bool IsOutOfDate
        {
            get
            {
                // Auto-updating fields are never reported out of date.
                if (autoUpdate)
                    return false;

                // No session update since the last rewrite means nothing can have changed.
                if(lastSessionUpdateState == Session.Current.CurrentSessionUpdateState)
                    return false;

                // A changed snapshot clears lastUpdate, so the field stays out of date until the
                // text is rebuilt even if the determinants later change back.
                if (lastUpdate != null && !lastUpdate.Equals(GetCurrentUpdateState()))
                        lastUpdate = null;

                return lastUpdate == null;      
            }
        }

        public virtual object RawValue
        {
            // Concrete field types must override both accessors.
            get { throw Error.AbstractMemberException(this); }
            set { throw Error.AbstractMemberException(this); }
        }

        IFieldFormat format;
        public IFieldFormat Format
        {
            get { return format; }
            set { format = value; }
        }

        public virtual bool Compare(IFieldTextReference other)
        {
            // Same instance, or any other instance of exactly the same runtime type; subclasses
            // add their own checks on top.
            if ((object)this == other)
                return true;

            if (other == null)
                return false;

            if (other.GetType() != this.GetType())
                return false;

            return true;
        }

        /// <summary>
        /// Rebuilds the text unconditionally, without the guards and comparison of UpdateText, and
        /// records both update states so IsOutOfDate reads false right afterwards.
        /// </summary>
        public override void MakeReferenceText()
        {
            IText text = parent.LocalText;
            text.Paragraphs[0].Properties.TextAlign = TextAlignType.Left;
            text.DeleteAll();
            text.InsertText(1, this.Value);

            lastUpdate = GetCurrentUpdateState();
            lastSessionUpdateState = Session.Current.CurrentSessionUpdateState;
        }

        public override bool SingleLine
        {
            get { return true; }
        }

        public override ITextReference CreateCopy(IReferenceTextRun parent)
        {
            return new FieldTextReference(this, parent);
        }

        public override void UpdateText()
        {
            // The stored previous value serves as both comparison values here.
            this.UpdateText(this.prevValue);
        }

        void UpdateText(string oldPrevValue)
        {
            // Skips when updates are disabled, or when the field neither auto-updates nor is
            // forced by ForceUpdateFields.
            if (!UpdateEnabled || !(autoUpdate || ForceUpdateFields))
                return;

            if (this.updateInProgress)
                return;

            if (parent == null)
            {
                Broken = true;
                return;
            }

            try
            {
                this.updateInProgress = true;

                IText text = parent.LocalText;

                if (text == null)
                {
                    this.Broken = true;
                    return;
                }

                // Returns without marking Broken while the text itself is updating; the finally
                // block still clears the guard.
                if (text.UpdateInProgress)
                    return;

                // The first run of the first paragraph must be a plain text run; a nested
                // reference run or any other run type marks the reference Broken.
                ITextRun run = text.Paragraphs[0].Runs[0];
                if (run is IReferenceTextRun)
                {
                    this.Broken = true;
                    return;
                }

                IRegularTextRun regularRun = run as IRegularTextRun;

                if (regularRun == null)
                {
                    this.Broken = true;
                    return;
                }


                if (this.IsDangling)
                {
                    Broken = true;
                    return;
                }

                Broken = false;

                string oldValue = regularRun.Text;

                string newValue = this.Value;

                // Rewrites when the new value differs from either the caller's value or the stored
                // one. OnUpdateEnabled passes the text it just read, so a value equal to prevValue
                // but not to that text is still written.
                if (oldPrevValue != newValue || this.prevValue != newValue)
                {
                    this.prevValue = newValue;

                    // Only the delete runs with layout updates disabled; the insert runs after
                    // they are restored.
                    using (TextHelper.DisabledLayoutUpdate(text))
                    {
                        text.DeleteAll();
                    }
                    text.InsertText(1, newValue);
                }

                // Snapshots are refreshed even when the text was not rewritten, so an unchanged
                // value still clears IsOutOfDate.
                lastUpdate = GetCurrentUpdateState();
                lastSessionUpdateState = Session.Current.CurrentSessionUpdateState;
            }
            finally
            {
                this.updateInProgress = false;
            }
        }

        string CurrentTextValue
        {
            get
            {
                // Null only without a parent; otherwise the first run of the first paragraph is
                // read as a regular run.
                if (this.parent == null) return null;
                return (this.parent.LocalText.Paragraphs[0].Runs[0] as IRegularTextRun).Text;
            }
        }

        public override void OnUpdateEnabled(bool enabled)
        {
            if (enabled)
            {
                // On enable, text edited while updates were off is pushed back through Value and
                // then the field refreshes. If the refreshed text differs from what was there, the
                // parent evaluation is updated. Nothing happens while the undo manager is rolling.
                string oldAnnotCheckValue = this.CurrentTextValue;
                if (oldAnnotCheckValue == null || UndoManagerBase.Instance.IsRolling) return;
                this.Value = oldAnnotCheckValue;
                this.UpdateText(oldAnnotCheckValue);
                string newAnnotCheckValue = this.CurrentTextValue;
                if (oldAnnotCheckValue != newAnnotCheckValue)
                {
                    IEvaluation parent = this.ParentEvaluation;
                    if (parent != null) parent.Update();
                }
            }
            else
            {
                if (parent == null)
                {
                    Broken = true;
                    return;
                }

                IText text = parent.LocalText;

                if (text == null)
                    return;

                ITextRun run = text.Paragraphs[0].Runs[0];
                if (run is IReferenceTextRun)
                    return;

                IRegularTextRun regularRun = run as IRegularTextRun;

                if (regularRun == null)
                    return;

                // On disable, the raw value is shown through ToString and not Format, for example
                // a double 3.5 shows as "3.5" whatever Format would produce. It is recorded as
                // prevValue so that the next UpdateText compares against it.
                string regularRunText = "";

                object value = RawValue;
                if (value != null)
                {
                    regularRunText = value.ToString();
                }
                if (regularRun.Text != regularRunText)
                {
                    text.DeleteAll();
                    text.InsertText(1, regularRunText);
                    prevValue = regularRunText;
                }
            }
        }

        public virtual bool IsDangling
        {
            // Base fields always have a target; subclasses override this to report a missing one.
            get
            {
                return false;
            }
        }
    }
}
