/*
 * Collects the faces and edges that a modeling operation reports through OnCreateFace and
 * OnCreateEdge, keeping only the kinds enabled in the TrackerOptions flags. The constructor
 * allocates a list only for each enabled kind. The CreatedFaces and CreatedEdges getters fall back
 * to EmptyCollection.Default when their list was never allocated. Start, Stop and Cancel do
 * nothing and WantRawEvents is false, so the tracker carries no state beyond these lists.
 */
namespace OblaLio.Modeler 
{
  using OblaLio.Geometry;
  using System.Collections.Generic;
  using OblaLio.Modeler;
  using OblaLio.Collections;

  public class CreateTracker : ICreateFaceTracker, ITracker, ICreateEdgeTracker
    {
      private TrackerOptions options;
      /// <summary>
      /// Allocated only when TrackFaces is among the options; createdEdges likewise depends on
      /// TrackEdges.
      /// </summary>
      private List<IFace> createdFaces;
      private List<IEdge> createdEdges;

      /// <summary>
      /// A tracker that collects the faces and the edges its options name.
      /// </summary>
      public CreateTracker( TrackerOptions options )
      {
        this.options = options;
        if ( this.TrackCreateFace )
          this.createdFaces = new List<IFace>();
        if ( this.TrackCreateEdge )
          this.createdEdges = new List<IEdge>();
      }

      public ICollection<IFace> CreatedFaces
      {
        get { return this.createdFaces == null ? EmptyCollection<IFace>.Default : (ICollection<IFace>)this.createdFaces; }
      }

      public ICollection<IEdge> CreatedEdges
      {
        get { return this.createdEdges == null ? EmptyCollection<IEdge>.Default : (ICollection<IEdge>)this.createdEdges; }
      }

      public bool TrackCreateFace
      {
        get { return ( this.options & TrackerOptions.TrackFaces ) != TrackerOptions.None; }
      }

      public void OnCreateFace( IFace face )
      {
        this.createdFaces.Add( face );
      }

      public bool TrackCreateEdge
      {
        get { return ( this.options & TrackerOptions.TrackEdges ) != TrackerOptions.None; }
      }

      public void OnCreateEdge( IEdge edge )
      {
        this.createdEdges.Add( edge );
      }

      public bool WantRawEvents
      {
        get { return false; }
      }


      public void Start( IModeler modeler )
      {
      }

      public void Stop( IModeler modeler )
      {
      }

      public void Cancel()
      {
      }
    }
}
