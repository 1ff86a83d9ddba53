/*
 * Builds section input for a design window from its one section plane and design section, keyed by
 * the master of the active design's root part.
 */
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
  public sealed class DesignSectionSketchList : WindowSectionSketchList
  {
    public DesignSectionSketchList(IInteractionWindow window) : base(window)
    {
    }

    protected override IEnumerable<KeyValuePair<IPart, ICollection<Pair<IPlane, IDesignSection>>>> GetSectionPlanesAndUpdateDeterminants()
    {
      var window = this.Window;
      var designContext = window.GetActiveContext<IDesignContext>();
      // With no active design context or no root master, the sequence is empty rather than null.
      if (designContext == null)
        yield break;
      var rootPartMaster = Occurrence.GetMaster(designContext.RootPart);
      if (rootPartMaster == null)
        yield break;
      var pair = new Pair<IPlane, IDesignSection>(window.SectionPlaneInSectionSpace, window.DesignSection);
      yield return new KeyValuePair<IPart, ICollection<Pair<IPlane, IDesignSection>>>(rootPartMaster, CollectionHelper.Create(pair));
    }

    protected override bool TryGetObjectInRootPartMasterSpace<TEvaluation>(TEvaluation obj, out TEvaluation objInRootPartSpace, out IList<IInstance> path)
    {
      // The object is returned unchanged with an empty instance path, and the result is false only
      // for null.
      objInRootPartSpace = obj;
      path = EmptyList<IInstance>.Default;
      return obj != null;
    }
  }
}
