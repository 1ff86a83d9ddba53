/*
 * Represents one part occurrence during transfer and acts as the container for its body, beam,
 * mesh and weld child components. The constructor derives the display name and the transform,
 * using identity for mirrored transforms and for parts with no Instance, and sets defaults. Lookup
 * methods map a document object to the child component that owns it by filtering ChildComponents
 * by type. The rest tracks grouping of collapsed parts with their timestamps, instancing, weight
 * class and smart-update flags. Setting IsValidInstance to true rewrites the labels of standard
 * body children.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Melmedex.Common.Interop.DSPartMgr;
using SyreNor.Processing;
using SyreNor.Processing.Timestamps;
using SyreNor.TransferObjects;
using SyreNor.Utilities;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using Matrix = OblaLio.Api.V23.Geometry.Matrix;

namespace SyreNor.TransferComponents
{
  internal class TransferPartComponent : TransferComponent
  {
    /// <summary>
    /// The <see cref="IPart"/> object represented by this transfer component.
    /// </summary>
    protected IPart _part;
    /// <summary>
    /// Backing field for IsValidInstance, whose setter has a side effect.
    /// </summary>
    private bool _isValidInstance;

    public TransferPartComponent(ITransferComponent parentComponent, IPart part, IComponent component = null)
      : base(parentComponent)
    {
      _part = part;
      Name = part.Master.DisplayName;
      // Example: part "Plate" placed by component "Left" is named "Plate (Left)".
      if (component != null && !string.IsNullOrEmpty(component.Name))
        Name = Name + " (" + component.Name + ")";
      Transform = part.TransformToMaster;

      // A transform that flips handedness is replaced by identity, and WasMirroredPart records
      // that this happened.
      if (IsMirror(part.TransformToMaster))
      {
        Transform = Matrix.Identity;
        WasMirroredPart = true;
      }
      
      if (part.Instance == null)
      {
        Transform = Matrix.Identity;
      }

      // Set false here, so the constructor does not trigger UpdateBodyLabels.
      IsValidInstance = false;
      IsMasterOccurrence = false;
      Instances = new List<TransferPartComponent>();
      WeightClass = eAttachWeightClass.ATTACHWEIGHTCLASS_HEAVY;
      CollapsedParts = new List<IPart>();
      TransferNamedSelections = new List<TransferNamedSelection>();
      WorkPoints = new List<TransferWorkPoint>();
      WeldJoints = new Collection<ISpotWeldJoint>();
      IsConceptPart = false;
      IsRelatedToConceptPart = false;
    }

    public override uint Depth
    {
      get
      {
        // Counts IPart ancestors up the chain. A top-level part gives 0, and a part nested inside
        // one other part gives 1.
        uint ancestorCount = 0;
        for (IPart parent = _part.GetAncestor<IPart>(); parent != null; parent = parent.GetAncestor<IPart>())
          ancestorCount++;
        return ancestorCount;
      }
    }

    /// <summary>
    /// Accepts the body itself or any object under it. The match is made through
    /// IsOwnerOfDesignBody, and the method returns null when no standard body child owns it.
    /// </summary>
    public TransferStandardBodyComponent GetParentStandardBodyComponent(IDocObject documentObject)
    {
      var designBody = documentObject as IDesignBody;
      if (designBody == null)
      {
        designBody = documentObject.GetAncestor<IDesignBody>();
      }
      foreach (var child in StandardBodyChildren)
        if (child.IsOwnerOfDesignBody(designBody))
          return child;

      return null;
    }

    public TransferStandardBodyComponent GetParentStandardBodyComponent(IDesignBody designBody)
    {
      // Compares masters by reference, so another occurrence of the same master body still
      // matches.
      foreach (var child in StandardBodyChildren)
        if (ReferenceEquals(child.DesignBody.Master, designBody.Master))
          return child;

      return null;
    }

    /// <summary>
    /// Resolves the object to its design mesh, whether it is the mesh, a region, a topology or a
    /// descendant. A mesh or descendant matches any owning child. A region matches only if its
    /// first face index is in that child's NSMeshFaceIds, so an empty region matches none. A
    /// topology matches through its own index.
    /// </summary>
    public TransferMeshBodyComponent GetParentMeshBodyComponent(IDocObject documentObject)
    {
      bool isDesignMesh = true;
      bool isDesignMeshRegion = false;
      bool isDesignMeshTopology = false;
      var designMesh = documentObject as IDesignMesh;
      var designMeshRegion = documentObject as IDesignMeshRegion;
      var designMeshTopology = documentObject as IDesignMeshTopology;
      if (designMesh == null)
      {
        isDesignMesh = false;
        if (designMeshRegion != null)
        {
          designMesh = designMeshRegion.Parent;
          isDesignMeshRegion = true;
        }
        else if (designMeshTopology != null)
        {
          designMesh = designMeshTopology.Parent;
          isDesignMeshTopology = true;
        }
        else
        {
          isDesignMesh = true;
          designMesh = documentObject.GetAncestor<IDesignMesh>();
        }
      }

      foreach (var child in MeshBodyChildren)
        if (child.IsOwnerOfDesignMesh(designMesh))
        {
          if (isDesignMesh)
            return child;

          if (isDesignMeshRegion)
          {
            MeshFace mf = designMeshRegion.Faces.FirstOrDefault();
            if (mf != null && child.NSMeshFaceIds.Contains(mf.Index))
              return child;
          }

          if (isDesignMeshTopology && child.NSMeshFaceIds.Contains(designMeshTopology.Topology.Index))
            return child;
        }

      return null;
    }

    public TransferBeamBodyComponent GetParentBeamBodyComponent(IDocObject documentObject)
    {
      var designCurve = documentObject as IDesignCurve;
      var beam = documentObject as IBeam;
      // Falls back to an enclosing curve, which BeamHelper then maps to a beam. The method returns
      // null when neither a beam nor a curve can be found.
      if (beam == null && designCurve == null)
        designCurve = documentObject.GetAncestor<IDesignCurve>();

      if (beam == null && designCurve == null)
        return null;

      if (beam == null)
        beam = BeamHelper.GetBeam(designCurve);

      if (beam == null)
        return null;

      foreach (TransferBeamBodyComponent child in this.BeamBodyChildren)
        if (child.BeamBodies.Any(beamOcc => beam == beamOcc))
          return child;

      return null;
    }

    public TransferBeamBodyComponent GetParentBeamBodyComponent(IBeam beamBody)
    {
      // Compares beam masters by reference rather than comparing occurrences.
      foreach (TransferBeamBodyComponent child in this.BeamBodyChildren)
        if (child.BeamBodies.Any(beam => ReferenceEquals(beam.Master, beamBody.Master)))
          return child;

      return null;
    }

    public IPart Part
    {
      get { return _part; }
    }

    public Part PartMaster
    {
      get { return _part.Master; }
    }

    public TransferPartComponent MasterPartComponent { get; set; }

    public Tracker Tracker { get; set; }

    public Matrix Transform { get; set; }

    #region Child Components

    public bool HasBodies
    {
      get { return ChildComponents.OfType<TransferBodyComponent>().Any(); }
    }

    public bool HasBeams
    {
      get { return ChildComponents.OfType<TransferBeamBodyComponent>().Any(); }
    }

    /// <summary>
    /// Each child-list property filters ChildComponents by type into a new list on every call, so
    /// editing a returned list does not change the children.
    /// </summary>
    public List<TransferStandardBodyComponent> StandardBodyChildren
    {
      get { return this.ChildComponents.OfType<TransferStandardBodyComponent>().ToList(); }
    }

    public List<TransferBeamBodyComponent> BeamBodyChildren
    {
      get { return this.ChildComponents.OfType<TransferBeamBodyComponent>().ToList(); }
    }

    public List<TransferMeshBodyComponent> MeshBodyChildren
    {
      get { return this.ChildComponents.OfType<TransferMeshBodyComponent>().ToList(); }
    }

    public List<TransferBodyComponent> BodyChildren
    {
      get { return this.ChildComponents.OfType<TransferBodyComponent>().ToList(); }
    }

    public List<TransferWeldBodyComponent> WeldBodyChildren
    {
      get { return this.ChildComponents.OfType<TransferWeldBodyComponent>().ToList(); }
    }

    /// <summary>
    /// True when every standard body child sent its own tessellation whole (its faces' facets and
    /// its edges' polylines), so the bodies need not be tessellated again.
    /// </summary>
    public bool IsAllTessellationDataIncluded()
    {
      // All returns true for an empty sequence, so a part with no standard body children reports
      // true.
      return StandardBodyChildren.All(body => body.TessellationDataIntact);
    }

    #endregion

    #region Grouping Mechanics

    public List<IPart> CollapsedParts { get; private set; }

    /// <summary>
    /// The suppression state of each body the part was processed with, in processing order; two
    /// occurrences are instances of one part only if these match.
    /// </summary>
    public List<bool> SuppressionStates { get; set; } = new List<bool>();

    public bool HasCollapsedParts
    {
      get { return CollapsedParts.Count > 0; }
    }

    public List<IPart> AllAssociatedParts
    {
      get
      {
        // When parts are collapsed, this returns the CollapsedParts contents in place of the part
        // itself.
        var result = new List<IPart>();
        if (HasCollapsedParts)
          result.AddRange(CollapsedParts);
        else
          result.Add(_part);
        return result;
      }
    }

    #endregion

    #region Misc.

    /// <summary>
    /// Returns the volume of this <see cref="IPart"/>, including any children.
    /// </summary>
    public double Volume
    {
      get
      {
        // Only standard body children add volume; beam, mesh and weld children contribute nothing.
        double volume = 0;
        if (HasBodies)
          foreach (var solidBody in ChildComponents.OfType<TransferStandardBodyComponent>())
            volume += solidBody.Volume;

        return volume;
      }
    }

    #endregion

    #region Additional

    public bool WasMirroredPart { get; set; }

    public List<TransferNamedSelection> TransferNamedSelections { get; set; }
    #endregion

    public override uint ProgressMetric
    {
      get
      {
        // Sums only standard body and beam children; the setter ignores any value assigned.
        uint nummingProcessable = 0;
        foreach (var child in ChildComponents.OfType<TransferStandardBodyComponent>())
          nummingProcessable += child.ProgressMetric;

        foreach (var child in ChildComponents.OfType<TransferBeamBodyComponent>())
          nummingProcessable += child.ProgressMetric;

        return nummingProcessable;
      }

      set { }
    }
    #region Part & Body Naming

    public PartTimestamp Timestamp { get; set; }
    #endregion
    #region Work Points

    public List<TransferWorkPoint> WorkPoints { get; set; }
    #endregion

    #region SmartUpdate

    public bool IsSmartUpdate { get; set; }

    public bool IsSelectedForUpdate { get; set; }

    public bool IsChanged { get; set; }

    #endregion

    #region Instances & Featherweight

    public virtual bool IsValidInstance
    {
      get
      {
        return _isValidInstance;
      }

      set
      {
        _isValidInstance = value;
        // Every assignment of true rebuilds the body labels again, while assigning false only
        // stores the value.
        if (_isValidInstance)
          UpdateBodyLabels();
      }
    }

    public bool IsMasterOccurrence { get; set; }

    public List<TransferPartComponent> Instances { get; set; }

    /// <summary>
    /// Defaults to heavy in the constructor, so IsHeavyWeight holds until a caller changes it.
    /// </summary>
    public eAttachWeightClass WeightClass { get; set; }

    public bool IsFeatherWeight
    {
      get
      {
        return this.WeightClass == eAttachWeightClass.ATTACHWEIGHTCLASS_FEATHERWEIGHT;
      }
    }

    public bool IsLightWeight
    {
      get
      {
        return this.WeightClass == eAttachWeightClass.ATTACHWEIGHTCLASS_LIGHTWEIGHT;
      }
    }

    public bool IsMiddleWeight
    {
      get
      {
        return this.WeightClass == eAttachWeightClass.ATTACHWEIGHTCLASS_MIDDLEWEIGHT;
      }
    }

    public bool IsHeavyWeight
    {
      get
      {
        return this.WeightClass == eAttachWeightClass.ATTACHWEIGHTCLASS_HEAVY;
      }
    }

    /// <summary>
    /// True only for the middle and heavy weight classes.
    /// </summary>
    public bool IsSupplementalDataSupportedWeightClass
    {
      get
      {
        return this.IsMiddleWeight || this.IsHeavyWeight;      
      }
    }
    #endregion

    public ICollection<ISpotWeldJoint> WeldJoints { get; set; }

    private static bool IsMirror(Matrix m)
    {
      // The images of the three axes are normalized, and a negative triple product z·(x×y) means
      // the transform reverses handedness. Example: a scale of (-1, 1, 1) maps x to -x, so (-x)×y
      // = -z and the dot with z is -1, which counts as a mirror; any rotation gives +1.
      Vector z = (m * Direction.DirZ).UnitVector;
      Vector x = (m * Direction.DirX).UnitVector;
      Vector y = (m * Direction.DirY).UnitVector;
      return Vector.Dot(z, Vector.Cross(x, y)) < 0;
    }
    public override bool UseInheritedNaming { get; set; }

    public ShareTopologyType SharedTopologyAttribute
    {
      get { return this.Part.ShareTopology; }
    }

    public bool IsConceptPart { get; set; }

    public bool IsRelatedToConceptPart { get; set; }

    /// <summary>
    /// Called when the transfer part is grouped with combined parts i.e. when the user uses the 'SetGroup' preference.
    /// </summary>
    /// <param name="collapsedTimestamps"></param>
    public void AssignTimestampGroup(List<PartTimestamp> collapsedTimestamps)
    {
      // Does nothing unless both lists have entries; Timestamp must already be set for the call
      // below.
      if (CollapsedParts.Count == 0 || collapsedTimestamps.Count == 0)
        return;

      // this follows the logic that the order in which the timestamps for the collapsed parts are added needs to be 
      // the same as the order the collapsed parts are added to this TransferPartComponent.

      List<IPart> collapsedParts = CollapsedParts;
      collapsedParts.Remove(this.Part);
      this.Timestamp.SetGroup(collapsedParts.ToArray(), collapsedTimestamps.ToArray());
    }

    /// <summary>
    /// Replaces each standard body child's label with a versioned one that keeps the old index and
    /// adds fixed revision and anchor numbers. It reads Label.Index, so each child must already
    /// have a label.
    /// </summary>
    public void UpdateBodyLabels()
    {
      foreach (TransferStandardBodyComponent component in StandardBodyChildren)
      {
        int revisionNumber = 194;
        int anchorVersion = 20181004;
        component.Label = new VersionedStandardBodyLabel(component.DesignBody, component.Label.Index, revisionNumber, anchorVersion);
      }
    }
  }
}
