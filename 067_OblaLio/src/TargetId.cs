using System;
using System.Collections.Generic;

namespace OblaLio
{
  /// <summary>
  /// Pairs a document with an ID; equality and hashing accept unset fields.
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
      // Handles the Empty value, where Document is null.
      return object.Equals ( Document, other.Document ) && EqualityComparer < T >.Default.Equals ( Id, other.Id );
    }

    public override bool Equals ( object obj )
    {
      return obj is TargetId < T > && ( ( IEquatable < TargetId < T > > ) this ).Equals ( ( TargetId < T > ) obj );
    }

    public override int GetHashCode ( )
    {
      return ( Document?.GetHashCode ( ) ?? 0 ) ^ EqualityComparer < T >.Default.GetHashCode ( Id );
    }

    public override string ToString ( )
    {
      return string.Format ( "{0}:{1}", Document, Id );
    }
  }
}
