using Preview;
using System;

namespace BrasaLia
{
	/// <summary>
	/// Document object Id uniquely identifies the document it belongs and the Id within that document
	/// </summary>
	/// <typeparam name="T">Type of the identifier within the document</typeparam>
	public struct TargetId<T> : IEquatable<TargetId<T>>
	{
		private readonly IDocument document;
		private readonly T id;

		/// <summary>
		/// Default value, with a null document and default(T) id.
		/// </summary>
		public static readonly TargetId<T> Empty;

		public TargetId(IDocument document, T id)
		{
			this.document = document;
			this.id = id;
		}

		public IDocument Document { get { return document; } }
		public T Id { get { return id; } }

		bool IEquatable<TargetId<T>>.Equals(TargetId<T> other)
		{
			// Two targets are equal only when both the document and the id inside it are equal.
			return object.Equals(document, other.document) && object.Equals(id, other.id);
		}

		public override bool Equals(object obj)
		{
			if (obj is TargetId<T>)
			{
				return ((IEquatable<TargetId<T>>)this).Equals((TargetId<T>)obj);
			}

			return false;
		}

		public override int GetHashCode()
		{
			// Combines both parts with XOR, matching Equals, which compares both parts.
			return (document == null ? 0 : document.GetHashCode()) ^ (id == null ? 0 : id.GetHashCode());
		}

		public override string ToString()
		{
			return string.Format("{0}:{1}", document, id);
		}
	}
}
