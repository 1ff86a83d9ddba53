/*
 * Represents a line break inside a text paragraph as a run holding a single flag, permanent, which
 * decides whether the break counts as one character of text length or none. Instances are built
 * from a parent paragraph, copied from another break run, or restored through serialization.
 * GetObjectData writes the flag and names LineBreakTextRun_v1 as the type to restore, and
 * SetObjectData reads the flag back from that object. Layout does no work and reports success.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using OblaLio.Serialization;

namespace OblaLio.Annotations
{
    /// <summary>
    /// TextRun that represents a line break.
    /// </summary>
    [Serializable]
    public sealed class LineBreakTextRun : TextBaseChild, ISerializable, ILineBreakTextRun
    {
        /// <summary>
        /// Set by a constructor or by SetObjectData; it drives TextLength and the debug output.
        /// </summary>
        bool permanent;

        public LineBreakTextRun(ITextParagraph parent, bool permanent)
            : base(parent)
        {
            this.permanent = permanent;
        }

        /// <summary>
        /// The base constructor receives other cast to LineBreakTextRun, so other must be that
        /// concrete type or the cast throws InvalidCastException.
        /// </summary>
        public LineBreakTextRun(ILineBreakTextRun other, ITextParagraph parent)
            : base((LineBreakTextRun)other, parent)
        {
            permanent = other.Permanent;
        } 

        public LineBreakTextRun() {}

        ILineBreakTextRun ILineBreakTextRun => this;

        internal LineBreakTextRun(IDeserializationProxy proxy)
        {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("permanent", permanent);
            DeserializationProxy.SetType(info, typeof(LineBreakTextRun_v1));
        }

        internal void SetObjectData(LineBreakTextRun_v1 data)
        {
            this.permanent = data.permanent;
        }

        public new ITextParagraph Parent 
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return base.Parent as ITextParagraph; } 
            set { base.Parent = value; } 
        }

        public int TextLength
        {
            [System.Diagnostics.DebuggerStepThrough]
            get 
            {
                // A permanent break counts as one character and a non-permanent one as zero.
                if (!permanent)
                    return 0;
                return 1; 
            }
        }

        public bool UpdateLayout()
        {
            return true;
        }

        public bool HasRightToLeftCharacters
        {
            get { return false; }
        }

        public bool Permanent
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return permanent; }
        }

        public void DebugDump(StringBuilder sb, string label, string prefix)
        {
            // Null prefix or label become empty. The output is prefix, label, ToString() and ",
            // permanent" when set, with no trailing newline.
            if (prefix == null)
                prefix = String.Empty;
            if (label == null)
                label = String.Empty;
            sb.Append(prefix);
            if (!String.IsNullOrEmpty(label))
                sb.Append(label);
            sb.Append(ToString());
            if (permanent)
            {
                sb.Append(", permanent");
            }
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
    }
}
