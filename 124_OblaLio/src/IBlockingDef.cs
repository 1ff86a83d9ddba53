using OblaLio.Collections;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Stored side of <see cref="IBlocking"/>: the bodies and meshes are held by moniker.
    /// </summary>
    public interface IBlockingDef : IDefinition, ICloneable, IHasLayerDef
    {
        IBlocking GetEvaluation(IEvalContext context);

        ICollection<IMoniker<INominalBody>> Bodies { get; }

        ICollection<IMoniker<IMesh>> Meshes { get; }

        /// <summary>
        /// Identity when no transform was given.
        /// </summary>
        Matrix MelmedexPartTransform { get; set; }

        Dictionary<Pair<int, int>, ExtensibleEnum<BriveVik.MeshModeler.AnalysisEdgeControlSizeMode>> DictBlockingEdgeSizeMode { get; set; }

        void AddGeometry(ICollection<IMoniker<INominalBody>> addBodies, ICollection<IMoniker<IMesh>> addMeshes);

        void RemoveGeometry(ICollection<IMoniker<INominalBody>> removeBodies, ICollection<IMoniker<IMesh>> removeMeshes);
    }
}
