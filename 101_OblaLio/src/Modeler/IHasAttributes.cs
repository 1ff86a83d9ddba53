namespace OblaLio.Modeler
{
  /// <summary>
  /// Attributes are looked up by string name, not by AttributeType.
  /// </summary>
  public partial interface IHasAttributes
  {
    bool HasAttribute(string attribName);

    /// <summary>
    /// The default is null when the caller gives no fallback.
    /// </summary>
    string GetStringAttribute(string attribName, string defaultAttrib = null);

    /// <summary>
    /// Set a string-valued attribute
    /// Note, user id attributes with prefix "_M_" by convention will not export
    /// to scStride, but remain in the ACIS sat. A robust way to tag does not currently exist
    /// (unless active topologies are specified).
    /// </summary>
    /// <param name="attribName">Attribute name</param>
    /// <param name="value">The value to set</param>
    bool SetStringAttribute(string attribName, string value);
  }
}
