namespace OblaLio.Api.V19
{
  /// <summary>
  /// A static class for library materials
  /// </summary>
  internal class LibraryMaterialStatic : RemoteStatic
  {
    /// <summary>
    /// Creates a dictionary of all the library materials
    /// </summary>
    public LibraryMaterialDictionary Library
    {
      // Every access builds a new dictionary, so callers should keep the result rather than
      // reading this repeatedly.
      get { return new LibraryMaterialDictionary(); }
    }

  }
}
