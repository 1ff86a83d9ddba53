using System;

namespace ScriptFoundation.Document
{
    /// <summary>
    /// The version of a document's text; a later version compares greater.
    /// </summary>
    public interface IDocumentVersion : IComparable<IDocumentVersion>
    {
    }
}
