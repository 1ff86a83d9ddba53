/*
 * A face placement tool for markers with an empty completion command name and an empty options
 * panel title. What it accepts depends on DynamicPlaneMode: in that mode, faces must be sheet
 * faces, edges are refused and other picks follow the base tool. Outside it, the SmtMarkerHandler
 * judges any selection that is present and not deleted. It also draws a logo as its background.
 */
namespace OblaLio.UserInterface {
  using OblaLio.SheetMetal;

  internal class SmtMarkerTool : BaseFacePlacementTool, ICustomBackgroundRender, IHasToolHints {
    public SmtMarkerTool(IInteractionWindow window) : base(window) {
      this.Handler = new SmtMarkerHandler(window);
    }
    protected override string CompleteCommandNameInternal {
      get { return string.Empty; }
    }
    public override string OptionsPanelName {
      get { return string.Empty; }
    }
    public override SectionMode GetInitialMode(SectionMode sectionMode, ToolChangeInfo changeInfo) {
      // When this legacy behavior applies, the tool always starts in 3D; otherwise the base tool's
      // initial mode stands.
      if (LegacyBehavior.IsLegacy(1.267))
        return SectionMode.ThreeD;
      else
        return base.GetInitialMode(sectionMode, changeInfo);
    }
    public override bool IsValid(IEvaluation selection, bool preselection) {
      if (this.DynamicPlaneMode) {
        if (selection is INominalFace) {
          return SheetMetalHelper.IsSheetFace((INominalFace)selection);
        }
        else if (selection is INominalEdge)
          return false;
        else
          return base.IsValid(selection, preselection);
      }
      else {
        // Null and deleted selections fail before the handler sees them, and the handler is always
        // asked with preselection false.
        if (selection == null || selection.IsDeleted)
          return false;
        return Handler.IsValid(selection, false);
      }
    }
    bool ICustomBackgroundRender.Render(IGraphics render) {
      OblaLio.UserInterface.SmtToolHelper.RenderLogo(this.Window, render);
      return true;
    }
    string IHasToolHints.Hint => Handler.Hint;
  }
}
