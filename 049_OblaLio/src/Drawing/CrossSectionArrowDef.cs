/*
 * Holds the stored definition of a cross-section arrow on a drawing sheet: references to the arrow
 * view and the cross-section view, left and right arrow lengths, two sets of extent offsets, an
 * optional depth and a car grid description label. Most setters skip unchanged values and call
 * Backup before writing. GetObjectData writes every field and marks the stream as
 * CrossSectionArrowDef_v1, whose values SetObjectData copies back. OnDeserialization then clears
 * the R4 offsets and depth for documents saved before version 40. Update checks that both view
 * monikers resolve and moves this definition onto the arrow view's sheet when the two differ.
 */
using System;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio.Drawing
{
  [Serializable]
  public class CrossSectionArrowDef : DefinitionWithUpdate, ISerializable, ICrossSectionArrowDef, IDeserializationCallback
  {
    #region Private fields and consts
    /// <summary>
    /// Values for sideParamVersion, which stores them as a plain int.
    /// </summary>
    public enum ArrowSideParamVersion
    {
      R8, 
      R9
    }

    private IMoniker<IDrawingView> arrowViewMoniker;
    private IMoniker<IDrawingView> crossSectionViewMoniker;
    private double leftArrowLength;
    private double rightArrowLength;
    private Vector leftExtentOffset;
    private Vector rightExtentOffset;

    /// <summary>
    /// A null left R4 offset is what IsR3ExtentOffsetActive tests; the right one is never checked
    /// there.
    /// </summary>
    private Vector? leftExtentOffsetR4;

    private Vector? rightExtentOffsetR4;

    /// <summary>
    /// Nullable so that old documents can drop it; the public constructor always gives it a value.
    /// </summary>
    private double? depth;

    private string carGridDescriptionLabel;

    private bool showCarGridDescription;

    public const ArrowSideParamVersion CurrentSideParamVersion = ArrowSideParamVersion.R9;
    /// <summary>
    /// Holds an ArrowSideParamVersion value as an int; the public constructor sets R9, while
    /// deserialized and copied definitions keep their stored number.
    /// </summary>
    private int sideParamVersion;
    #endregion
    #region Private methods
    /// <summary>
    /// Leaves every field at its default; SetObjectData fills them in afterwards.
    /// </summary>
    protected internal CrossSectionArrowDef(IDeserializationProxy proxy) : base(proxy) { }

    /// <summary>
    /// All twelve field keys here must match what CrossSectionArrowDef_v1 reads, or values come
    /// back as defaults. SetType records that type as the one to build on load.
    /// </summary>
    public new void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("arrowViewMoniker", this.arrowViewMoniker);
      info.AddValue("crossSectionViewMoniker", this.crossSectionViewMoniker);
      info.AddValue("leftArrowLength", this.leftArrowLength);
      info.AddValue("rightArrowLength", this.rightArrowLength);
      info.AddValue("leftExtentOffset", this.leftExtentOffset);
      info.AddValue("rightExtentOffset", this.rightExtentOffset);
      info.AddValue("leftExtentOffsetR4", this.leftExtentOffsetR4);
      info.AddValue("rightExtentOffsetR4", this.rightExtentOffsetR4);
      info.AddValue("depth", this.depth);
      info.AddValue("carGridDescriptionLabel", carGridDescriptionLabel);
      info.AddValue("showCarGridDescription", showCarGridDescription);
      info.AddValue("sideParamVersion", sideParamVersion);
      DeserializationProxy.SetType(info, typeof (CrossSectionArrowDef_v1));
    }

    /// <summary>
    /// Assigns straight to the fields without Backup, since this restores loaded state rather than
    /// editing it.
    /// </summary>
    internal void SetObjectData(CrossSectionArrowDef_v1 data)
    {
      this.arrowViewMoniker = data.arrowViewMoniker;
      this.crossSectionViewMoniker = data.crossSectionViewMoniker;
      this.leftArrowLength = data.leftArrowLength;
      this.rightArrowLength = data.rightArrowLength;
      this.leftExtentOffset = data.leftExtentOffset;
      this.rightExtentOffset = data.rightExtentOffset;
      this.leftExtentOffsetR4 = data.leftExtentOffsetR4;
      this.rightExtentOffsetR4 = data.rightExtentOffsetR4;
      this.depth = data.depth;
      this.carGridDescriptionLabel = data.carGridDescriptionLabel;
      this.showCarGridDescription = data.showCarGridDescription;
      this.sideParamVersion = data.sideParamVersion;
    }
    #endregion
    #region Public methods

    public int SideParamVersion
    {
      get { return sideParamVersion; }
      set
      {
        // Setting the current value returns early, so Backup runs only on a real change.
        if (sideParamVersion == value) return;
        this.Backup();
        sideParamVersion = value;
      }
    }

    public bool ShowCarGridDescription
    {
      get { return showCarGridDescription; }
      set
      {
        if (showCarGridDescription == value) return;
        this.Backup();
        showCarGridDescription = value;
      }
    }

    public string CarGridDescriptionLabel
    {
      get { return carGridDescriptionLabel; }
      set
      {
        // String equality compares contents, and two nulls count as equal, so neither case calls
        // Backup.
        if (carGridDescriptionLabel == value) return;
        this.Backup();
        carGridDescriptionLabel = value;
      }
    }
    #endregion

    public void OnDeserialization(object sender)
    {
      int savedVersion;
      // Only a document that reports a saved version below 40 is touched. For example, version 39
      // loses both R4 offsets and its depth, so IsR3ExtentOffsetActive becomes true. If no version
      // can be read, the fields stay as loaded.
      if(OblaLio.Document.TryGetSavedVersion(this.Document, out savedVersion) && savedVersion < 40)
      {
        // Older documents: blank out the R4 optional fields
        this.leftExtentOffsetR4 = null;
        this.rightExtentOffsetR4 = null;
        this.depth = null;
      }
    }

    /// <summary>
    /// True whenever the left R4 offset is null, whatever the right one holds.
    /// </summary>
    public bool IsR3ExtentOffsetActive { get { return (!this.leftExtentOffsetR4.HasValue); } }
    /// <summary>
    /// Unlike the other setters, this calls Backup even when the value is unchanged.
    /// </summary>
    public double? Depth { get { return this.depth; } set { this.Backup(); this.depth = value; } }
    /// <summary>
    /// Lifted equality on Vector? treats two nulls as equal and compares the vectors only when both
    /// have values.
    /// </summary>
    public Vector? LeftExtentOffsetR4 { get { return this.leftExtentOffsetR4; } set { if (this.leftExtentOffsetR4 == value) return; this.Backup(); this.leftExtentOffsetR4 = value; } }
    public Vector? RightExtentOffsetR4 { get { return this.rightExtentOffsetR4; } set { if (this.rightExtentOffsetR4 == value) return; this.Backup(); this.rightExtentOffsetR4 = value; } }

    #region ICrossSectionArrowDef implementation

    public Vector LeftExtentOffset
    {
      get { return leftExtentOffset; }
      set
      {
        if (leftExtentOffset == value) return;
        this.Backup();
        leftExtentOffset = value;
      }
    }

    public Vector RightExtentOffset
    {
      get { return rightExtentOffset; }
      set
      {
        if (rightExtentOffset == value) return;
        this.Backup();
        rightExtentOffset = value;
      }
    }

    public double LeftArrowLength
    {
      get { return leftArrowLength; }
      set
      {
        // A negative length is dropped silently and the old length stays. A value within the
        // tolerance of Accuracy.EqualLengths counts as unchanged and skips Backup.
        if (value < 0)
          return;
        if (Accuracy.EqualLengths(leftArrowLength, value))
          return;
        this.Backup();
        leftArrowLength = value;
      }
    }

    public double RightArrowLength
    {
      get { return rightArrowLength; }
      set
      {
        // Same rules as LeftArrowLength: negative input is ignored and near-equal lengths skip
        // Backup.
        if (value < 0)
          return;
        if (Accuracy.EqualLengths(rightArrowLength, value))
          return;
        this.Backup();
        rightArrowLength = value;
      }
    }

    public IMoniker<IDrawingView> CrossSectionViewMoniker
    {
      get { return crossSectionViewMoniker; }
      set
      {
        // A null moniker is ignored. There is no equality check, so assigning the same moniker
        // still calls Backup.
        if (value == null)
          return;
        this.Backup();
        crossSectionViewMoniker = value;
      }
    }

    /// <summary>
    /// Read-only; it is set only by the constructors and SetObjectData.
    /// </summary>
    public IMoniker<IDrawingView> ArrowViewMoniker
    {
      get { return arrowViewMoniker; }
    }


    #endregion
    #region Construction

    /// <summary>
    /// Throws through Argument.IsNotNull when either view is null. The lengths are not checked for
    /// sign here, unlike the setters. The R4 offsets are passed as non-null vectors, so a new arrow
    /// starts with IsR3ExtentOffsetActive false, an empty label and the description hidden.
    /// </summary>
    public CrossSectionArrowDef(IDrawingSheetDef parent, IDrawingView arrowView, IDrawingView crossSectionView, double leftArrowLength, double rightArrowLength, Vector leftExtentOffset, Vector rightExtentOffset, Vector leftExtentOffsetR4, Vector rightExtentOffsetR4, double depth)
      : base(parent)
    {
      Argument.IsNotNull("arrowView", arrowView);
      Argument.IsNotNull("crossSectionView", crossSectionView);
      sideParamVersion = (int)ArrowSideParamVersion.R9;
      this.arrowViewMoniker = arrowView.Moniker;
      this.crossSectionViewMoniker = crossSectionView.Moniker;
      this.leftArrowLength = leftArrowLength;
      this.rightArrowLength = rightArrowLength;
      this.leftExtentOffset = leftExtentOffset;
      this.rightExtentOffset = rightExtentOffset;
      this.leftExtentOffsetR4 = leftExtentOffsetR4;
      this.rightExtentOffsetR4 = rightExtentOffsetR4;
      this.depth = depth;
    }
    #endregion
    #region Copying
    /// <summary>
    /// Copies every field, including the moniker references themselves. Clone uses this
    /// constructor.
    /// </summary>
    protected CrossSectionArrowDef(CrossSectionArrowDef other)
      : base(other)
    {
      this.sideParamVersion = other.sideParamVersion;
      this.arrowViewMoniker = other.arrowViewMoniker;
      this.crossSectionViewMoniker = other.crossSectionViewMoniker;
      this.rightArrowLength = other.rightArrowLength;
      this.leftArrowLength = other.leftArrowLength;
      this.leftExtentOffset = other.leftExtentOffset;
      this.rightExtentOffset = other.rightExtentOffset;
      this.leftExtentOffsetR4 = other.leftExtentOffsetR4;
      this.rightExtentOffsetR4 = other.rightExtentOffsetR4;
      this.depth = other.depth;
      this.carGridDescriptionLabel = other.carGridDescriptionLabel;
      this.showCarGridDescription = other.showCarGridDescription;
    }
    #endregion
    #region Evaluation
    /// <summary>
    /// The cast relies on the base evaluation being the CrossSectionArrow built by
    /// CreateEvaluation.
    /// </summary>
    public new ICrossSectionArrow GetEvaluation(IEvalContext context)
    {
      return (ICrossSectionArrow)base.GetEvaluation(context);
    }

    public new IDrawingSheetDef Parent
    {
      // Goes through the IDefinition parent and casts it, so any parent that is not an
      // IDrawingSheetDef throws here.
      get { return (IDrawingSheetDef)((IDefinition)this).Parent; }
      protected set { ((IDefinition)this).Parent = value; }
    }

    public sealed override IEvaluation CreateEvaluation(IEvalContext context)
    {
      return new CrossSectionArrow(context, this);
    }

    public sealed override IDefinition Clone()
    {
      return new CrossSectionArrowDef(this);
    }
    #endregion
    #region Update

    public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
    {
      return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
    }
    /// <summary>
    /// One key shared by all instances, matching the worker that CreateDefinitionUpdateWorker
    /// returns.
    /// </summary>
    static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
    public override DefinitionUpdateWorkerKey UpdateWorkerKey
    {
      get { return definitionUpdateWorkerKey; }
    }

    /// <summary>
    /// Returns false if the base update fails, if either moniker is null or cannot be resolved, or
    /// if the arrow view's definition cannot be found.
    /// </summary>
    public override bool Update()
    {
      if (!base.Update())
        return false;

      IDocument document = this.Document;
      bool isArrowViewMonikerResolvable = this.ArrowViewMoniker != null && this.ArrowViewMoniker.IsResolvable(document, this);
      bool isCrossSectionViewMonikerResolvable = this.CrossSectionViewMoniker != null && this.CrossSectionViewMoniker.IsResolvable(document, this);
      if (!isArrowViewMonikerResolvable || !isCrossSectionViewMonikerResolvable)
        return false;

      IDrawingViewDef arrowDef;
      if (!Definition.TryGetDefinition(document, this.ArrowViewMoniker, out arrowDef))
        return false;

      IDrawingSheetDef parentSheet = arrowDef.Parent;
      IDrawingSheetDef curParent = this.Parent;
      // Moves the arrow only when both sheets are known and differ. A null current parent is not
      // filled in from the arrow view.
      if (curParent != null && parentSheet != null && curParent != parentSheet)
        this.Parent = parentSheet;

      return true;
    }

    #endregion
  }
}
