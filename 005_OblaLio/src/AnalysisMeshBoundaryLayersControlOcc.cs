/*
 * Presents a boundary-layer mesh control as seen through a transform instance. Faces, edges and
 * direction targets are not stored here: each read maps Original's monikers into this occurrence
 * through GetOccurrences. The add, remove and clear methods and every meshing parameter property
 * forward to Original, so they read and change the shared control.
 * GetBoundaryLayersControlCollection passes the mapped geometry to the static routine on
 * AnalysisMeshBoundaryLayersControl, and reassigning Parent always throws.
 */
using BriveVik.MeshModeler;
using OblaLio.ElroNia;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    public class AnalysisMeshBoundaryLayersControlOcc : ObjectWithFlexibleParametersOcc<AnalysisMeshBoundaryLayersControlParameterType>, IMelmedexMeshBoundaryLayersControlParameters, IAnalysisMeshBoundaryLayersControlOcc
    {
        public AnalysisMeshBoundaryLayersControlOcc(ITransformInstance instance, IAnalysisMeshBoundaryLayersControl original) : base(instance, original)
        {
        }
        /// <summary>
        /// Narrows the base Original and Master to the control interface; the cast throws if the
        /// base object is another type.
        /// </summary>
        public IAnalysisMeshBoundaryLayersControl Original
        {
            get { return (IAnalysisMeshBoundaryLayersControl)base.Original; }
        }
        public IAnalysisMeshBoundaryLayersControl Master
        {
            get { return (IAnalysisMeshBoundaryLayersControl)base.Master; }
        }
        /// <summary>
        /// Builds the moniker for a caller-supplied context, while Moniker uses this occurrence's
        /// own context.
        /// </summary>
        public IMoniker<IAnalysisMeshBoundaryLayersControl> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IAnalysisMeshBoundaryLayersControl>(sourceContext);
        }
        public IMoniker<IAnalysisMeshBoundaryLayersControl> Moniker
        {
            get { return GetMoniker<IAnalysisMeshBoundaryLayersControl>(base.Context); }
        }
        public new IAnalysisMeshBoundaryLayersControlDef Definition
        {
            get { return (IAnalysisMeshBoundaryLayersControlDef)base.Definition; }
        }
        public new IPart Parent
        {
            get
            {
                return base.Parent;
            }
            // Parent is fixed by the instance; any assignment throws Occurrence.ErrorNotSupported.
            set
            {
                throw Occurrence.ErrorNotSupported;
            }
        }
        /// <summary>
        /// The new occurrence takes this object as its Original, so nested instances wrap one
        /// another and each maps geometry one level further.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new AnalysisMeshBoundaryLayersControlOcc((ITransformInstance)instance, this);
        }
        /// <summary>
        /// A new collection is built on every read, so repeated access repeats the GetOccurrences
        /// mapping.
        /// </summary>
        public ICollection<INominalFace> Faces
        {
            get { return GetOccurrences(Original.Faces); }
        }
        public ICollection<INominalEdge> Edges
        {
            get { return GetOccurrences(Original.Edges); }
        }
        public ICollection<IEvaluation> DirectionTargets
        {
            get { return GetOccurrences(Original.DirectionTargets); }
        }
        /// <summary>
        /// Changes are made on Original, not on this occurrence, so they show up in every
        /// occurrence that shares that Original.
        /// </summary>
        public void AddFaces(ICollection<INominalFace> nomFaces)
        {
            Original.AddFaces(nomFaces);
        }
        public void RemoveFaces(ICollection<INominalFace> nomFaces)
        {
            Original.RemoveFaces(nomFaces);
        }
        public void AddEdges(ICollection<INominalEdge> nomEdges)
        {
            Original.AddEdges(nomEdges);
        }
        public void RemoveEdges(ICollection<INominalEdge> nomEdges)
        {
            Original.RemoveEdges(nomEdges);
        }
        public void ClearDirectionTargets()
        {
            Original.ClearDirectionTargets();
        }
        public void AddToDirectionTargets(ICollection<IEvaluation> evals)
        {
            Original.AddToDirectionTargets(evals);
        }
        public void RemoveFromDirectionTargets(ICollection<IEvaluation> evals)
        {
            Original.RemoveFromDirectionTargets(evals);
        }
        public void GetBoundaryLayersControlCollection(ICyroTra ansModelMgr, IBoundaryLayersControlCollection inflationControlColl)
        {
            // Cast throws InvalidCastException if any direction target is not an INominalFace, and
            // ToList runs the cast before the call.
            AnalysisMeshBoundaryLayersControl.CommonGetInfationControlCollection(
                ansModelMgr, inflationControlColl, Faces, Edges, DirectionTargets.Cast<INominalFace>().ToList());
        }
        /// <summary>
        /// The parameters live on Original, so setting one here changes it for every occurrence of
        /// the same control.
        /// </summary>
        public InflationOptions InflationOptions
        {
            get
            {
                return Original.InflationOptions;
            }
            set
            {
                Original.InflationOptions = value;
            }
        }
        public double? TransitionRatio
        {
            get { return Original.TransitionRatio; }
            set { Original.TransitionRatio = value; }
        }
        public double? GrowthRate
        {
            get { return Original.GrowthRate; }
            set { Original.GrowthRate = value; }
        }
        public double? FirstLayerHeight
        {
            get { return Original.FirstLayerHeight; }
            set { Original.FirstLayerHeight = value; }
        }
        public double? AspectRatio
        {
            get { return Original.AspectRatio; }
            set { Original.AspectRatio = value; }
        }
        public double? FirstAspectRatio
        {
            get { return Original.FirstAspectRatio; }
            set { Original.FirstAspectRatio = value; }
        }
        public double? MaxThickness
        {
            get { return Original.MaxThickness; }
            set { Original.MaxThickness = value; }
        }
        public int? NumLayers
        {
            get { return Original.NumLayers; }
            set { Original.NumLayers = value; }
        }
        public int? MaxLayers
        {
            get { return Original.MaxLayers; }
            set { Original.MaxLayers = value; }
        }
    }

}
