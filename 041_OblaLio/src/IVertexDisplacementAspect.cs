/*
 * Declares an aspect that carries vertex displacements, as an evaluation, a Def and an Occ. All
 * three expose displacement vectors, their locations, a ConnectedMesh and two settable flags. The
 * Def yields the evaluation through GetEvaluation for an IEvalContext.
 */
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Vertex displacement aspect.
    /// <para>
    /// The definition: IVertexDisplacementAspectDef.
    /// </para>
    /// <para>
    /// The pattern: IVertexDisplacementAspectOcc, Original, Master.
    /// </para>
    /// <para>
    /// Inheritance: IEvaluation, IDeleteStateProvider
    /// </para>
    /// </summary>
    public interface IVertexDisplacementAspect : IEvaluation, IAspect, IHasMoniker<IVertexDisplacementAspect>
    {
        global::OblaLio.IMoniker<global::OblaLio.IVertexDisplacementAspect> Moniker { get; }
        global::OblaLio.IMoniker<global::OblaLio.IVertexDisplacementAspect> GetTargetMoniker(global::OblaLio.IEvalContext sourceContext);
        global::OblaLio.IVertexDisplacementAspectDef Definition { get; }
        /// <summary>
        /// Parent is read-only and typed as the general IEvaluation, unlike the settable
        /// INominalBody parent of the workpiece body aspect.
        /// </summary>
        global::OblaLio.IEvaluation Parent { get; }

        /// <summary>
        /// The vectors and the Point3D locations come as two separate arrays, with
        /// DisplacementInfoExists as a separate bool beside them.
        /// </summary>
        global::OblaLio.Geometry.Vector[] DisplacementArray { get; }
        global::OblaLio.Geometry.Point3D[] DisplacementLocationArray { get; }
        bool DisplacementInfoExists { get; }
        
        global::OblaLio.ConnectedMesh ConnectedMeshData { get; }
        /// <summary>
        /// IsDirty and IsMeshVertexDisplacement are settable on both the evaluation and the Def.
        /// </summary>
        bool IsDirty { get;  set; }

        bool IsMeshVertexDisplacement { get; set; }
    }

    public interface IVertexDisplacementAspectDef : IDefinition
    {
        global::OblaLio.IVertexDisplacementAspect GetEvaluation(global::OblaLio.IEvalContext context);

        bool IsDirty { get; set; }
        bool IsMeshVertexDisplacement { get; set; }

        global::OblaLio.Geometry.Vector[] DisplacementArray { get; }
        global::OblaLio.Geometry.Point3D[] DisplacementLocationArray { get; }
        bool DisplacementInfoExists { get; }

        global::OblaLio.ConnectedMesh ConnectedMeshData { get; }
    }

    /// <summary>
    /// The Occ redeclares the data members with new, which hides the inherited ones. A caller
    /// holding the Occ type binds to these members, a caller holding IVertexDisplacementAspect
    /// binds to the base members, and an implementation may give the two sets different bodies.
    /// </summary>
    public interface IVertexDisplacementAspectOcc : IVertexDisplacementAspect, IOccurrence<IVertexDisplacementAspect>, IEvaluationOcc
    {
        global::OblaLio.IVertexDisplacementAspect Original { get; }
        global::OblaLio.IVertexDisplacementAspect Master { get; }

        new Vector[] DisplacementArray { get; }
        new Point3D[] DisplacementLocationArray { get; }
        new bool DisplacementInfoExists { get; }
        new ConnectedMesh ConnectedMeshData { get; }
        new bool IsDirty { get; set; }
        new bool IsMeshVertexDisplacement { get; set; }
    }
}
