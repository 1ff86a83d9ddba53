using System;

namespace OblaLio
{
  /// <summary>
  /// Pairs a document with an ID; equality and hashing need both fields set.
  /// </summary>
  public struct TargetId < T > : IEquatable < TargetId < T > >
  {
    public readonly IDocument Document;

    public readonly T Id;

    public static readonly TargetId < T > Empty = default;

    public TargetId ( IDocument document, T id )
    {
      Document = document;
      Id = id;
    }

    bool IEquatable < TargetId < T > >.Equals ( TargetId < T > other )
    {
      // Throws on the Empty value because Document is null.
      return Document.Equals ( other.Document ) && Id.Equals ( other.Id );
    }

    public override bool Equals ( object obj )
    {
      return obj is TargetId < T > && ( ( IEquatable < TargetId < T > > ) this ).Equals ( ( TargetId < T > ) obj );
    }

    public override int GetHashCode ( )
    {
      return Document.GetHashCode ( ) ^ Id.GetHashCode ( );
    }

    public override string ToString ( )
    {
      return string.Format ( "{0}:{1}", Document, Id );
    }
  }
}
