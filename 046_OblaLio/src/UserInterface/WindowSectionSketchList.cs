/*
 * Base for window-driven section sketch lists: it keeps the window and, while the window is
 * super-sketching, builds a datum section sketch for every body of every part walked from the
 * super-sketch datum's parent part.
 */
using OblaLio.Collections;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
  public abstract class WindowSectionSketchList : SectionSketchList
  {
    public WindowSectionSketchList(IInteractionWindow window)
    {
      this.window = window;
    }

    protected override OverflowValueDictionary<INominalBody, ISectionSketch> GetSectionPlanesForSuperSketch(out IPart rootPart)
    {
      var result = new OverflowValueDictionary<INominalBody, ISectionSketch>();
      rootPart = null;
      var designContext = window.GetActiveContext<IDesignContext>();
      // Without an active design context, or when the window is not super-sketching, the empty
      // dictionary is returned and rootPart stays null.
      if (designContext == null || !Session.ApplicationContext.SuperSketchContext.IsSuperSketching(window))
        return result;
      // The root part is set before the datum check, so a missing datum still yields the root part
      // with an empty result.
      rootPart = Occurrence.GetMaster(designContext.RootPart);

      var datum = window.SuperSketchDatum;
      if (datum == null)
        return result;
      // The datum's parent is cast directly to IPart, so any other parent type throws
      // InvalidCastException.
      var parentPart = (IPart)((IEvaluation)datum).Parent;
      foreach (var part in parentPart.WalkParts)
      {
        foreach (var body in part.Bodies)
        {
          var pathToDatum = DCMSketchCurveProxyHelper.GetAbridgedPathForSketchEval(body, datum);
          // The sketch is demanded on the master body and master datum; for an occurrence body,
          // the equivalent occurrence of that sketch is stored instead, so each entry matches the
          // body's own instance.
          var masterDatumSectionSketch = SketchHelper.DemandMasterDatumSectionSketch(
            Occurrence.GetMaster(body), Occurrence.GetMaster(datum), pathToDatum);
          IDatumSectionSketch instanceDatumSectionSketch = masterDatumSectionSketch;
          var bodyOcc = body as IOccurrence;
          if (bodyOcc != null)
            instanceDatumSectionSketch = bodyOcc.GetEquivalentOccurrence(masterDatumSectionSketch);
          result.Add(body, instanceDatumSectionSketch);
        }
      }
      return result;
    }

    public IInteractionWindow Window => window;

    private readonly IInteractionWindow window;
  }
}
