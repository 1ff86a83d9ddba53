/*
 * Static predicates that decide, for a part, whether it holds geometry or components and whether
 * more of either may be added, plus the choice of which part starts active.
 */
using OblaLio.Collections;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
  public static class PartTypeHelper
  {
    /// <summary>
    /// True if the part has any geometry. This includes bodies and sketches.
    /// </summary>
    public static bool PartHasGeometry(IPart part)
    {
      if (part == null)
        return false;
      if (part.Bodies.Count > 0)
        return true;
      return part.GetChildren<ISketchCurveContainer>().Count > 0;
    }
    public static bool PartHasComponents(IPart part)
    {
      if (part == null)
        return false;
      return part.Components.Count > 0;
    }
    public static bool IsRootPart(IPart part)
    {
      if (part == null)
        return false;
      var master = Occurrence.GetMaster(part);
      return master.GetParent<IDesign>().RootPart == master;
    }
    public static bool CanAddComponents(IPart part)
    {
      if (part == null)
        return false;
      // A part with geometry but no components accepts components only if it is the root part; the
      // null checks make every predicate here false for null.
      return PartHasComponents(part) || !PartHasGeometry(part) || IsRootPart(part);
    }
    public static bool CanAddGeometry(IPart part)
    {
      if (part == null)
        return false;
      // Geometry is refused only when the part has components and no geometry yet.
      return PartHasGeometry(part) || !PartHasComponents(part);
    }

    public static IPart GetDefaultActivePart(IPart rootPart)
    {
      if (rootPart == null)
        return null;
      if (PartHasGeometry(rootPart))
        return rootPart;

      IComponent subComponent;
      // With zero or several components the root stays active; for example, one component and no
      // root geometry yields that component's source occurrence.
      if (!CollectionHelper.TryGetSingleMember(rootPart.Components, out subComponent))
        return rootPart;
      return subComponent.SourceOccurrence;
    }
  }
}
