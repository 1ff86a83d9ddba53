using System.Collections.Generic;

namespace OblaLio.UserInterface
{
  public partial class GraphicsSceneContext
  {
    /// <summary>
    /// The displays a document's facets part holds: each serialized body's and mesh's display, keyed
    /// by its master's document and id (as the facets loaders key them), then the lightweight
    /// displays of an incomplete document.
    /// </summary>
    public static ICollection<KeyValuePair<TargetId<ObjectId>, IBodyDisplay>> GetDisplays(IEvalContext context,
      IList<INominalBodyDef> bodies, IList<IMeshDef> meshes,
      ICollection<KeyValuePair<TargetId<ObjectId>, IBodyDisplay>> lightweightBodyDisplays)
    {
      var displays = new List<KeyValuePair<TargetId<ObjectId>, IBodyDisplay>>();
      foreach (INominalBodyDef bodyDef in bodies)
      {
        INominalBody body = bodyDef.GetEvaluation(context);
        if (body == null)
          continue;
        IBodyDisplay display = GetBodyDisplay(body);
        if (display != null)
          displays.Add(new KeyValuePair<TargetId<ObjectId>, IBodyDisplay>(new TargetId<ObjectId>(body.Context.Document, body.Id), display));
      }
      foreach (IMeshDef meshDef in meshes)
      {
        IMesh mesh = meshDef.GetEvaluation(context);
        if (mesh == null)
          continue;
        MeshDisplay display = GetMeshDisplay(mesh);
        if (display != null)
          displays.Add(new KeyValuePair<TargetId<ObjectId>, IBodyDisplay>(new TargetId<ObjectId>(mesh.Context.Document, mesh.Id), display));
      }
      displays.AddRange(lightweightBodyDisplays);
      return displays;
    }
  }
}
