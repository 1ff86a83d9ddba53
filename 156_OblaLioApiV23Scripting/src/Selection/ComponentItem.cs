/*
 * Wraps one component as a selection item. The component is handed to the base selection as its
 * only object, and the item exposes its master, parent, content part, child components, bodies,
 * edges and faces as new wrappers built on every property read. Edges and faces are gathered
 * across every body the component returns, into hash sets, so an edge or face reached through more
 * than one body is kept once.
 */
namespace OblaLio.Api.V23.Scripting.Selection
{
  using IComponent = OblaLio.Api.V23.IComponent;
  using System.Collections.Generic;
  using System.ComponentModel;
  using OblaLio.Api.V23.Geometry;
  using OblaLio.Scripting;
  using OblaLio.Api.V23.Scripting.Extensions;

  public class ComponentItem : Selection, IComponentItem
  {
    /// <summary>
    /// The base selection list always holds exactly this one component.
    /// </summary>
    internal ComponentItem(IComponent component) : base(new List<IDocObject> { component })
    {
      Component = component;
    }

    public IComponentItem Master
    {
      // A new wrapper is made on each read, so two reads give distinct objects over the same
      // master.
      get { return new ComponentItem(Component.Master); }
    }


    public Matrix TransformToMaster
    {
      get { return Component.TransformToMaster; }
    }

    public IComponent Component { get; }

    public IPartItem Parent
    {
      get { return new PartItem(Component.Parent); }
    }

    public IPartItem Part
    {
      get { return new PartItem(Component.Content); }
    }

    public string InstanceName
    {
      get { return Component.Name; }
    }

    public string PartName
    {
      get { return Component.Name; }
    }

    public IComponentSelection Components
    {
      get { return new ComponentSelection(Component.Components); }
    }

    public IBodySelection Bodies
    {
      get
      {
        return new BodySelection(Component.GetBodies());
      }
    }

    public IEdgeSelection Edges
    {
      get
      {
        // A null body collection gives an empty selection rather than an exception. Otherwise
        // GetBodies is called again for the loop, and every body's edges are merged into the set.
        HashSet<IDesignEdge> edges = new HashSet<IDesignEdge>();
        if (Component.GetBodies() == null) return new EdgeSelection(edges);
        foreach (IDesignBody body in Component.GetBodies())
        {
          foreach (IDesignEdge edge in body.Edges)
          {
            edges.Add(edge);
          }
        }
        return new EdgeSelection(edges);
      }
    }

    public IFaceSelection Faces
    {
      get
      {
        HashSet<IDesignFace> faces = new HashSet<IDesignFace>();
        // Same merge as Edges: null bodies give an empty face selection, and a face shared by
        // bodies appears once.
        if (Component.GetBodies() == null) return new FaceSelection(faces);
        foreach (IDesignBody body in Component.GetBodies())
        {
          foreach (IDesignFace face in body.Faces)
          {
            faces.Add(face);
          }
        }
        return new FaceSelection(faces);
      }
    }

    public IDocObject Object
    {
      get { return Component; }
    }
  }
}
