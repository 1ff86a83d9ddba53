namespace OblaLio.UserInterface
{
  /// <summary>
  /// FixToolInterface implementation of the simplify tool.
  /// </summary>
  class FixSimplifyTool : BaseFixTool<FixSimplifyHandler>
  {
    /// <summary>
    /// FixSimplifyTool constructor
    /// </summary>
    /// <param name="window">The interaction window in which the tool is registered.</param>
    public FixSimplifyTool(IInteractionWindow window)
       : base(window)
    { }

      /// <summary>
      /// <see cref="WindowTool.SupportedModes">see description in base class</see>
      /// </summary>
      public override SectionMode SupportedModes
    {
      // Every section mode is reported as supported, not only Active.
      get
      {
        // We support surfaces and solids in Active mode and support surfaces in
        // 2D modes.
        return SectionMode.ThreeD | SectionMode.Section | SectionMode.Sketch;
      }
    }
  }
}
