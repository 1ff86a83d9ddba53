/*
 * Event data pairing a document with the package path it is being saved, or was saved, to.
 */
using System;
using OblaLio.DocumentArchive;

namespace OblaLio
{
  public class SaveDocumentEventArgs : EventArgs
  {
    private readonly IDocument doc;

    private readonly string path;

    public SaveDocumentEventArgs ( IDocument doc, string path )
    {
      this.doc = doc;
      this.path = path;
    }

    public IDocument Document => doc;

    public string Path => path;
  }
}
