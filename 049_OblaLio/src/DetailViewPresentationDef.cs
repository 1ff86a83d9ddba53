using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Drawing.Properties;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.UserInterface;

namespace OblaLio
{
  /// <summary>
  /// A DetailViewPresentationDef creates a DetailViewPresentation.
  /// </summary>
  [Serializable]
  public class DetailViewPresentationDef : DefinitionWithUpdate, ISerializable, IDetailViewPresentationDef
  {
    /// <summary>
    /// Shared by every instance; it must name the same worker kind that
    /// CreateDefinitionUpdateWorker returns.
    /// </summary>
    private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

    private IMoniker<IDrawingView> detailViewMoniker;

    protected internal DetailViewPresentationDef( IDeserializationProxy proxy) : base(proxy){}

    #region Serialization

    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("detailViewMoniker", this.detailViewMoniker);
      // The stream is tagged with the versioned data type, so on reading the moniker arrives
      // through SetObjectData rather than through this class's constructor.
      DeserializationProxy.SetType(info, typeof(DetailViewPresentationDef_v1));
    }
    internal void SetObjectData(DetailViewPresentationDef_v1 data)
    {
      detailViewMoniker = data.detailViewMoniker;
    }

    #endregion

    /// <summary>
    /// Constructs a DetailViewPresentationDef
    /// </summary>
    /// <param name="parent">The drawing sheet where this belongs</param>
    /// <param name="detailViewMoniker">A moniker for the detail view that the DetailViewPresentationDef creates a DetailViewPresentation upon</param>
    public DetailViewPresentationDef(IDrawingSheetDef parent, IMoniker<IDrawingView> detailViewMoniker)
      : base(parent)
    {
      // A moniker is required when creating a new definition; only deserialized data can leave it
      // null, which Update checks.
      Argument.IsNotNull("detailViewMoniker", detailViewMoniker);
     
      this.detailViewMoniker = detailViewMoniker;
    }

    /// <summary>
    /// Copies a DetailViewPresentationDef
    /// </summary>
    /// <param name="other"></param>
    protected DetailViewPresentationDef(DetailViewPresentationDef other) : base(other)
    {
      // The moniker reference is shared with the source, not copied.
      this.detailViewMoniker = other.detailViewMoniker;
    }

    /// <see cref="IDefinition.GetEvaluation"/>
    public new IDetailViewPresentation GetEvaluation(IEvalContext context)
    {
      return (IDetailViewPresentation)base.GetEvaluation(context);
    }

    /// <see cref="IDefinition.CreateEvaluation"/>
    public sealed override IEvaluation CreateEvaluation(IEvalContext context)
    {
      return new DetailViewPresentation(context, this);
    }

    /// <see cref="IDefinition.Clone"/>
    public sealed override IDefinition Clone()
    {
      return new DetailViewPresentationDef(this);
    }

    /// <see cref="IDefinition.Parent" />
    //Shadow to be the correct kind of def.
    public new IDrawingSheetDef Parent
    {
      get
      {
        return (IDrawingSheetDef)base.Parent;
      }
      protected set
      {
        base.Parent = value;
      }
    }

    #region Updating

    /// <summary>
    /// Creates a <see cref="DefinitionUpdateWorker"/>
    /// </summary>
    /// <returns></returns>
    public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
    {
      // Must stay the same worker type as definitionUpdateWorkerKey, which names the worker with
      // no post-update step.
      return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
    }

    /// <summary>
    /// A unique key for identifying the type of worker
    /// </summary>
    public override DefinitionUpdateWorkerKey UpdateWorkerKey
    {
      get { return definitionUpdateWorkerKey; }
    }

    /// <summary>
    /// Updates only when the detail view, its outer region and the region's source view can be resolved.
    /// </summary>
    public override bool Update()
    {
      // Each check below returns false at the first link that cannot be resolved, so the
      // presentation is never built on a partial chain from detail view to outer region to source
      // view.
      if  (base.Update() == false)
      {
        return false;
      }

      // to be internally consistent
      if (detailViewMoniker == null)
      {
        return false;
      }

      // is the moniker at least obvious and complete?
      if (detailViewMoniker.IsResolvable(Document, this) == false)
      {
        return false;
      }

      // do we recognize its owning view?
      IDrawingViewDef detailViewDef;
      // Being resolvable does not ensure the definition exists in this document, so it is looked
      // up here as well.
      if (!Definition.TryGetDefinition(Document, detailViewMoniker, out detailViewDef))
      {
        return false;
      }

      // do we recognize its outer region?
      IViewRegionDef outerRegionDef;
      if (!detailViewDef.TryGetOuterRegionDef(out outerRegionDef))
      {
        return false;
      }

      // is the moniker of its source region at least obvious and complete?
      if (outerRegionDef.SourceViewMoniker == null)
      {
        return false;
      }

      if (outerRegionDef.SourceViewMoniker.IsResolvable(Document, this) == false)
      {
        return false;
      }

      return true;
    }
    #endregion

    /// <summary>
    /// The moniker for the detail view.
    /// </summary>
    public IMoniker<IDrawingView> DetailViewMoniker
    {
      get
      {
        return detailViewMoniker;
      }
    }
  }
}
