namespace OblaLio
{
	/// <summary>
	/// A document's link to another document: its type (one of the <see cref="DocumentRelationshipType"/> strings)
	/// and the target. Two relationships of the same type to the same target are equal, so a set holds each once.
	/// </summary>
	public sealed class DocumentRelationship
	{
		readonly string type;
		readonly IDocument target;

		public DocumentRelationship(string type, IDocument target)
		{
			this.type = type;
			this.target = target;
		}

		public string Type
		{
			get { return type; }
		}

		public IDocument Target
		{
			get { return target; }
		}

		public override bool Equals(object obj)
		{
			DocumentRelationship other = obj as DocumentRelationship;
			return other != null && other.type == type && Equals(other.target, target);
		}

		public override int GetHashCode()
		{
			return (type == null ? 0 : type.GetHashCode()) ^ (target == null ? 0 : target.GetHashCode());
		}
	}
}
