namespace OblaLio.Api.V9 {
  /// <summary>
  /// This interface just has one method, Delete, which, when called for an object results in that object
  /// being deleted and removed from the structure tree
  /// </summary>
  public interface IDeletable {
    /// <summary>
    /// The Delete method allows the user to delete an object from the structure tree
    /// </summary>
    void Delete();

    /// <summary>
    /// IsDeleted indicates whether or not the method Delete has been called on an object
    /// </summary>
    bool IsDeleted { get; }
  }
}
