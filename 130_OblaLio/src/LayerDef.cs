using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Serialization;
using OblaLio.Scripting;

namespace OblaLio
{
  /// <summary>
  /// Layer definition carrying appearance settings; additions, removals, document moves, id changes
  /// and backups are reported to a shared tracker for global update state.
  /// </summary>
  [Serializable]
  [LightweightAttribute()]
  public class LayerDef : Definition, ILayerDef, IHasLayerDef, ISerializable
  {
    private sealed class GlobalUpdateStateTracker : Definition.DefinitionGlobalUpdateStateTracker<ILayerDef>
    {
      private GlobalUpdateStateTracker()
      { }

      public static LayerDef.GlobalUpdateStateTracker Instance
      {
        get
        { 
          return Singleton<LayerDef.GlobalUpdateStateTracker>.Instance;
        }
      }
    }

    private string name;
    /// <summary>
    /// New layers start visible and unlocked.
    /// </summary>
    private bool visible = true;
    private bool locked;
    private Color color;
    private ExtensibleEnum<FillStyle> fillStyle = FillStyle.Normal;
    private LineStyleId lineStyleId;
    private LineWeight lineWeight;
    private string invariantName;

    public LayerDef(IPresentationDef parent, string name, Color color) : base(parent)
    {
      this.name = name;
      this.color = color;
    }

    protected LayerDef(LayerDef other) : base(other)
    {
      name = other.name;
      color = other.color;
      visible = other.visible;
      locked = other.locked;
      fillStyle = other.fillStyle;
      lineStyleId = other.lineStyleId;
      lineWeight = other.lineWeight;
      invariantName = other.invariantName;
    }

    protected ILayerDef ILayerDef { get { return this; } }

    /// <summary>Returns all layers that have the specified string as their name, by looking at all layers in the specified document.</summary>
    /// <param name="doc">The document to be search for layers within.</param>
    /// <param name="name">The name that the layers in question have</param>
    public static IEnumerable<ILayerDef> GetLayers(IDocument doc, string name)
    {
      IPresentationDef rootDef = (IPresentationDef)doc.GetRoot(Presentation.DocSection);

      foreach (ILayerDef layer in rootDef.GetChildren<ILayerDef>())
      {
        if (layer.Name == name)
          yield return layer;
      }
    }

    /// <summary>Gets the first layer def with specified string as its name, by looking at all layers in the specified document.</summary>
    /// <param name="doc">The document to be search for layers within.</param>
    /// <param name="name">The name that the layer in question has</param>
    public static ILayerDef GetLayer(IDocument doc, string name)
    {
      IPresentationDef rootDef = (IPresentationDef)doc.GetRoot(Presentation.DocSection);

      foreach (ILayerDef layer in rootDef.GetChildren<ILayerDef>())
      {
        if (layer.Name == name)
          return layer;
      }
      return null;
    }

    public static DefinitionGlobalUpdateState GlobalUpdateState
    {
      get
      {
        return LayerDef.GlobalUpdateStateTracker.Instance.UpdateState;
      }
    }

    public static DefinitionGlobalUpdateStateKey GlobalUpdateStateKey
    {
      get
      {
        return ((Definition.DefinitionGlobalUpdateStateTrackerBase) LayerDef.GlobalUpdateStateTracker.Instance).Key;
      }
    }

    protected internal override void Added(IDocument doc)
    {
      // pass through
      base.Added(doc);

      LayerDef.GlobalUpdateStateTracker.Instance.OnAdded(doc);
    }

    protected internal override void DeleteUnmanagedData()
    {
      // The document is captured before the base call so the tracker still receives it after the
      // data is deleted.
      IDocument previousDocument = this.Document;

      // pass through
      base.DeleteUnmanagedData();

      LayerDef.GlobalUpdateStateTracker.Instance.OnDeleteUnmanagedData(previousDocument);
    }

    protected override void DocumentChanged(IDocument oldDoc, IDocument newDoc)
    {
      // pass through
      base.DocumentChanged(oldDoc, newDoc);

      LayerDef.GlobalUpdateStateTracker.Instance.OnDocumentChanged(oldDoc, newDoc);
    }

    protected internal override bool ShouldMerge(IDocument newDoc)
    {
      if (!base.ShouldMerge(newDoc))
        return false;

      string mergedLayerName;
      // The merge may or may not happen, but the merged layer depends
      // on this so that the partner layers know how to update themselves.

      return GetMergedLayerId(newDoc, out mergedLayerName) == this;
    }

    protected internal override void PrepareForMerge(IDocument newDoc)
    {
      // pass through
      base.PrepareForMerge(newDoc);

      string mergedLayerName;

      ILayerDef mergedLayerId = GetMergedLayerId(newDoc, out mergedLayerName);

      if (mergedLayerId != this)
        return;

      // Only the layer that is added rather than matched takes the resolved name, which may carry
      // conflict suffixes.
      name = mergedLayerName;
    }

    /// <summary>
    /// Searches newDoc for a layer with this name and equal appearance. If none has the name, this
    /// layer is returned with the name as found; if some share the name but differ, "_" is appended
    /// and the search repeats. For example, "Walls" matching "Walls" by name but not by appearance
    /// tries "Walls_", then "Walls__", until one matches or the name is free.
    /// </summary>
    public ILayerDef GetMergedLayerId(IDocument newDoc, out string mergedLayerName)
    {
      mergedLayerName = name;
      while (true)
      {
        bool found = false;
        foreach (ILayerDef layer in GetLayers(newDoc, mergedLayerName))
        {
          found = true;

          // We've found a matching layer.  If our appearance matches, then we
          // are done searching and can return the matching layer's id.
          if (EqualAppearance(layer))
            return layer;
        }

        // If we found no matching layers whatsoever, then we can just use
        // our name and id, erroneously thinking that our appearance is
        // unique, and adding it to the target document.
        if (!found)
          return this;

        // Each pass makes the name longer, so the loop stops once no layer in newDoc has the
        // candidate name.
        mergedLayerName = mergedLayerName + nameConflictSuffix;
      }
    }

    /// <summary>
    /// Compares color, fill style, line style id and line weight only.
    /// </summary>
    public bool EqualAppearance(ILayerDef otherLayer)
    {
      // NOTE: Intentionally missing from consideration are:
      // - visible
      // - locked
      // These are per-instance properties, not closures.

      if (color != otherLayer.Color)
        return false;

      if (fillStyle != otherLayer.FillStyle)
        return false;

      if (lineStyleId != ((IHasLayerDef)otherLayer).LineStyleId)
        return false;

      if (lineWeight != ((IHasLayerDef)otherLayer).LineWeight)
        return false;

      return true;
    }

    protected internal override void AdjustObjectIds(Converter<ObjectId, ObjectId> convertOldIdToNewId)
    {
      // pass to base
      base.AdjustObjectIds(convertOldIdToNewId);

      LayerDef.GlobalUpdateStateTracker.Instance.OnIdChanged(Document);
    }

    protected override void IdChanged(ObjectId oldId, ObjectId newId)
    {
      // pass through
      base.IdChanged(oldId, newId);

      LayerDef.GlobalUpdateStateTracker.Instance.OnIdChanged(Document);
    }

    protected override void BackedUp()
    {
      base.BackedUp();

      LayerDef.GlobalUpdateStateTracker.Instance.OnModified(Document);
    }

    ILayer ILayerDef.GetEvaluation(IEvalContext context)
    {
      return (ILayer)IDefinition.GetEvaluation(context);
    }

    IPresentationDef ILayerDef.Parent
    {
      get { return (IPresentationDef)IDefinition.Parent; }
    }

    ObjectId IHasLayerDef.LayerId
    {
      get { return this.Id; }
      // The setter ignores the value; a layer's id is its own Id.
      set {}
    }

    public bool IsVisible
    {
      get { return visible; }
      set
      {
        if (value == visible) return;

        Backup();
        visible = value;
      }
    }

    bool? IHasLayerDef.IsLocked
    {
      get { return locked; }
      set
      {
        // A null value leaves the lock state unchanged.
        if (value == null || value.Value == locked) return;

        Backup();
        locked = value.Value;
      }
    }

    Color ILayerDef.Color
    {
      get { return color; }
      set
      {
        // Color.Empty is ignored, so a layer's color can't be cleared through this setter.
        if (value == color || value == Color.Empty) return;

        Backup();
        color = value;
      }
    }

    public FillStyle FillStyle
    {
      get { return (FillStyle)fillStyle; }
      set
      {
        if (value == (FillStyle)fillStyle) return;

        Backup();
        fillStyle = value; 
      }
    }

    LineStyleId IHasLayerDef.LineStyleId
    {
      get { return lineStyleId; }
      set
      {
        if (lineStyleId == value) return;

        Backup();
        lineStyleId = value;
      }
    }

    LineWeight IHasLayerDef.LineWeight
    {
      get { return lineWeight; }
      set
      {
        // Uses Equals instead of == to compare line weights.
        if (lineWeight.Equals(value)) return;

        Backup();
        lineWeight = value;
      }
    }

    public string InvariantName
    {
      get { return invariantName; }
      set
      {
        if (value == invariantName) return;

        Backup();
        invariantName = value;
      }
    }

    string IHasName.Name
    {
      get { return name; }
      set
      {
        if (value == name) return;

        Backup();
        name = value;
      }
    }

    const  string nameConflictSuffix = "_";

    public sealed override IDefinition Clone()
    {
      return new LayerDef(this);
    }

    public sealed override IEvaluation CreateEvaluation(IEvalContext context)
    {
      return new Layer(context, this);
    }

    #region Serialization

    // ISerializable constructor -> see proxy
    protected internal LayerDef(IDeserializationProxy proxy) : base(proxy) {}

    // ISerializable.GetObjectData
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("name", name);
      info.AddValue("visible", visible);
      info.AddValue("locked", locked);
      info.AddValue("color", color);
      // Saves the ExtensibleEnum wrapper, not the FillStyle cast.
      info.AddValue("fillStyle", fillStyle);
      info.AddValue("lineStyleId", lineStyleId);
      info.AddValue("lineWeight", lineWeight);
      info.AddValue("invariantName", invariantName);

      // Hook the layer def into to the serialization proxy v19.0 for backwards compatibility
      DeserializationProxy.SetType(info, typeof(LayerDef_v1));
    }

    internal void SetObjectData(LayerDef_v1 data)
    {
      name = data.name;
      visible = data.visible;
      locked = data.locked;
      color = data.color;
      fillStyle = data.fillStyle;
      lineStyleId = data.lineStyleId;
      lineWeight = data.lineWeight;
      invariantName = data.invariantName;
    }

    /// <summary>
    /// For documents never edited by Release16CR1 or later, gives layers with a wireframe system
    /// line style and an invalid line weight a Thin line weight. Null or lightweight input, or a
    /// missing version table, leaves the document unchanged.
    /// </summary>
    public static void TryAssignLineWeightToHiddenLayers(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal, IDocument doc, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, bool isLightweight, BuildVersion.MajorReleaseVersions lastSavedVersion)
    {
      if (doc == null)
        return;

      if (isLightweight)
        return; // Lightweight Documents are obfuscated and not intended to be opened in OblaLio.

      if (highestSavedFromReleaseVersionTableOriginal == null)
        return; // If this information isn't available, we can't safely continue.

      // An empty version table leaves this true, so the conversion still runs.
      bool containsNoReleaseSixteenSoftware = true;
      foreach (KeyValuePair<Guid, int> pair in highestSavedFromReleaseVersionTableOriginal)
      {
        // A single entry at or above Release16CR1 is enough to skip the whole conversion.
        if (pair.Value >= (int)BuildVersion.MajorReleaseVersions.Release16CR1)
        {
          containsNoReleaseSixteenSoftware = false;
          break;
        }
      }

      if (!containsNoReleaseSixteenSoftware)
        return; // One or more versions beyond 18.2 have participated in editing this document. Take no action.

      // Getting to this point, we know that this is a 18.2-or-earlier document that likely contains layers saved
      // with a lineweight of TinyEighth. We would like to transform TinyEighth to Thin, but only for hidden layers.
      // Given how tiny the transform from TinyEighth to Thin is, hidden layers will render correctly now. Furthermore,
      // transforming hidden layers will give us options to transform visible layers in the future (without adversely effecting hidden layers).
      foreach (ILayerDef layerDef in Walk.Filter<ILayerDef>(doc.Definitions))
      {
        // Layers with a null line style id or a non-wireframe line style keep their weight.
        LineStyleId lineStyleId = ((IHasLayerDef)layerDef).LineStyleId;

        // If the system line style ID is null, then this layer is explicitly pitch-black
        if (lineStyleId != null)
        {
          SystemLineStyleId systemLineStyleId = lineStyleId as SystemLineStyleId;

          // Getting to this point we know for a fact that the lineWeight in its current state only serves to make this layer invisible. You can tell because
          // the wireframe color has not been assigned either.
          if (systemLineStyleId != null && systemLineStyleId.Type == SystemLineStyleId.SystemLineStyleType.Wireframe)
          {
            if (!((IHasLayerDef)layerDef).LineWeight.IsValid) // TinyEighth or None.
              ((IHasLayerDef)layerDef).LineWeight = LineWeight.Thin;
          }
        }
      }
    }

    #endregion
  }

  #region Private Helper Structs
  internal struct LineStyleProperties
  {
    public LineStyleProperties(ILineStyle style)
    {
      // Return empty struct in case of null style
      if (style == null)
      {
        // A null style gives the default struct.
        this = new LineStyleProperties();
        return;
      }
    }
  }
  #endregion
}
