/*
 * Value key that pairs a document with an id, so the same id in different documents stays
 * distinct; RenderList uses it to look up body displays. Equality compares both members with
 * object.Equals. The hash combines both members' hashes by XOR, using 0 for a null member, so
 * equal keys always get equal hashes.
 */
using System;

namespace Preview
{
    /// <summary>
    /// Identifies a target by its owning document plus an id. Empty has a null document.
    /// </summary>
    public struct TargetId<T> : IEquatable<TargetId<T>>
    {
        public static readonly TargetId<T> Empty;
        private readonly IDocument document;
        private readonly T id;

        public TargetId(IDocument document, T id)
        {
            this.document = document;
            this.id = id;
        }

        public IDocument Document
        {
            get { return this.document; }
        }

        public T Id
        {
            get { return this.id; }
        }

        #region IEquatable<TargetId<T>> Members

        bool IEquatable<TargetId<T>>.Equals(TargetId<T> other)
        {
            return object.Equals(this.document, other.document) && object.Equals(this.id, other.id);
        }

        #endregion

        public override bool Equals(object obj)
        {
            // An object of any other type, including null, is unequal.
            if (!(obj is TargetId<T>))
            {
                return false;
            }
            return ((IEquatable<TargetId<T>>) this).Equals((TargetId<T>) obj);
        }

        public override int GetHashCode()
        {
            return (this.document == null ? 0 : this.document.GetHashCode()) ^ (this.id == null ? 0 : this.id.GetHashCode());
        }

        public override string ToString()
        {
            // Formats as the document, a colon, then the id, with a null member shown as empty.
            return string.Format("{0}:{1}", this.document, this.id);
        }
    }
}
