/*
 * Declares a serializer with a version that reports whether a document has contents to save and
 * creates writers and readers for a document package and document.
 */
using OblaLio.Geometry;
using System;

namespace OblaLio.UserInterface
{
  public interface IRenderListSerializer
  {
    double Version { get; }
    bool HasContentsToSave( IDocument doc );
    IRenderListWriter CreateWriter( IDocPackage docPackage, IDocument document );
    IRenderListReader CreateReader( IDocPackage docPackage, IDocument document );
  }
}
