/*
 * Decides which selected objects can serve as references for a calculator of a given domain type
 * and filters a selection down to them. IsNoReferenceDomainType names the domains that need no
 * references, and IsValidReference tests one object against a domain. GetCommandEvals turns a
 * whole selection into the reference collection for a calculation, preferring faces or bodies over
 * meshes and creating a datum point for point domains. The boundary-condition helpers classify
 * faces, persistent mesh points and named selections as fluid inlets or outlets by looking up the
 * boundary conditions the current solution has on them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Xml.Linq;
using ApolloAdapter;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.SpecialResultsFoundation.Properties;
using OblaLio.UserInterface;

namespace OblaLio.SpecialResultsFoundation.Commands.Calculators
{
    public static class CreateCalculatorCommandHelper
    {
        /// <summary>
        /// True for Flow, Modal, FluidVolume and DispersionVolume; GetCommandEvals returns an empty
        /// collection for these instead of filtering the selection.
        /// </summary>
        public static bool IsNoReferenceDomainType(CalculationDomainType domainType)
        {
            return domainType == CalculationDomainType.Flow || 
                domainType == CalculationDomainType.Modal ||
                domainType == CalculationDomainType.FluidVolume ||
                domainType == CalculationDomainType.DispersionVolume;
        }
        
        /// <summary>
        /// Returns true only for the object kinds each domain case accepts; domain types with no
        /// case, including the no-reference ones, always give false.
        /// </summary>
        public static bool IsValidReference(IEvaluation eval, CalculationDomainType domainType)
        {
            switch (domainType)
            {
                case CalculationDomainType.Point:
                    if(eval is INominalFace || eval is ISegment || eval is IDatumPoint || eval is IMesh)
                    {
                        return true;
                    }
                    // Anything else still qualifies for a point domain if DatumPoint can derive a
                    // point from it alone, passed as a one-element collection.
                    if (DatumPoint.GetPointFromReferences(CollectionHelper.Collection(eval)) != null)
                    {
                        return true;
                    }
                break;
                    
                case CalculationDomainType.Curve:
                    if (eval is ISketchCurve || eval is ISegment)
                    {
                        return true;
                    }
                break;

                case CalculationDomainType.Surface:
                    if (eval is INominalFace || eval is IPersistentMeshPoint)
                    {
                        return true;
                    }
                break;

                case CalculationDomainType.FluidSurface:
                    // A fluid surface reference must carry an inlet or outlet boundary condition,
                    // not merely be a face.
                    if (IsInletOrOulet(eval))
                    {
                        return true;
                    }
                break;
                    
                case CalculationDomainType.Volume:
                case CalculationDomainType.MeshlessVolume:
                    if(eval is INominalBody || eval is IMesh)
                    {
                        return true;
                    }
                break;
                    
                case CalculationDomainType.Plane:
                    if (eval is IDatum)
                    {
                        return true;
                    }
                break;
                    
                case CalculationDomainType.PlanarSurface:
                    var face = eval as INominalFace;
                    if (face != null)
                    {
                        // Only faces whose geometry resolves to a plane qualify; a face without
                        // plane geometry gives false.
                        return !(face.GetGeometry<IPlane>() == null);
                    }
                break;
            }
            return false;
        }
        
        /// <summary>
        /// Returns an empty collection for no-reference domains, a filtered collection when the
        /// selection holds usable references, and null when nothing fits. The first check uses
        /// domainType, the later ones calc.DomainType.
        /// </summary>
        public static ICollection<IEvaluation> GetCommandEvals(ISpecialResultsCalculation calc, 
                                                               CalculationDomainType domainType, 
                                                               ICollection<IEvaluation> selection, 
                                                               Point3D? clickedPoint)
        {
            //No references required
            if(IsNoReferenceDomainType(domainType))
            {
                return EmptyCollection<IEvaluation>.Default;
            }
            
            //Get only faces or bodies; fallback to meshes if no eval found of expected domain type
            if (domainType == CalculationDomainType.Surface || domainType == CalculationDomainType.Volume)
            {
                ICollection<IEvaluation> faceBodyEvals = new HashSet<IEvaluation>();
                ICollection<IEvaluation> meshEvals = new HashSet<IEvaluation>();

                bool hasFaceOrBody = false;
                
                foreach (var evaluation in selection)
                {
                    if(evaluation is INominalFace || evaluation is INominalBody)
                    {
                        hasFaceOrBody = true;
                        faceBodyEvals.AddUnique(evaluation);
                    }
                    else if(evaluation is IMesh)
                    {
                        // For Volume a picked mesh point stands for its parent mesh, so the parent
                        // is collected instead; the set keeps one entry when several points share
                        // a parent.
                        if (domainType == CalculationDomainType.Volume)
                        {
                            if (evaluation is IMeshPoint )
                            {
                                // these have non-null Parent 
                                meshEvals.AddUnique(evaluation.Parent);
                            }
                            else
                            {
                                meshEvals.AddUnique(evaluation);
                            }
                        }
                        else
                        {
                            meshEvals.AddUnique(evaluation);
                        }
                    }
                    else if(domainType == CalculationDomainType.Surface)
                    {
                        if (evaluation is IPersistentMeshPoint)
                        {
                            faceBodyEvals.AddUnique(evaluation);
                        }
                    }
                    else if(domainType == CalculationDomainType.Volume)
                    {
                        if (evaluation is IMeshPoint)
                        {
                            meshEvals.AddUnique(evaluation.Parent);
                        }
                    }
                }
                // Faces and bodies win outright; any persistent mesh points gathered for Surface
                // are returned with them.
                if (hasFaceOrBody)
                {
                    return faceBodyEvals.ToList();
                }
                if (meshEvals.Count != 0)
                {
                    return meshEvals.Select(f => f).ToList();
                }
                if (faceBodyEvals.Count != 0)
                {
                    return faceBodyEvals.ToList();
                }
            }
            
            //Exclude meshes when bodies are available
            if (calc.DomainType == CalculationDomainType.MeshlessVolume)
            {
                // Meshless volumes prefer bodies, and meshes are returned only when no body was
                // selected. These branches return the set itself rather than a list copy.
                ICollection<IEvaluation> bodyEvals = new HashSet<IEvaluation>();
                ICollection<IEvaluation> meshEvals = new HashSet<IEvaluation>();
                
                foreach (var evaluation in selection)
                {
                    if(evaluation is INominalBody)
                    {
                        bodyEvals.AddUnique(evaluation);
                    }
                    if(evaluation is IMesh)
                    {
                        meshEvals.AddUnique(evaluation);
                    }
                }
                
                if(bodyEvals.Count != 0) //Prefer bodies if they are available
                {
                    return bodyEvals;
                }
                if (meshEvals.Count != 0) //Prefer mesh if they are available - required for unconfirmed externals
                {
                    return meshEvals;
                }
            }
            
            //Create Point Location on shift click
            if (calc.DomainType == CalculationDomainType.Point)
            {
                // Without a clicked location no point reference can be built, so the result is
                // null.
                if (!clickedPoint.HasValue)
                {
                    return null;
                }
                
                // Works on a copy of the selection, which ProcessSelectedEvals may replace with a
                // one-element list holding an existing or newly created datum point. The
                // coordinates are narrowed to float for that call, and the computed location is
                // discarded.
                ICollection<IEvaluation> currentSelection = new OblaLio.Collections.Set<IEvaluation>(selection);
                CreatePointCalculatorCommand.ProcessSelectedEvals(calc.Parent.Parent, ref currentSelection, (float)clickedPoint.Value.X, (float)clickedPoint.Value.Y, (float)clickedPoint.Value.Z, out var newPointLoc);
                return currentSelection;
            }
            
            //Unconfirmed plane
            if (calc.DomainType == CalculationDomainType.Plane)
            {
                // Only the first datum in the selection is used, even when several are selected.
                var datum = selection.OfType<IDatum>().FirstOrDefault();
                if (datum != null)
                {
                    return CollectionHelper.Create<IEvaluation>(datum);
                }
            }
            
            //Trimmed curves
            if (calc.DomainType == CalculationDomainType.Curve)
            {
                // GetTrimmedCurves fills curves from the selection; an empty result falls through
                // to the final null.
                SpecialResultsCalculation.GetTrimmedCurves(selection, out var curves);
                if (curves.Any())
                {
                    return curves;
                }
            }

            if (calc.DomainType == CalculationDomainType.PlanarSurface)
            {
                // The first face with plane geometry becomes the single reference, and faces
                // without a plane are skipped.
                var f = selection.OfType<INominalFace>().FirstOrDefault(face => face.GetGeometry<IPlane>() != null);
                ICollection<IEvaluation> faces = new HashSet<IEvaluation>();
                if(f != null)
                {
                    faces.Add(f);
                    return faces;
                }
            }   
            
            return null;
        }




        #region Boundary Conditions
        
        /// <summary>
        /// Classification is delegated to the boundary condition's type.
        /// </summary>
        public static bool IsFluidInlet(INominalBoundaryCondition bc)
        {
            return NominalBoundaryCondition.IsInletType(bc.Type);
        }

        public static bool IsFluidOutlet(INominalBoundaryCondition bc)
        {
            return NominalBoundaryCondition.IsOutletType(bc.Type);
        }

        /// <summary>
        /// A named selection counts as an inlet if any boundary condition on it is an inlet.
        /// Otherwise only faces and persistent mesh points are checked, against the boundary
        /// conditions the current solution has on them in the document's root part.
        /// </summary>
        public static bool IsFluidInlet(IEvaluation port)
        {
            var namedSelection = port as INamedSelection;
            if (namedSelection != null)
            {
                return GetNamedSelectionBcInfo(namedSelection).Any(b => IsFluidInlet(b));
            }
            if (!(port is INominalFace || port is IPersistentMeshPoint))
            {
                return false;
            }
            var docPart = ApolloHelper.GetDocRootPart(port.Context.Document);
            var solution = SrSolutionManager.Manager.CurrentSolution;

            var bcs = NominalBoundaryConditionHelper.SpecialResultsGetAllBCsOnEval(port, solution, docPart);
            return bcs.Any(b => IsFluidInlet(b));
        }

        /// <summary>
        /// Same lookup as IsFluidInlet, testing for outlet types instead.
        /// </summary>
        public static bool IsFluidOutlet(IEvaluation port)
        {
            var namedSelection = port as INamedSelection;
            if (namedSelection != null)
            {
                return GetNamedSelectionBcInfo(namedSelection).Any(b => IsFluidOutlet(b));
            }
            if (!(port is INominalFace || port is IPersistentMeshPoint))
            {
                return false;
            }
            var docPart = ApolloHelper.GetDocRootPart(port.Context.Document);
            var solution = SrSolutionManager.Manager.CurrentSolution;

            var bcs = NominalBoundaryConditionHelper.SpecialResultsGetAllBCsOnEval(port, solution, docPart);
            return bcs.Any(b => IsFluidOutlet(b));
        }

        /// <summary>
        /// Combines both tests over one boundary-condition lookup per object, so a single inlet or
        /// outlet condition is enough.
        /// </summary>
        public static bool IsInletOrOulet(IEvaluation port)
        {
            var namedSelection = port as INamedSelection;
            if (namedSelection != null)
            {
                return GetNamedSelectionBcInfo(namedSelection).Any(b => IsFluidInlet(b) || IsFluidOutlet(b));
            }
            if (!(port is INominalFace || port is IPersistentMeshPoint))
            {
                return false;
            }
            var docPart = ApolloHelper.GetDocRootPart(port.Context.Document);
            var solution = SrSolutionManager.Manager.CurrentSolution;

            var bcs = NominalBoundaryConditionHelper.SpecialResultsGetAllBCsOnEval(port, solution, docPart);

            return bcs.Any(b => IsFluidInlet(b) || IsFluidOutlet(b));
        }
        
        /// <summary>
        /// Looks up boundary conditions for the named selection in the current solution, using the
        /// root part of the selection's document.
        /// </summary>
        public static IEnumerable<INominalBoundaryCondition> GetNamedSelectionBcInfo(INamedSelection namedSelection)
        {
            var solution = SrSolutionManager.Manager.CurrentSolution;
            var docPart = ApolloHelper.GetDocRootPart(namedSelection.Context.Document);
            return NominalBoundaryConditionHelper.SpecialResultsGetAllBCsOnEval(namedSelection, solution, docPart);
        }

        #endregion
    }

}
