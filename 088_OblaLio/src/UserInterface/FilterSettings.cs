/*
 * Stores one flag per selectable object type and decides whether a picked object passes the
 * selection filter. Setters write the private fields directly, while most getters pass the field
 * through HandleSmartness. Under LegacyBehavior.IsCurrent(1.331) or IsCurrent(1.214),
 * HandleSmartness makes the type report allowed while IsSmart is set, and otherwise it returns the
 * field unchanged; Body does the reverse and reports false while smart. Block getters apply
 * smartness only when advanced blocking tools are enabled in UserSettings. IsObjectAllowedByFilter
 * runs a transparency check and then maps a target's runtime type to one of these getters; the
 * remaining members copy, reset or bulk-set the flags.
 */
using OblaLio.Scripting;

namespace OblaLio.UserInterface
{
  public class FilterSettings
  {
    public enum SelectionFilterType
    {
      Direct = 0,
      Pickbox,
      SelectAll
    }

    private bool annotation;
    private bool note;
    private bool dimension;
    private bool otherAnnotation;
    private bool axis;
    private bool edge;
    private bool face;
    private bool body;
    private bool plane;
    private bool sketchCurve;
    private bool vertex;
    private bool point;
    private bool image;
    private bool mesh;
    private bool customObject;
    private bool lightweightComponents;
    /// <summary>
    /// Smart mode is on for a new instance; together with the legacy checks in the getters, it lets
    /// most types through regardless of their own flags.
    /// </summary>
    private bool isSmart = true;
    /// <summary>
    /// The five block flags start equal to the advanced blocking setting as read when the instance
    /// is built, so later changes to that setting do not alter existing instances.
    /// </summary>
    private bool blocks = UserSettings.Default.BlockingSettings.EnableAdvancedTools;
    private bool blockVolume = UserSettings.Default.BlockingSettings.EnableAdvancedTools;
    private bool blockFace = UserSettings.Default.BlockingSettings.EnableAdvancedTools;
    private bool blockEdge = UserSettings.Default.BlockingSettings.EnableAdvancedTools;
    private bool blockVertex = UserSettings.Default.BlockingSettings.EnableAdvancedTools;
    private bool transparentObjects = true;

    public FilterSettings()
    {
    }

    /// <summary>
    /// Fields left out of the initializer below take their field initializers in the new object
    /// rather than this instance's values.
    /// </summary>
    public FilterSettings Clone()
    {
      return new FilterSettings
      {
        isSmart = this.isSmart,
        annotation = this.annotation,
        note = this.note,
        dimension = this.dimension,
        otherAnnotation = this.otherAnnotation,
        axis = this.axis,
        edge = this.edge,
        face = this.face,
        body = this.body,
        plane = this.plane,
        sketchCurve = this.sketchCurve,
        vertex = this.vertex,
        point = this.point,
        image = this.image,
        mesh = this.mesh,
        customObject = this.customObject,
        blocks = this.blocks,
        blockVolume = this.blockVolume,
        blockFace = this.blockFace,
        blockEdge = this.blockEdge,
        blockVertex = this.blockVertex,
        lightweightComponents = this.lightweightComponents
      };
    }

    /// <summary>
    /// Sets every flag from a scripting selection type, switching off smart mode and every type the
    /// scripting enum has no bit for; for example, Face | Edge leaves only face and edge true.
    /// </summary>
    public void UpdateFrom(Scripting.SelectionType rhs)
    {
      this.isSmart = false;
      this.annotation = false;
      this.note = false;
      this.dimension = false;
      this.otherAnnotation = false;
      this.axis = (rhs & Scripting.SelectionType.Axis) != 0;
      this.edge = (rhs & Scripting.SelectionType.Edge) != 0;
      this.face = (rhs & Scripting.SelectionType.Face) != 0;
      this.body = (rhs & Scripting.SelectionType.Body) != 0;
      // The Datum bit drives the plane flag.
      this.plane = (rhs & Scripting.SelectionType.Datum) != 0;
      this.sketchCurve = (rhs & Scripting.SelectionType.Curve) != 0;
      this.vertex = (rhs & Scripting.SelectionType.Vertex) != 0;
      // The Vertex bit enables both vertex and point.
      this.point = (rhs & Scripting.SelectionType.Vertex) != 0;
      this.image = false;
      this.mesh = (rhs & Scripting.SelectionType.Mesh) != 0;
      this.customObject = false;
      this.blocks = false;
      this.blockVolume = false;
      this.blockFace = false;
      this.blockEdge = false;
      this.blockVertex = false;
      this.lightweightComponents = false;
    }

    public void UpdateFrom(FilterSettings rhs)
    {
      this.isSmart = rhs.isSmart;
      this.annotation = rhs.annotation;
      this.note = rhs.note;
      this.dimension = rhs.dimension;
      this.otherAnnotation = rhs.otherAnnotation;
      this.axis = rhs.axis;
      this.edge = rhs.edge;
      this.face = rhs.face;
      this.body = rhs.body;
      this.plane = rhs.plane;
      this.sketchCurve = rhs.sketchCurve;
      this.vertex = rhs.vertex;
      this.point = rhs.point;
      this.image = rhs.image;
      this.mesh = rhs.mesh;
      this.customObject = rhs.customObject;
      this.blocks = rhs.blocks;
      this.blockVolume = rhs.blockVolume;
      this.blockFace = rhs.blockFace;
      this.blockEdge = rhs.blockEdge;
      this.blockVertex = rhs.blockVertex;
      this.lightweightComponents = rhs.lightweightComponents;
    }

    /// <summary>
    /// Preset with every type allowed except body; isSmart keeps its default true, and the block
    /// and lightweight flags keep their initializer values.
    /// </summary>
    internal static FilterSettings Legacy() => new FilterSettings
    {
      annotation = true,
      note = true,
      dimension = true,
      otherAnnotation = true,
      axis = true,
      edge = true,
      face = true,
      body = false,
      plane = true,
      sketchCurve = true,
      vertex = true,
      point = true,
      image = true,
      mesh = true,
      customObject = true,
      transparentObjects = true
    };

    /// <summary>
    /// Applies the Legacy preset to the type flags and transparentObjects only, leaving isSmart,
    /// the block flags and lightweightComponents as they are; each compare-then-assign has the same
    /// result as a plain assignment.
    /// </summary>
    public void UpdateAsLegacy()
    {
      FilterSettings filterSettings = FilterSettings.Legacy();
      if (this.annotation != filterSettings.annotation)
        this.annotation = filterSettings.annotation;
      if (this.note != filterSettings.note)
        this.note = filterSettings.note;
      if (this.dimension != filterSettings.dimension)
        this.dimension = filterSettings.dimension;
      if (this.otherAnnotation != filterSettings.otherAnnotation)
        this.otherAnnotation = filterSettings.otherAnnotation;
      if (this.axis != filterSettings.axis)
        this.axis = filterSettings.axis;
      if (this.edge != filterSettings.edge)
        this.edge = filterSettings.edge;
      if (this.face != filterSettings.face)
        this.face = filterSettings.face;
      if (this.body != filterSettings.body)
        this.body = filterSettings.body;
      if (this.plane != filterSettings.plane)
        this.plane = filterSettings.plane;
      if (this.sketchCurve != filterSettings.sketchCurve)
        this.sketchCurve = filterSettings.sketchCurve;
      if (this.vertex != filterSettings.vertex)
        this.vertex = filterSettings.vertex;
      if (this.point != filterSettings.point)
        this.point = filterSettings.point;
      if (this.image != filterSettings.image)
        this.image = filterSettings.image;
      if (this.mesh != filterSettings.mesh)
        this.mesh = filterSettings.mesh;
      if (this.customObject != filterSettings.customObject)
        this.customObject = filterSettings.customObject;
      if (this.transparentObjects == filterSettings.transparentObjects)
        return;
      this.transparentObjects = filterSettings.transparentObjects;
    }

    public bool IsSmart
    {
      get => this.isSmart;
      set => this.isSmart = value;
    }

    /// <summary>
    /// Returns the raw flag unless IsCurrent(1.331) or IsCurrent(1.214) holds, in which case smart
    /// mode overrides it with true. Example: isSmart true, face false and 1.331 current gives Face
    /// true; with neither version current, Face is false.
    /// </summary>
    private bool HandleSmartness(bool flag)
    {
      if (!LegacyBehavior.IsCurrent(1.331) && !LegacyBehavior.IsCurrent(1.214))
        return flag;
      return !this.isSmart ? flag : true;
    }

    /// <summary>
    /// Reads the raw fields, not the getters, so smartness enters only through the IsSmart check;
    /// otherAnnotation and lightweightComponents are never part of the test.
    /// </summary>
    public bool AllAllowed
    {
      get
      {
        // Under 1.331 smart mode is ignored and body is required; the block flags are required
        // only when advanced tools are enabled.
        if (LegacyBehavior.IsCurrent(1.331))
          return !UserSettings.Default.BlockingSettings.EnableAdvancedTools ? this.annotation && this.axis && this.edge && this.face && this.body && this.plane && this.sketchCurve && this.vertex && this.point && this.image && this.mesh && this.customObject && this.note && this.dimension : this.annotation && this.axis && this.edge && this.face && this.body && this.plane && this.sketchCurve && this.vertex && this.point && this.image && this.mesh && this.customObject && this.note && this.dimension && this.blocks && this.blockVolume && this.blockFace && this.blockEdge && this.blockVertex;
        // Outside 1.331 smart mode alone makes everything count as allowed; without it, body is
        // not part of the test.
        if (this.IsSmart)
          return true;
        return !UserSettings.Default.BlockingSettings.EnableAdvancedTools ? this.annotation && this.axis && this.edge && this.face && this.plane && this.sketchCurve && this.vertex && this.point && this.image && this.mesh && this.customObject && this.note && this.dimension : this.annotation && this.axis && this.edge && this.face && this.plane && this.sketchCurve && this.vertex && this.point && this.image && this.mesh && this.customObject && this.note && this.dimension && this.blocks && this.blockVolume && this.blockFace && this.blockEdge && this.blockVertex;
      }
      // Sets each type flag including otherAnnotation, while isSmart, lightweightComponents and
      // transparentObjects are untouched.
      set
      {
        this.annotation = value;
        this.axis = value;
        this.edge = value;
        this.face = value;
        this.body = value;
        this.plane = value;
        this.sketchCurve = value;
        this.vertex = value;
        this.point = value;
        this.image = value;
        this.mesh = value;
        this.customObject = value;
        this.note = value;
        this.dimension = value;
        this.otherAnnotation = value;
        // Block flags become true only while advanced blocking tools are enabled; otherwise they
        // are cleared even when value is true.
        this.blockVolume = UserSettings.Default.BlockingSettings.EnableAdvancedTools && value;
        this.blocks = UserSettings.Default.BlockingSettings.EnableAdvancedTools && value;
        this.blockFace = UserSettings.Default.BlockingSettings.EnableAdvancedTools && value;
        this.blockEdge = UserSettings.Default.BlockingSettings.EnableAdvancedTools && value;
        this.blockVertex = UserSettings.Default.BlockingSettings.EnableAdvancedTools && value;
      }
    }

    /// <summary>
    /// Matches the 1.331 test of AllAllowed but never checks block flags, and smart mode always
    /// satisfies it.
    /// </summary>
    public bool SubAllAllowed => this.IsSmart || this.annotation && this.axis && this.edge && this.face && this.body && this.plane && this.sketchCurve && this.vertex && this.point && this.image && this.mesh && this.customObject && this.note && this.dimension;

    public bool OtherAnnotation
    {
      get => this.HandleSmartness(this.otherAnnotation);
      set => this.otherAnnotation = value;
    }

    public bool Note
    {
      get => this.HandleSmartness(this.note);
      set => this.note = value;
    }

    public bool Dimension
    {
      get => this.HandleSmartness(this.dimension);
      set => this.dimension = value;
    }

    public bool Annotation
    {
      // Reports the three sub-flags together; the annotation field itself is not read here, and
      // the setter leaves it unchanged even though AllAllowed and SubAllAllowed read it.
      get => this.HandleSmartness(this.otherAnnotation && this.note && this.dimension);
      set
      {
        this.otherAnnotation = value;
        this.note = value;
        this.dimension = value;
      }
    }

    public bool Axis
    {
      get => this.HandleSmartness(this.axis);
      set => this.axis = value;
    }

    public bool Edge
    {
      get => this.HandleSmartness(this.edge);
      set => this.edge = value;
    }

    public bool Face
    {
      get => this.HandleSmartness(this.face);
      set => this.face = value;
    }

    public bool Body
    {
      // Opposite of HandleSmartness: while smart, bodies are reported as not allowed whatever the
      // field holds.
      get => !this.IsSmart && this.body;
      set => this.body = value;
    }

    public bool LightweightComponents
    {
      // Under either legacy version, smart mode also allows lightweight components.
      get => LegacyBehavior.IsCurrent(1.331) || LegacyBehavior.IsCurrent(1.214) ? this.isSmart || this.lightweightComponents : this.lightweightComponents;
      set => this.lightweightComponents = value;
    }

    public bool TransparentObjects
    {
      get => this.transparentObjects;
      set => this.transparentObjects = value;
    }

    public bool SketchCurve
    {
      get => this.HandleSmartness(this.sketchCurve);
      set => this.sketchCurve = value;
    }

    public bool Vertex
    {
      get => this.HandleSmartness(this.vertex);
      set => this.vertex = value;
    }

    public bool Plane
    {
      get => this.HandleSmartness(this.plane);
      set => this.plane = value;
    }

    public bool Point
    {
      get => this.HandleSmartness(this.point);
      set => this.point = value;
    }

    public bool Image
    {
      get => this.HandleSmartness(this.image);
      set => this.image = value;
    }

    public bool Mesh
    {
      get => this.HandleSmartness(this.mesh);
      set => this.mesh = value;
    }

    public bool CustomObject
    {
      get => this.HandleSmartness(this.customObject);
      set => this.customObject = value;
    }

    public bool BlockVolume
    {
      // With advanced tools disabled the raw field is returned, so smart mode does not enable
      // block volumes; the same holds for the other block getters below.
      get => !UserSettings.Default.BlockingSettings.EnableAdvancedTools ? this.blockVolume : this.HandleSmartness(this.blockVolume);
      set => this.blockVolume = value;
    }

    public bool BlockFace
    {
      get => !UserSettings.Default.BlockingSettings.EnableAdvancedTools ? this.blockFace : this.HandleSmartness(this.blockFace);
      set => this.blockFace = value;
    }

    public bool BlockEdge
    {
      get => !UserSettings.Default.BlockingSettings.EnableAdvancedTools ? this.blockEdge : this.HandleSmartness(this.blockEdge);
      set => this.blockEdge = value;
    }

    public bool BlockVertex
    {
      get => !UserSettings.Default.BlockingSettings.EnableAdvancedTools ? this.blockVertex : this.HandleSmartness(this.blockVertex);
      set => this.blockVertex = value;
    }

    public bool Blocks
    {
      // Combines the four block sub-flags; this property neither reads nor writes the blocks
      // field.
      get => !UserSettings.Default.BlockingSettings.EnableAdvancedTools ? this.blockVolume && this.blockFace && this.blockEdge && this.blockVertex : this.HandleSmartness(this.blockVolume && this.blockFace && this.blockEdge && this.blockVertex);
      set
      {
        this.blockVolume = value;
        this.blockFace = value;
        this.blockEdge = value;
        this.blockVertex = value;
      }
    }

    public void UpdateBlockingFiltering(bool value)
    {
      // Taken once before any flag changes, so the later assignments all use the state found on
      // entry.
      bool subAllAllowed = this.SubAllAllowed;
      this.blockVolume = value & subAllAllowed;
      this.blockFace = value & subAllAllowed;
      this.blockEdge = value & subAllAllowed;
      this.blockVertex = value & subAllAllowed;
      this.AllAllowed = subAllAllowed;
    }

    public static bool IsObjectAllowedByFilter(
      FilterSettings filterSettings,
      IEvaluation target,
      IHasVisualOverride visualoverride)
    {
      // A null target always passes.
      if (target == null)
        return true;
      // When transparent objects are filtered out, the transparency test can reject an object
      // before any type check.
      if (!filterSettings.transparentObjects && !FilterSettings.IsTransparentObjectValid(target, visualoverride))
        return false;
      // Bodies are filtered here only under 1.331; otherwise they get no Body check at this point
      // and continue through the branches below.
      if (LegacyBehavior.IsCurrent(1.331) && target is INominalBody nominalBody)
      {
        // A lightweight body passes on either LightweightComponents or Body when it has no faces
        // or the active tool cannot pick lightweight faces; the tool lookup casts the active
        // window to IHostWindow.
        if (nominalBody.IsLightweight && (nominalBody.Faces.Count == 0 || !((IHostWindow) InteractionWindow.ActiveWindow).ActiveTool.SupportsLightweightFaces))
          return filterSettings.LightweightComponents || filterSettings.Body;
        return filterSettings.Body;
      }
      if (target is INominalFace)
        return filterSettings.Face;
      if (target is INominalEdge || target is ILoopEdgesProxy)
        return filterSettings.Edge;
      if (target is IEdgePoint)
      {
        return LegacyBehavior.IsLegacy(1.327) ? filterSettings.Point : filterSettings.Vertex;
      }
      // IDatumLine is tested before IDatum, so an object implementing both is judged by Axis.
      if (target is IDatumLine)
        return filterSettings.Axis;
      if (target is IDatum)
        return filterSettings.Plane;
      if (target is Sketch.ISketchCurve || target is ISketchCurveGroupProxy)
      {
        // Sketch curves that the helper reports as sketch points use the Point flag instead of
        // SketchCurve.
        if (target is Sketch.ISketchCurve isketchCurve && Sketch.SketchHelper.IsSketchPoint(isketchCurve))
          return filterSettings.Point;
        return filterSettings.SketchCurve;
      }
      if (target is Sketch.ICurvePoint)
        return filterSettings.Vertex;
      if (target is OblaLio.Annotations.INote)
        return filterSettings.Note;
      // Notes are handled above, so only non-note objects reach the dimension and annotation
      // tests, which also look at the object's parent.
      if (FilterSettings.IsDimension(target))
        return filterSettings.Dimension;
      if (FilterSettings.IsAnnotation(target))
        return filterSettings.OtherAnnotation;
      if (target is IRefImage)
        return filterSettings.Image;
      if (target is IMesh || target is IMeshPoint)
        return filterSettings.Mesh;
      if (target is ICustomObject customObject)
      {
        // With a negative PickboxFilter the object is judged by the CustomObject flag; otherwise
        // the value is read as PickBoxFilter bits and checked by IsValid, starting from false.
        if (customObject.PickboxFilter < 0)
          return filterSettings.CustomObject;
        bool result = false;
        PickBoxFilter filter = (PickBoxFilter) customObject.PickboxFilter;
        return FilterSettings.IsValid(filterSettings, filter, result);
      }
      if (target is IBlockVolume)
        return filterSettings.BlockVolume;
      if (target is IBlockFace)
        return filterSettings.BlockFace;
      // Block edges and vertices use their flags, and any target that matched none of the types
      // above passes.
      return target is IBlockEdge ? filterSettings.BlockEdge : !(target is IBlockVertex) || filterSettings.BlockVertex;
    }

    /// <summary>
    /// Returns true if any type whose bit is set in filter is allowed by its getter; with no bits
    /// set, the incoming result is returned. Example: filter Face | Edge with Face false and Edge
    /// true gives false after the Face step, then true.
    /// </summary>
    public static bool IsValid(
      FilterSettings filterSettings,
      PickBoxFilter filter,
      bool result)
    {
      if ((filter & PickBoxFilter.Curve) > 0)
        result = filterSettings.SketchCurve;
      if ((filter & PickBoxFilter.Face) > 0)
        result = result || filterSettings.Face;
      if ((filter & PickBoxFilter.Edge) > 0)
        result = result || filterSettings.Edge;
      if ((filter & PickBoxFilter.Point) > 0)
        result = result || filterSettings.Point;
      if ((filter & PickBoxFilter.Plane) > 0)
        result = result || filterSettings.Plane;
      if ((filter & PickBoxFilter.Axis) > 0)
        result = result || filterSettings.Axis;
      if ((filter & PickBoxFilter.Vertex) > 0)
        result = result || filterSettings.Vertex;
      if ((filter & PickBoxFilter.Body) > 0)
        result = result || filterSettings.Body;
      if ((filter & PickBoxFilter.Image) > 0)
        result = result || filterSettings.Image;
      if ((filter & PickBoxFilter.SketchCurve) > 0)
        result = result || filterSettings.SketchCurve;
      if ((filter & PickBoxFilter.CustomObject) > 0)
        result = result || filterSettings.CustomObject;
      if ((filter & PickBoxFilter.Mesh) > 0)
        result = result || filterSettings.Mesh;
      if ((filter & PickBoxFilter.BlockVertex) > 0)
        result = result || filterSettings.BlockVertex;
      if ((filter & PickBoxFilter.BlockEdge) > 0)
        result = result || filterSettings.BlockEdge;
      if ((filter & PickBoxFilter.BlockVolume) > 0)
        result = result || filterSettings.BlockVolume;
      if ((filter & PickBoxFilter.BlockFace) > 0)
        result = result || filterSettings.BlockFace;
      if ((filter & PickBoxFilter.Note) > 0)
        result = result || filterSettings.Note;
      if ((filter & PickBoxFilter.Dimension) > 0)
        result = result || filterSettings.Dimension;
      if ((filter & PickBoxFilter.OtherAnnotation) > 0)
        result = result || filterSettings.OtherAnnotation;
      return result;
    }

    /// <summary>
    /// Decides whether an object may be picked while transparent objects are filtered out.
    /// </summary>
    public static bool IsTransparentObjectValid(
      IEvaluation eval,
      IHasVisualOverride visualoverride)
    {
      // Loop-edge proxies and edge or face points are judged by their parent object.
      if (eval is ILoopEdgesProxy loopEdgesProxy)
        eval = loopEdgesProxy.Parent;
      else if (eval is IEdgePoint edgePoint)
        eval = edgePoint.Parent;
      else if (eval is IFacePoint facePoint)
        eval = facePoint.Parent;
      // A colour alpha below 255 marks the object as see-through: such non-faces are rejected at
      // once, and such faces only when their parent's layer fill style is ThinPatterned or Hollow.
      if (eval is IHasColor hasColor && AppearanceHelper.GetColor(hasColor, visualoverride).A < 255)
      {
        if (!(eval is INominalFace))
          return false;
        FillStyle fillStyle = AppearanceHelper.GetFillStyle(eval.Parent as IHasLayer, visualoverride);
        if (fillStyle == FillStyle.ThinPatterned || fillStyle == FillStyle.Hollow)
          return false;
      }
      // Any remaining object is rejected when its own layer, or else its parent's, has a Hollow
      // fill style; an object with neither layer passes.
      IHasLayer hasLayer = eval as IHasLayer;
      if (hasLayer == null)
        hasLayer = eval.Parent as IHasLayer;
      return hasLayer == null || AppearanceHelper.GetFillStyle(hasLayer, visualoverride) != FillStyle.Hollow;
    }

    /// <summary>
    /// Judges by the parent only: an object counts as a dimension when its parent is a dimension
    /// presentation or dimension graphics.
    /// </summary>
    private static bool IsDimension(IEvaluation eval)
    {
      if (eval == null)
        return false;
      IEvaluation parent = eval.Parent;
      return parent is IDimensionPresentation || parent is IDimensionGraphics;
    }

    /// <summary>
    /// True when the object or its parent is an annotation or a leader.
    /// </summary>
    private static bool IsAnnotation(IEvaluation eval)
    {
      if (eval == null)
        return false;
      IEvaluation parent = eval.Parent;
      return eval is OblaLio.Annotations.IAnnotation || parent is OblaLio.Annotations.IAnnotation ? true : eval is OblaLio.Annotations.ILeader || parent is OblaLio.Annotations.ILeader;
    }
  }
}
