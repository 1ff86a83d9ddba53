using System.Collections.Generic;

namespace OblaLio.SheetMetal
{
    using Geometry;
    using Modeler;
    using Nominal;

    /// <summary>This is a class of tools to assist with the manipulation of clusters of curves belonging to bends</summary>
    public interface IJunctionEdge
    {
        /// <summary>This is the collection of monikers that are the members of the cluster</summary>
        ICollection<IMoniker<INominalEdge>> Monikers { get; }

        /// <summary>This is the collection of the nominal edges that are the members of the cluster</summary>
        ICollection<INominalEdge> NominalEdges { get; }

        /// <summary>This is the collection of the nominal faces that are the neighbors of the cluster</summary>
        ICollection<INominalFace> Faces { get; }

        /// <summary>The method is used to lookup a single valid nominal edge from a given cluster</summary>
        /// <returns>A valid nominal edge from the collection</returns>
        INominalEdge GetOneNominalEdge();
        
        /// <summary>This method is used to check if a particular edge is in the cluster</summary>
        /// <param name="nomEdge">The nominal edge to test</param>
        /// <returns>True if the edge is in the cluster</returns>
        bool ContainsEdge(INominalEdge nomEdge);

        /// <summary>This method is used to check if a particular point is a shared endpoint <see cref="IBend"/> cluster</summary>
        /// <param name="pt">The point to be tested</param>
        /// <returns>True if the point is in the cluster</returns>
        bool ContainsPoint(Point3D pt);

        /// <summary>This method is used to try to add a nominal edge to the cluster</summary>
        /// <param name="nomEdge">The nominal edge to add to the cluster</param>
        /// <param name="bendFace">The bending face adjacent to the nominal edge</param>
        /// <returns>True if the nominal edge was added and false if it was not added to the cluster</returns>
        bool TryAddEdge(INominalEdge nomEdge, IFace bendFace);

        /// <summary>This method checks wether the boundary line containing the nominal edge passed in is coincident with the cluster's boundary line</summary>
        /// <param name="nomEdge">The nominal edge to test for coincidence</param>
        /// <returns>True if the boundary line contiaining the nominal edge is coincident with the cluster's boundary line</returns>
        bool IsBoundaryLineCoincident(INominalEdge nomEdge);

        /// <summary>This method returns whether or not a uniform cross section exists along all members of the cluster</summary>
        /// <returns>True if a valid common cross section exists</returns>
        bool IsValid();

        /// <summary>This method returns whether or not the cluster has smooth edges</summary>
        /// <returns>True if all of the nominal edges of the cluster are smooth</returns>
        bool IsSmooth();

        /// <summary>Description: This method gets the nominal body of the cluster</summary>
        /// <returns>Returns the nominal body of the cluster</returns>
        INominalBody GetNominalBody();

        /// <summary>This method returns the boundary line shared by all Bends in this cluster</summary>
        /// <remarks>Precondition: IsValid() returns IsSmooth()</remarks>
        /// <returns>The common boundary line</returns>
        ILine BoundaryLine();

        /// <summary>Test for whether an moniker points to an IBend contained in this cluster</summary>
        /// <param name="eval">Moniker to test for membership</param>
        /// <returns>Returns True if the evaluation is coincident to any of the members curves. Returns false otherwise</returns>
        bool IsCoincident(IEvaluation eval);
    }
}
