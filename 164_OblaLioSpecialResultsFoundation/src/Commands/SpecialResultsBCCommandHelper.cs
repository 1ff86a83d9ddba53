/*
 * Sorts a selection before a boundary condition of a given type is created or edited.
 * ProcessSelections keeps only references that are valid for the type and either carry no
 * condition of that type or carry one being edited, and splits them into mesh points and other
 * references; GetMergeMeshPoint combines mesh points into one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ApolloSolutionDefinitionManaged;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.SpecialResultsFoundation;

namespace OblaLio.SpecialResultsFoundation.Commands
{
    public static class SpecialResultsBCCommandHelper
    {
        /// <summary>
        /// Only centroid and vertex points take part: a centroid is rebuilt from its parent and
        /// facet index, a vertex is used as is, and each next point is added to the running result.
        /// A failed merge leaves the result unchanged, and an empty collection or one with no such
        /// points returns null.
        /// </summary>
        public static IMeshPoint GetMergeMeshPoint(ICollection<IMeshPoint> meshPoints)
        {
            IMeshPoint mergedPoint = null;
            foreach (var meshPoint in meshPoints)
            {
                if (meshPoint.Code != MeshPointCode.Centroid && meshPoint.Code != MeshPointCode.Vertex)
                    continue;
                IMeshPoint correctCodePoint = meshPoint.Code != MeshPointCode.Centroid ?
                    meshPoint : 
                    MeshPoint.Create(meshPoint.Parent, new[]{ meshPoint.FacetIndex });
                
                if (mergedPoint == null)
                {
                    mergedPoint = correctCodePoint;
                }
                else
                {
                    if (MeshPoint.Merge(mergedPoint, correctCodePoint, MeshPoint.MergeType.Add, out var clusterPoint))
                        mergedPoint = clusterPoint;
                }
            }
            return mergedPoint;
        }

        public static void ProcessSelections(
            BoundaryConditionType bcType, 
            SolutionWrapper solution, 
            IPart currentPart, 
            ICollection<INominalBoundaryCondition> editBcs,
            ICollection<IEvaluation> selection, 
            ICollection<IEvaluation> selectedRefsWithoutBc, 
            ICollection<IEvaluation> selectedMeshPoints)
        {
            //Capture the valid selections
            foreach (IEvaluation selectedObject in selection)
            {
                if (NominalBoundaryCondition.IsValidReferenceType(selectedObject, bcType))
                {
                    var matchingBc = NominalBoundaryConditionHelper.SpecialResultsGetAllBCInfo(selectedObject, solution, currentPart).FirstOrDefault(b => b.Type == bcType);
                    
                    // A selection passes when no condition of this type is found on it, or when
                    // the one found belongs to the set being edited.
                    if (matchingBc == null || editBcs.Contains(matchingBc))
                    {
                        IMeshPoint evalAsMeshPoint = selectedObject as IMeshPoint;
                        // Mesh points with a valid code are collected separately; everything else
                        // is added without duplicates to the plain reference list.
                        if (evalAsMeshPoint != null && NominalBoundaryCondition.IsValidMeshPointCode(evalAsMeshPoint))
                        {
                            selectedMeshPoints.Add(evalAsMeshPoint);
                        }
                        else
                        {
                            CollectionHelper.AddUnique(selectedRefsWithoutBc, selectedObject);
                        }
                    }
                }
            }

            IMeshPoint mergedPoint = GetMergeMeshPoint(selectedMeshPoints.Cast<IMeshPoint>().ToList());
            if (mergedPoint != null)
            {
                selectedMeshPoints = new HashSet<IEvaluation> { mergedPoint };
            }
        }
    }
}
