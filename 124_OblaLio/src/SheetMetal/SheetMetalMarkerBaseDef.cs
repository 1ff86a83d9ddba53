/*
 * Records a marker placed on a sheet metal face: the face moniker, a UV parameter on that face,
 * the 3D point and the U and V directions there. Evaluation builds a SheetMetalMarkerBase from
 * this definition. After a model change, Update resolves the face moniker's survivors and rebinds
 * the marker to the planar face whose point at the stored UV lies on it, or failing that the
 * nearest one. It then refreshes the point and directions from that face's parameter lines.
 * Property setters call Backup before changing a value, and serialization writes the five fields
 * tagged with the v1 migration type.
 */
using System;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Serialization;
using System.Runtime.Serialization;


namespace OblaLio.SheetMetal
{
#region SheetMetalMarker

  [Serializable()]
  public class SheetMetalMarkerBaseDef : DefinitionWithUpdate, ISheetMetalMarkerBaseDef,
    ISerializable
   {
    private IMoniker<INominalFace> face;
    private ParamUV uv;
    private Point3D point;
    private Direction dirU;
    private Direction dirV;

    /// <summary>
    /// Shared by all instances and taken from the same worker class that
    /// CreateDefinitionUpdateWorker uses.
    /// </summary>
    private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey =
      DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

    public SheetMetalMarkerBaseDef(IPartDef parent, IMoniker<INominalFace> face, ParamUV uv, Point3D point, 
      Direction dirU, Direction dirV) : base(parent)
    {
      this.face = face;
      this.uv = uv;
      this.point = point;
      this.dirU = dirU;
      this.dirV = dirV;
    }

    /// <summary>
    /// Copy constructor used by Clone; assigns each of the five fields from other.
    /// </summary>
    protected SheetMetalMarkerBaseDef(SheetMetalMarkerBaseDef other): base(other)
    {
      face = other.face;
      uv = other.uv;
      point = other.point;
      dirU = other.dirU;
      dirV = other.dirV;
    }

    #region Evaluation

    public new ISheetMetalMarkerBase GetEvaluation(IEvalContext context)
    {
      return (ISheetMetalMarkerBase)base.GetEvaluation(context);
    }
    public override IEvaluation CreateEvaluation(IEvalContext context)
    {
      return new SheetMetalMarkerBase(context, this);
    }
    #endregion


    public override IDefinition Clone()
    {
      return new SheetMetalMarkerBaseDef(this);
    }

    /// <summary>
    /// Creates a DefinitionUpdateWorker doing default updating, without post updates.
    /// </summary>
    public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
    {
      return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
    }

    /// <summary>
    /// Specifies the WorkerKey to use default updating without post updating.
    /// </summary>
    public override DefinitionUpdateWorkerKey UpdateWorkerKey
    {
      get { return definitionUpdateWorkerKey; }
    }

    /// <summary>
    /// Defines how to automatically update the defintion based on changes in the source moniker.
    /// </summary>
    public override bool Update()
    {
      // A failed base update stops here, and an empty survivor set also returns false without
      // touching any field.
      if (!base.Update())
        return false;
      var document = Document;
      var context = DocManager.Instance.GetContext(document);
      var resolveSet = Face.ResolveSurvivors(context);
      if (resolveSet.Count == 0)
        return false;

      var minDist = double.MaxValue;
      foreach (var nominalFace in resolveSet)
      {
        var face = nominalFace.ModelerFace;
        // Only planar faces are candidates; faces with other surface types are ignored.
        if (face.SurfaceType != SurfaceType.Plane)
          continue;
        var faceEval = face.Evaluate(UV);
        var pt = faceEval.Point;
        var onSurface = face.ContainsPoint(pt);
        // A point the face contains scores 0; otherwise the score is the distance from the point
        // to its projection onto the face.
        var distance = onSurface ? 0 : Point3D.GetDistanceOfTwoPoints(pt, face.ProjectPoint(pt).Point);

        // A containing face always wins; otherwise a face replaces the choice only if strictly
        // closer, e.g. distances 3 then 2 rebind to the second face.
        if (onSurface || minDist > distance)
        {
          minDist = distance;
          var curveU = nominalFace.ModelerFace.GetUParamCurve(UV.V);
          var curveV = nominalFace.ModelerFace.GetVParamCurve(UV.U);
          var lineU = curveU.GetCurve<ILine>();
          var lineV = curveV.GetCurve<ILine>();
          // If either parameter curve through the UV is not a line, Update returns false at once,
          // even if an earlier face was already applied.
          if (lineU == null || lineV == null)
            return false;
          Backup();
          Face = nominalFace.Moniker;
          Point = pt;
          DirectionU = lineU.Direction;
          DirectionV = lineV.Direction;
        }

        // The first face that contains the point ends the search.
        if (onSurface)
          break;
      }

      return true;
    }

    /// <summary>
    /// Deserialization constructor
    /// </summary>
    protected internal SheetMetalMarkerBaseDef(IDeserializationProxy proxy) : base(proxy)
    {
    }

    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("face", face);
      info.AddValue("uv", uv);
      info.AddValue("point", point);
      info.AddValue("dirU", dirU);
      info.AddValue("dirV", dirV);
      // Tags the stream so deserialization builds a SheetMetalMarkerBaseDef_v1, whose fields
      // SetObjectData copies back.
      DeserializationProxy.SetType(info, typeof(SheetMetalMarkerBaseDef_v1));
    }

    /// <summary>
    /// Allows for data migration
    /// </summary>
    internal void SetObjectData(SheetMetalMarkerBaseDef_v1 data)
    {
      face = data.face;
      uv = data.uv;
      point = data.point;
      dirU = data.dirU;
      dirV = data.dirV;
    }

    public IMoniker<INominalFace> Face
    {
      get { return face; }
      set
      {
        // Assigning a value equal by == returns early without Backup; the other setters below
        // follow the same rule.
        if (face == value)
          return;
        Backup();
        face = value;
      }
    }
    public Point3D Point
    {
      get { return point; }
      set
      {
        if (point == value)
          return;
        Backup();
        point = value;
      }
    }
    public Direction DirectionU
    {
      get { return dirU; }
      set
      {
        if (dirU == value)
          return;
        Backup();
        dirU = value;
      }
    }
    public Direction DirectionV
    {
      get { return dirV; }
      set
      {
        if (dirV == value)
          return;
        Backup();
        dirV = value;
      }
    }
    public ParamUV UV
    {
      get { return uv; }
      set
      {
        if (uv == value)
          return;
        Backup();
        uv = value;
      }
    }
  }
#endregion


}
