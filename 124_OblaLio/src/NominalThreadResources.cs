namespace OblaLio {
  /// <summary>
  /// This type is used by import and export to access nominal thread resource string information.
  /// </summary>
  /// <exclude />
  public static class NominalThreadResources {

    #region Common-used resources
    /// <summary>
    /// Gets an error message indicating that diameter modification is
    /// not allowed for given Standard nominal thread.
    /// </summary>
    public static string GetStandardThreadDiameterModificationNotAllowed(INominalThread nomThread)
    {
      // The thread's name is placed into the localized message format.
      string nomThreadName = CaptionHelper.GetName(nomThread, true);
      return string.Format(Properties.Resources.StandardThreadDiameterModificationNotAllowed,
        nomThreadName);
    }

    /// <summary>
    /// Gets outward thread description.
    /// </summary>
    public static string OuterThread
    {
      get { return Properties.Resources.OuterThread; }
    }

    /// <summary>
    /// Gets inward thread description.
    /// </summary>
    public static string InnerThread
    {
      get { return Properties.Resources.InnerThread; }
    }
    #endregion

    #region Commands UI resources
    /// <summary>
    /// Gets the nominal thread depth type.
    /// </summary>
    /// <exclude />
    public static string NominalThreadDepthType
    {
      get { return Properties.Resources.NominalThreadDepthType; }
    }

    /// <summary>
    /// Gets the blind nominal thread.
    /// </summary>
    /// <exclude />
    public static string NominalThreadBlind
    {
      get { return Properties.Resources.NominalThreadBlind; }
    }

    /// <summary>
    /// Gets the until next nominal thread.
    /// </summary>
    /// <exclude />
    public static string NominalThreadThroughNext
    {
      get { return Properties.Resources.NominalThreadThroughNext; }
    }

    /// <summary>
    /// Gets the nominal thread type.
    /// </summary>
    /// <exclude />
    public static string NominalThreadType
    {
      get { return Properties.Resources.NominalThreadType; }
    }

    /// <summary>
    /// Gets the nominal thread depth.
    /// </summary>
    /// <exclude />
    public static string NominalThreadDepth
    {
      get { return Properties.Resources.NominalThreadDepth; }
    }

    /// <summary>
    /// Gets the standard thread type.
    /// </summary>
    /// <exclude />
    public static string NominalThreadTypeStandard
    {
      get { return Properties.Resources.NominalThreadTypeStandard; }
    }

    /// <summary>
    /// Gets the custom thread type.
    /// </summary>
    /// <exclude />
    public static string NominalThreadTypeCustom
    {
      get { return Properties.Resources.NominalThreadTypeCustom; }
    }

    /// <summary>
    /// Gets the unknown thread type.
    /// </summary>
    /// <exclude />
    public static string NominalThreadTypeUnknown
    {
      get { return Properties.Resources.NominalThreadTypeUnknown; }
    }

    /// <summary>
    /// Gets the nominal thread depth UI field name.
    /// </summary>
    /// <exclude />
    public static string NominalThreadDepthFieldName
    {
      get { return Properties.Resources.NominalThreadDepthFieldName; }
    }

    /// <summary>
    /// Gets the nominal thread series UI field name.
    /// </summary>
    /// <exclude />
    public static string NominalThreadSeriesFieldName
    {
      get { return Properties.Resources.NominalThreadSeriesFieldName; }
    }

    /// <summary>
    /// Gets the nominal thread size UI field name.
    /// </summary>
    /// <exclude />
    public static string NominalThreadSizeFieldName
    {
      get { return Properties.Resources.NominalThreadSizeFieldName; }
    }

    /// <summary>
    /// Gets the assemble view inner thread info MinorDiameter.
    /// </summary>
    /// <exclude />
    public static string MinorDiameter
    {
      get { return Properties.Resources.MinorDiameter; }
    }

    /// <summary>
    /// Gets the assemble view outer thread info MajorDiameter.
    /// </summary>
    /// <exclude />
    public static string MajorDiameter
    {
      get { return Properties.Resources.MajorDiameter; }
    }
    #endregion
  }
}
