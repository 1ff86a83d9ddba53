using System.Collections.Generic;

using OblaLio.Collections;

namespace OblaLio.Modeler
{
    /// <summary>
    /// Provides the reference implementation of the IModelerStatus interface.
    /// </summary>
    public class ModelerStatus : IModelerStatus
    {
        bool success;
        string message;
        string debugMessage;
        /// <summary>
        /// These lists are never assigned in the code shown here, so calling Add relies on LazyList
        /// being a value type whose default state can be used.
        /// </summary>
        LazyList<IFace> faces;
        LazyList<IEdge> edges;
        LazyList<ISolidBody> bodies;
        LazyList<IFin> fins;
        LazyList<ILoop> loops;
        LazyList<IVertex> vertices;
        IList<IFace> additionalFaces;
        IList<IEdge> additionalEdges;

        /// <summary>
        /// Constructor, initializes members with default values.
        /// </summary>
        public ModelerStatus(bool status = false)
        {
            this.success = status;
            // The constructor only sets the default success or failure message text; the lists
            // stay empty.
            if (status)
                this.message = Properties.Resources.Success;
            else
                this.message = Properties.Resources.Failed;
        }

        /// <summary>
        /// Indicates whether an operation was successful or not.
        /// </summary>
        public bool IsSuccess
        {
            get { return success; }
            set { success = value; }
        }

        /// <summary>
        /// Message gives us a brief description explaining the failure cause.
        /// We define default error according to the failure reason or status.
        /// Only throw ModelerException here if it's exceptional error.
        /// </summary>
        public string Message
        {
            get
            {
                return message;
            }
            set
            {
                message = value;
            }
        }

        /// <summary>
        /// IsDefaultMessage determines whether a message is default or not.
        /// </summary>
        public bool IsDefaultMessage
        {
            get
            {
                // Only the failure text counts as a default message; the success text does not.
                return message == Properties.Resources.Failed;
            }
        }

        /// <summary>
        /// DebugMessage is only for debug except default message.
        /// We should never log this to customer's discretion.
        /// </summary>
        public string DebugMessage
        {
            get
            {
                return debugMessage;
            }
            set
            {
                debugMessage = value;
            }
        }

        /// <summary>
        /// The list of faces to be updated regardless of their history.
        /// </summary>
        public ICollection<IFace> Faces
        {
            get
            {
                // Includes every face of each live added body, along with faces that were added
                // one at a time.
                return CompoundCollection<IFace>.Create(faces.List, AdditionalFaces);
            }
        }

        /// <summary>
        /// The list of edges to be updated regardless of their history.
        /// </summary>
        public ICollection<IEdge> Edges
        {
            get
            {
                return CompoundCollection<IEdge>.Create(edges.List, AdditionalEdges);
            }
        }

        /// <summary>
        /// The list of vertices to be updated regardless of their history.
        /// </summary>
        public ICollection<IVertex> Vertices
        {
            // Unlike faces and edges, vertices are not derived from added bodies, loops or fins.
            get { return (vertices.List); }
        }

        /// <summary>
        /// AddFace
        /// </summary>
        public void AddFace(IFace face)
        {
            faces.Add(face);
        }

        /// <summary>
        /// AddEdge
        /// </summary>
        public void AddEdge(IEdge edge)
        {
            edges.Add(edge);
        }

        /// <summary>
        /// AddVertex
        /// </summary>
        public void AddVertex(IVertex vertex)
        {
            vertices.Add(vertex);
        }

        /// <summary>
        /// AdditionalEdges
        /// </summary>
        ICollection<IEdge> AdditionalEdges
        {
            get
            {
                // The result is cached until the next AddBody, AddLoop or AddFin call. Deleting a
                // body afterwards does not clear the cache.
                if (additionalEdges == null)
                {
                    LazyList<IEdge> edgeList = new LazyList<IEdge>();
                    foreach (ISolidBody body in bodies)
                    {
                        // Edges are taken only from face-less live bodies, such as wire bodies,
                        // because edges of bodies with faces are reached through those faces.
                        if (!body.IsDeleted && ((IBodyWithFacesInternal)body).Faces.Count == 0)
                            edgeList.AddRange(((IBodyWithEdgesInternal)body).Edges);
                    }
                    foreach (ILoop loop in loops)
                    {
                        if (!loop.IsDeleted)
                            edgeList.AddRange(loop.Edges);
                    }
                    foreach (IFin fin in fins)
                    {
                        if (!fin.IsDeleted)
                            edgeList.Add(fin.Edge);
                    }
                    additionalEdges = edgeList.List;
                }
                return additionalEdges;
            }
        }

        /// <summary>
        /// AdditionalFaces
        /// </summary>
        ICollection<IFace> AdditionalFaces
        {
            get
            {
                if (additionalFaces == null)
                {
                    LazyList<IFace> faceList = new LazyList<IFace>();
                    foreach (ISolidBody body in bodies)
                    {
                        if (!body.IsDeleted)
                            faceList.AddRange(((IBodyWithFacesInternal)body).Faces);
                    }
                    additionalFaces = faceList.List;
                }
                return additionalFaces;
            }
        }

        /// <summary>
        /// InvalidateAdditionalEdgesAndFaces
        /// </summary>
        void InvalidateAdditionalEdgesAndFaces()
        {
            this.additionalEdges = null;
            this.additionalFaces = null;
        }

        /// <summary>
        /// Add updated bodies to this modeler result.
        /// </summary>
        public void AddBody(ISolidBody body)
        {
            if (body != null)
            {
                // The cache is cleared before adding, so the next read includes this body's faces
                // and edges.
                InvalidateAdditionalEdgesAndFaces();
                bodies.Add(body);
            }
        }

        /// <summary>
        /// Add updated fins to this modeler result.
        /// </summary>
        public void AddFin(IFin fin)
        {
            if (fin != null)
            {
                InvalidateAdditionalEdgesAndFaces();
                fins.Add(fin);
            }
        }

        /// <summary>
        /// Add updated loops to this modeler result.
        /// </summary>
        public void AddLoop(ILoop loop)
        {
            if (loop != null)
            {
                InvalidateAdditionalEdgesAndFaces();
                loops.Add(loop);
            }
        }

        /// <summary>
        /// AddTopology
        /// </summary>
        public bool AddTopology(ITopology item)
        {
            if (item == null)
                return false;
            // Checks run in a fixed order, and the first interface that matches decides which list
            // the item goes to.
            ISolidBody body = item as ISolidBody;
            if (body != null)
            {
                AddBody(body);
                return true;
            }
            IEdge edge = item as IEdge;
            if (edge != null)
            {
                AddEdge(edge);
                return true;
            }
            IFace face = item as IFace;
            if (face != null)
            {
                AddFace(face);
                return true;
            }
            ILoop loop = item as ILoop;
            if (loop != null)
            {
                AddLoop(loop);
                return true;
            }
            IFin fin = item as IFin;
            if (fin != null)
            {
                AddFin(fin);
                return true;
            }
            IVertex vertex = item as IVertex;
            if (vertex != null)
            {
                AddVertex(vertex);
                return true;
            }

            // A topology of an unhandled type is not recorded, and the method returns false.
            return false;
        }

        /// <summary>
        /// AddTopology
        /// </summary>
        public bool AddTopology(int key, ModelerImplementation modeler)
        {
            // A key that cannot be resolved returns false and adds nothing.
            ITopology item = ((IModelerBase)DefaultModeler.Modeler).GetByKey<ITopology>(key, modeler);
            if (item == null)
                return false;
            return AddTopology(item);
        }
    }
}
