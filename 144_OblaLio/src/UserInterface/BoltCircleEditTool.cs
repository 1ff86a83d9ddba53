/*
 * Provides the drag-mode edit tool for bolt circles, passing interaction to a
 * BoltCircleEditInteractionHandler built for the same window. Targets are filtered against the
 * annotation plane, and dynamic datum mode changes both what is accepted and which hint is shown.
 * The property page is rebuilt on every read and is always empty, so there are never any tool
 * properties.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
  internal class BoltCircleEditTool : 
    AnnotationsEditTool,
    IHasToolProperties,
    ITool,
    IHasToolHints,
    ICustomSelection
  {
    private DynamicPropertyList[] proxyProperties = new DynamicPropertyList[0];

    public BoltCircleEditTool(IInteractionWindow window)
      : base(window, (AnnotationsEditInteractionHandler) new BoltCircleEditInteractionHandler(window))
    {
    }

    public DynamicPropertyList[] Properties
    {
      get
      {
        this.UpdatePropertyPage();
        return this.proxyProperties;
      }
    }

    public event EventHandler PropertiesChanged;

    public virtual void OnPropertiesChanged(EventArgs e)
    {
      if (this.PropertiesChanged == null)
        return;
      this.PropertiesChanged((object) this, e);
    }

    public bool Ignore => false;

    public bool HandlePropertiesChanged(
      IList<Pair<PropertyData, object>> delegateList)
    {
      return false;
    }

    public override MiniToolbarBase MiniToolbarInstance => (MiniToolbarBase) null;

    public override bool IsDragMode => true;

    public override bool IsTextEditingAllowed => false;

    /// <summary>
    /// IsValid has a side effect: when the window has no annotation plane it turns on
    /// DynamicDatumMode and rejects the target, so from then on every non-null target is accepted.
    /// Faces and edges pass only if a bolt circle pattern is found for them on the plane.
    /// </summary>
    public override bool IsValid(IEvaluation target, bool preselection)
    {
      if (target == null)
        return false;
      if (this.DynamicDatumMode)
        return true;
      IPlane annotationPlane = DynamicDatumTool.GetAnnotationPlane(this.Window);
      if (annotationPlane == null)
      {
        this.DynamicDatumMode = true;
        return false;
      }
      if (target is INominalFace || target is INominalEdge)
      {
        IPattern boltCircle;
        return BoltCircleHelper.TryGetBoltCirclePattern(target, annotationPlane, out boltCircle);
      }
      return target is IPatternMember;
    }

    /// <summary>
    /// Only the first click is explicitly allowed; every other selection type returns null and is
    /// left to default handling.
    /// </summary>
    bool? ICustomSelection.IsSelectionAllowed(CustomSelectionType customSelectionType) => customSelectionType != CustomSelectionType.FirstClick ? new bool?() : new bool?(true);

    string IHasToolHints.Hint => !this.DynamicDatumMode ? OblaLio.Properties.HintResources.BoltCircleCreation : OblaLio.Properties.HintResources.DynamicDatumHunting;

    private void UpdatePropertyPage() => this.proxyProperties = new List<DynamicPropertyList>().ToArray();
  }
}
