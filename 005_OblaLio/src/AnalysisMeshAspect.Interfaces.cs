/*
 * Declares the interfaces for an analysis mesh aspect: the evaluated aspect, its definition and
 * its occurrence. The definition carries a part id and a body mesh that can be replaced or
 * cleared, and yields the evaluated aspect for a given context. The occurrence exposes its source
 * aspect as both Original and Master.
 */
using System;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio
{
    public partial interface IAnalysisMeshAspect : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasLayer, IHasVisibility, IHasOccurrenceVisibility, IUsesVisualOverrides
    {
    }

    public interface IAnalysisMeshAspectDef : IDefinition, ICloneable, IHasLayerDef
    {
        /// <summary>
        /// Unsigned part id, saved and restored as a uint by the aspect deserialization proxy.
        /// </summary>
        uint PartId
        {
            get;
        }

        IAnalysisMeshAspect GetEvaluation(
            IEvalContext context);

        void ClearMesh();

        void UpdateBodyMeshData(
            IMelmedexBodyMesh bodyMesh);

        IMelmedexBodyMesh MeshBody
        {
            get;
        }
    }

    public interface IAnalysisMeshAspectOcc : IAnalysisMeshAspect, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasLayer, IHasVisibility, IHasOccurrenceVisibility, IUsesVisualOverrides, IOccurrence<IAnalysisMeshAspect>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>
    {
        IAnalysisMeshAspect Original
        {
            get;
        }

        IAnalysisMeshAspect Master
        {
            get;
        }
    }


}
