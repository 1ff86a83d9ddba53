using System;

namespace OblaLio.Api.V13
{
 /// <summary>
 /// Serializable so that it can be passed by value across the remoting boundary.
 /// </summary>
 [Serializable]
 public class SaveDocumentEventArgs : EventArgs
 {
  private readonly Document doc;
  private readonly string path;
  public SaveDocumentEventArgs(Document doc, string path)
  {
   this.doc = doc;
   this.path = path;
  }

  public Document Document
  {
   get { return doc; }
  }

  public string Path
  {
   get { return path; }
  }
 }
}
