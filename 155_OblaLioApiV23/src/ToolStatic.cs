namespace OblaLio.Api.V23
{
  class ToolStatic : RemoteStatic
  {
    public InnerTool CreateInnerTool(Window window, Tool tool, string name, InteractionMode[] modes,
      string[] overriddenMethods, string optionsXml)
    {
      // Runs in the domain where ToolStatic was created, so the inner tool lives beside the
      // application.
      return new InnerTool(window, tool, name, modes, overriddenMethods, optionsXml);
    }
  }
}
