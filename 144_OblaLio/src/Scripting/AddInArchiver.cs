using System;
using System.IO;
using System.IO.Packaging;

using OblaLio.UserInterface;
using OblaLio.UserInterface;


namespace OblaLio.Scripting
{
  /// <summary>
  /// Represents a archiver for add-in data.
  /// </summary>
  public class AddInArchiver : OblaLio.PackagePartArchiver
  {
    private readonly OblaLio.IDocument doc;

    /// <summary>
    /// Initializes a new instance of the <see cref="AddInArchiver"/> class.
    /// </summary>
    public AddInArchiver(OblaLio.PackagePartArchiverManager manager)
        : base(manager, OblaLio.DocPackagePartId.AddIn)
    {
      this.doc = manager.Document;
    }

    #region PackagePartArchiver implementations

    /// <summary>
    /// When overridden in a derived class, indicates whether this <see cref="PackagePartArchiver"/> has
    /// contents that should be saved in an archive.
    /// </summary>
    /// <returns>True, if this <see cref="PackagePartArchiver"/> has contents to archive.</returns>
    public override bool HasContentsToSave
    {
      get
      {
        return OblaLio.UserInterface.Session.Current.ScriptingContext.AddInArchivers != null
                && OblaLio.UserInterface.Session.Current.ScriptingContext.AddInArchivers.Count > 0;
      }
    }

    /// <summary>
    /// When overridden in a derived class, saves the managed part to a storage in the document package.
    /// </summary>
    /// <param name="part">The package part.</param>
    public override void Save(OblaLio.IDocPackagePart part)
    {
      // Try to get or create the script storage.
      var storage = part.GetStorage("AddIn.data", true);
      if (storage == null)
        return;

      // Open the storage stream. It is closed once saving has finished.
      Stream stream = storage.Open(FileMode.Create, FileAccess.Write);

      try
      {
        // Create an in-memory package
        var ms = new MemoryStream();
        // All add-ins are packed as "/AddInName/FileName" parts in an in-memory zip. The archive
        // is written to the storage only after it is complete, so an IOException while packing
        // leaves the storage empty.
        using (Package package = Package.Open(ms, FileMode.Create, FileAccess.ReadWrite))
        {
          foreach (var addInArchiver in OblaLio.UserInterface.Session.Current.ScriptingContext.AddInArchivers)
          {
            var partUri = PackUriHelper.CreatePartUri(
                new Uri("/" + addInArchiver.AddInName + "/" + addInArchiver.FileName, UriKind.Relative));
            // A duplicate AddInName and FileName pair makes CreatePart throw, because part URIs
            // must be unique.
            Stream addinStream = package.CreatePart(partUri, "text/plain").GetStream();
            byte[] data = addInArchiver.GetData();
            addinStream.Write(data, 0, data.Length);
            addinStream.Close();
          }
        }
        // Put In-memory package to disk
        ms.WriteTo(stream);
        ms.Close();
      }
      catch (IOException e)
      {
        // The failure is reported through the status queue on the main thread, not thrown, so
        // saving the rest of the document goes on.
        var task = new Task(() =>
        {
          OblaLio.UserInterface.Session.Current.StatusQueue.ReportStatus(
              "Error occurred while saving script: " + e.Message);
        });
        ScriptHelper.ExecuteAllOnMainThread(task);//run now
      }
      finally
      {
        stream.Close();
      }
    }

    /// <summary>
    /// When overridden in a derived class, loads data from a storage in the document package to the 
    /// managed part.
    /// </summary>
    /// <param name="part">The package part.</param>
    public override void Load(OblaLio.IDocPackagePart part)
    {
      // Try to get the script storage. If the storage does not exist, this method returns null.
      OblaLio.DocPackageStorage storage = part.GetStorage("AddIn.data", false);
      if (storage == null)
        return;

      // Open a package over the original stream
      using (Stream stream = storage.Open(FileMode.Open, FileAccess.Read))
      using (Package package = Package.Open(stream) as ZipPackage)
      {
        foreach (var addInArchiver in OblaLio.UserInterface.Session.Current.ScriptingContext.AddInArchivers)
        {
          var uri = new Uri("/" + addInArchiver.AddInName + "/" + addInArchiver.FileName, UriKind.Relative);

          // An add-in with no stored part still gets ReadData with an empty array, so every
          // registered archiver is called on each load.
          if (!package.PartExists(uri))
          {
            addInArchiver.ReadData(new byte[0]);
            continue;
          }

          using (Stream addinStream = package.GetPart(uri).GetStream())
          {
            using (MemoryStream ms = new MemoryStream())
            {
              addinStream.CopyTo(ms);
              byte[] data = ms.ToArray(); /* binary data stored in file */
              addInArchiver.ReadData(data);
            }
          }
        }
      }
    }
  }
}
#endregion
