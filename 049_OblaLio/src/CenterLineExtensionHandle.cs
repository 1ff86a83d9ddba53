using System;
using Microsoft.Win32.SafeHandles;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Drawing.Properties;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Serialization;
using OblaLio.UserInterface;

namespace OblaLio
{
  /// <summary>
  /// CenterLineExtensionHandle controls the extension units of a
  ///   CenterLineAnnotation with a <see cref="CenterLineOffsetType"/> of 
  ///   Extended1 (at the end point) or Extended2 (at the start point).
  /// </summary>
  public class CenterLineExtensionHandle :
    ImplicitEvaluation<ICenterLineExtensionHandle>,
    ICenterLineExtensionHandle,
    ISelectable,
    ISelectionHitComparable,
    IHighlightable
  {
    /// <summary>
    /// Fixed at construction; Equals, GetHashCode, CompareTo and the moniker all depend on it, so a
    /// handle never switches ends.
    /// </summary>
    private readonly CenterLineOffsetType offsetType;

    /// <summary>
    /// Initializes a new instance of the <see cref="CenterLineExtensionHandle"/> class with the specified attributes.
    /// </summary>
    /// <param name="parent">The owning CenterLineAnnotation.</param>
    /// <param name="offsetType">An extension type (Extend1 or Extend2)</param>
    public CenterLineExtensionHandle(ICenterLine parent, CenterLineOffsetType offsetType) : base (parent)
    {
      this.offsetType = offsetType;
    }

    /// <summary>
    /// Gets or sets the owning CenterLineAnnotation.
    /// </summary>
    public new ICenterLine Parent
    {
      get
      {
        return (ICenterLine) base.Parent;
      }
      set
      {
        // The handle is bound to the annotation given at construction; reassigning it would change
        // equality and the hash of a live handle.
        throw ErrorNotSupported;
      }
    }

    /// <summary>
    ///   This evaluation isn't recorded in the  
    ///   journal so we don't need to create occurrences.
    ///   We override CreateOccurrence to make sure it doesn't happen.
    /// </summary>
    /// <param name="instance"> The instance in which to create the occurrence.</param>
    /// <returns>This returns null always.</returns>
    public sealed override IOccurrence CreateOccurrence(IInstance instance)
    {
      // Returning null here means no occurrence is ever created for this handle in any instance.
      return null;
    }
    /// <summary>
    /// Defines equality for a CenterLine Extension Handle.
    /// </summary>
    public override bool Equals(object obj)
    {
      CenterLineExtensionHandle other = obj as CenterLineExtensionHandle;
      if (other == null)
      {
        return false;
      }

      // Two handles are equal when they share the same parent reference and the same end, so
      // separately created handles for one end compare equal.
      return (other.Parent == Parent) && offsetType == other.offsetType;
    }
    /// <summary>
    /// Defines  hash code for a CenterLine Extension Handle.
    /// </summary>
    public override int GetHashCode()
    {
      // Combines the same two fields used by Equals, keeping equal handles on equal hashes. Parent
      // must be non-null here or this throws.
      return Parent.GetHashCode() ^ offsetType.GetHashCode();
    }
    /// <summary>
    ///  Gets the target moniker based on our offsetType.
    /// </summary>
    /// <param name="sourceContext">The eval this is in.</param>
    /// <typeparam name="TEvaluation">The type of eval this is.</typeparam>
    /// <returns>Returns a CenterLineExtentsionHandleMoniker.</returns>
    protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
    {
      // The handle's moniker is built on the parent's moniker plus the end type, so it resolves by
      // locating the center line first and then picking the end.
      return (IMoniker<TEvaluation>)new CenterLineExtensionHandleMoniker<TEvaluation>(Parent.GetTargetMoniker(sourceContext), offsetType);

    }


    /// <summary>
    /// Gets the location of the handle point.
    /// </summary>
    public Point3D Location
    {
      get
      {
        // The returned settings are not used; the call is kept ahead of reading the geometry.
        DetailSettingsHelper.GetSettings(Parent);

        ICenterLineGeometry geometry = Parent.Geometry;
        // With no usable geometry the handle reports the origin rather than throwing, so hit
        // testing and highlighting still run against a point.
        if (geometry == null || !geometry.IsValid)
        {
          return Point3D.Origin;
        }

        // Points is indexed by the offset type, so Extended1 and Extended2 each pick their own end
        // point.
        return geometry.Points[offsetType];
      }
    }
    /// <summary>
    /// Gets the CenterLineOffsetType of this handle. 
    /// </summary>
    /// <value>An member of the CenterLineOffsetType enumeration.</value>
    public CenterLineOffsetType OffsetType
    {
      get
      {
        return offsetType;
      }
    }

    /// <summary>
    /// See <see cref="IValidEvaluation.IsValid"/>
    /// </summary>
    public bool IsValid
    {
      get { return Parent.IsValid; }
    }

    /// <summary>
    /// See <see cref="IEvaluation.RecordUpdateState"/>
    /// </summary>
    /// <param name="state"></param>
    public new void RecordUpdateState(IUpdateState state)
    {
      base.RecordUpdateState(state);
      if (Parent != null && !Parent.IsDeleted)
      {
        // The parent's update state is folded in so the handle counts as changed whenever the
        // center line changes; a deleted parent is skipped.
        state.AddState(Parent.UpdateState);
      }
    }

    /// <summary>
    /// See <see cref="ISelectable.GetFirstHit"/>
    /// </summary>
    /// <param name="renderer"></param>
    /// <param name="cursorRay"></param>
    public SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
    {
      return SelectionHitList.GetFirstHit(GetHitListOrNull(renderer, cursorRay));
    }

    /// <summary>
    ///  See <see cref="ISelectable.UpdateHit"/>
    /// </summary>
    /// <param name="renderer"></param>
    /// <param name="hit"></param>
    /// <param name="cursorRay"></param>
    public SelectionHit UpdateHit(IGraphics renderer, SelectionHit hit, ICursorRay cursorRay)
    {
      // Always reports no hit; a hit on this handle is not refreshed against a new cursor ray.
      return SelectionHit.Empty;
    }

    /// <summary>
    /// See <see cref="ISelectable.GetHitList"/>
    /// </summary>
    /// <param name="renderer"></param>
    /// <param name="cursorRay"></param>
    public SelectionHitList GetHitList(IGraphics renderer, ICursorRay cursorRay)
    {
      // Never returns null; callers that need to tell "no hit" apart use GetHitListOrNull.
      return GetHitListOrNull(renderer, cursorRay) ?? new SelectionHitList();
    }

    /// <summary>
    /// See <see cref="ISelectable.GetHitList"/>
    /// </summary>
    /// <param name="renderer"></param>
    /// <param name="cursorRay"></param>
    public SelectionHitList GetHitListOrNull(IGraphics renderer, ICursorRay cursorRay)
    {
      SelectionHitList hits = null;
      if (CursorRay.IsSelectPoint(cursorRay, Location))
      {
        // The hit is ranked by how far along the cursor ray the handle point projects, so nearer
        // handles sort first.
        double distanceAlong = ((IHasCurve)cursorRay.Ray).ProjectPoint(Location).Param;
        SelectionHitList.AddHit(ref hits, new SelectionHit(this, Location, distanceAlong));
      }
      return hits;
    }

    /// <summary>
    /// See <see cref="ISelectionHitComparable.CompareTo"/>
    /// </summary>    
    public int CompareTo(double myDistanceAway, double myDistanceAlong, SelectionHit other)
    {
      ICenterLineExtensionHandle otherHandle = other.TargetEvaluation as ICenterLineExtensionHandle;
      if (otherHandle == null)
      {
        // Against any other kind of hit the two rank as equal, leaving the order to distance.
        return 0;
      }

      int compareType = offsetType.CompareTo(otherHandle.OffsetType);
      if (compareType != 0)
      {
        return compareType;
      }
      // Handles with the same end type are ordered by parent Id, giving a stable order when
      // several center lines overlap under the cursor.
      return Parent.Id.CompareTo(otherHandle.Parent.Id);
    }

    /// <summary>
    /// See <see cref="IHighlightable.Highlight"/>
    /// </summary>
    /// <param name="graphicsScene"></param>
    /// <param name="selectionStyle"></param>
    public void Highlight(GraphicsScene graphicsScene, SelectionStyle selectionStyle)
    {
      // If the scene is not a DrawingScene the cast passes null to RenderSprite.
      SnapAnnotation.RenderSprite(graphicsScene as DrawingScene,
        imageResource: "OblaLio.Resources.BallLargeColoredHighlit.png",
        modelPt: Location
        );
    }

    /// <summary>
    /// See <see cref="IHighlightable.RenderingIsClipped"/>
    /// </summary>
    public bool RenderingIsClipped
    {
      get { return false; }
    }


  }
}
