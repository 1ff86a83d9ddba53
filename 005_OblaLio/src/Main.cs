using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;

namespace OblaLio
{
    /// <summary>
    /// Helpers for the collection <see cref="Evaluation"/> classes for Mesh Controls on beams
    /// </summary>
    public static class AnalysisMeshControlBeamExtensionMethods
    {
        /// <summary>
        /// Get the <see cref="ICollection{IEvaluation}"/> of Beam references
        /// </summary>
        /// <typeparam name="TMeshControl">The type of control with this bound to it</typeparam>
        /// <param name="meshControl">The control with this bound to it</param>
        /// <returns>A <see cref="ICollection{IEvaluation}"/> of Beams</returns>
        public static ICollection<IEvaluation> GetReferences<TMeshControl>(TMeshControl meshControl)
            where TMeshControl :
                class,
                IEvaluation
        {
            // Any control that is not a beam size control falls through to the shared empty
            // collection, so callers can pass every control kind without checking its type first.
            IAnalysisMeshBeamSizeControl beamMeshControl = meshControl as IAnalysisMeshBeamSizeControl;

            if (beamMeshControl != null)
            {
                // The beams are copied into a new list, so later edits to the control's beam set
                // do not change the collection already handed back.
                return beamMeshControl.Beams.Cast<IEvaluation>().ToList();
            }

            return EmptyCollection<IEvaluation>.Default;
        }
    }
    /// <summary>
    /// Helpers for the collection <see cref="Evaluation"/> classes for Mesh Controls on edges and faces
    /// </summary>
    public static class AnalysisMeshControlExtensionMethods
    {
        /// <summary>
        /// Get the <see cref="ICollection{IEvaluation}"/> of Edge or Face references
        /// </summary>
        /// <typeparam name="TMeshControl">The type of control with this bound to it</typeparam>
        /// <param name="meshControl">The control with this bound to it</param>
        /// <returns>A <see cref="ICollection{IEvaluation}"/> of edges or Faces</returns>
        public static ICollection<IEvaluation> GetReferences<TMeshControl>(TMeshControl meshControl)
            where TMeshControl :
                class,
                IEvaluation
        {
            // The checks run in a fixed order and the first interface the control implements wins.
            // A control implementing more than one of these interfaces reports only the first
            // match.
            IAnalysisMeshEdgeControl edgeMeshControl = meshControl as IAnalysisMeshEdgeControl;
            if (edgeMeshControl != null)
            {
                return edgeMeshControl.Edges.Cast<IEvaluation>().ToList();
            }

            IAnalysisMeshFaceControl faceMeshControl = meshControl as IAnalysisMeshFaceControl;
            if (faceMeshControl != null)
            {
                return faceMeshControl.Faces.Cast<IEvaluation>().ToList();
            }

            IAnalysisMeshFaceStyleControl faceStyleMeshControl = meshControl as IAnalysisMeshFaceStyleControl;
            if (faceStyleMeshControl != null)
            {
                return faceStyleMeshControl.Faces.Cast<IEvaluation>().ToList();
            }

            IAnalysisMeshBoundaryLayersControl boundaryLayersMeshControl = meshControl as IAnalysisMeshBoundaryLayersControl;
            if (boundaryLayersMeshControl != null)
            {
                // A boundary layers control reports either its edges or its faces, never both.
                // Edges take priority whenever at least one is present.
                if (boundaryLayersMeshControl.Edges.Any())
                {
                    return boundaryLayersMeshControl.Edges.Cast<IEvaluation>().ToList();
                }
                else
                {
                    return boundaryLayersMeshControl.Faces.Cast<IEvaluation>().ToList();
                }
            }

            IAnalysisMeshMatchControl matchMeshControl = meshControl as IAnalysisMeshMatchControl;
            if (matchMeshControl != null)
            {
                return matchMeshControl.Faces.Cast<IEvaluation>().ToList();
            }

            // Controls of any other kind yield the shared empty collection rather than null.
            return EmptyCollection<IEvaluation>.Default;
        }
    }
}
