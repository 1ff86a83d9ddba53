/*
 * Changes the type of a set of existing boundary conditions inside one transaction and collects
 * the resulting conditions in UpdatedBCs. For most target types each convertible condition is
 * replaced: a new condition is created on the same parent, solution and evaluations, carrying over
 * the values that fit the new type, creation and deletion undo actions are recorded, and the old
 * condition is deleted. Any other target type goes through the condition's own ModifyType, which
 * may return the same object changed in place or a new one. Conditions that cannot change type are
 * skipped and do not appear in UpdatedBCs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.SpecialResultsFoundation.Properties;
using OblaLio.UserInterface;

namespace OblaLio.SpecialResultsFoundation.Commands
{
    public class SpecialResultsModifyBCCommand : DesignCommand, OblaLio.Commands.ICommand
    {
        /// <summary>
        /// Filled during Apply, so it holds results only after the command has run.
        /// </summary>
        public ICollection<INominalBoundaryCondition> UpdatedBCs
        {
            get { return updatedBcs; }
        }
        /// <summary>
        /// A set, so a condition produced twice is listed once.
        /// </summary>
        private ICollection<INominalBoundaryCondition> updatedBcs = new HashSet<INominalBoundaryCondition>();

        private BoundaryConditionType newBcType;
        private ICollection<INominalBoundaryCondition> nomBcs;

        public SpecialResultsModifyBCCommand(IInteractionWindow window, ICollection<INominalBoundaryCondition> nomBcs, BoundaryConditionType newBcType)
            : base(window)
        {
            this.newBcType = newBcType;
            this.nomBcs = nomBcs;
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            using (Transaction transaction = new Transaction())
            {
                foreach (INominalBoundaryCondition nomBc in nomBcs)
                {
                    // Conditions whose CanChangeType is false are left untouched and add nothing
                    // to updatedBcs.
                    if (nomBc.CanChangeType)
                    {
                        // Set by every branch that builds replacements, so the shared code below
                        // records undo and deletes the original; stays false when ModifyType
                        // changed the condition in place.
                        bool addSrEditUndoActions = false;
                        ICollection<INominalBoundaryCondition> newBcs = null;
                        if (newBcType == BoundaryConditionType.FullConvection || newBcType == BoundaryConditionType.FullConvectionRadiation)
                        {
                            // Avoid edge case where SR may attempt to automatically refresh a mixed solution item
                            nomBc.Definition.UpdateSolutionItemLocations(null);
                            // The coefficient carries over only from a full convection source; any
                            // other source type starts the new condition at 0.0.
                            double convectionCoefficient = 0.0;
                            var fullConvectionCondition = nomBc as IFullConvectionCondition;
                            if (fullConvectionCondition != null)
                            {
                                convectionCoefficient = fullConvectionCondition.Value;
                            }

                            if (newBcType == BoundaryConditionType.FullConvection)
                            {
                                newBcs = NominalBoundaryCondition.CreateFullConvection(nomBc.Parent, nomBc.ParentSolution, nomBc.Evals, convectionCoefficient);
                            }
                            else if (newBcType == BoundaryConditionType.FullConvectionRadiation)
                            {
                                // The radiation conversion also passes a fixed 20.0 as its extra
                                // value.
                                newBcs = NominalBoundaryCondition.CreateFullConvectionRadiation(nomBc.Parent, nomBc.ParentSolution, nomBc.Evals, convectionCoefficient, 20.0);
                            }
                            addSrEditUndoActions = true;
                        }
                        else if (newBcType == BoundaryConditionType.SwirlInlet)
                        {
                            // The axis is the source's vector direction scaled by 2π, or the X
                            // direction when the source holds a scalar; a source direction of (0,
                            // 0, 1) gives about (0, 0, 6.283).
                            Vector swirlAxis;
                            if (nomBc.IsVectorBC)
                                swirlAxis = nomBc.VectorValue.Direction * (2 * Math.PI);
                            else
                                swirlAxis = Direction.DirX * (2 * Math.PI);

                            // Avoid edge case where SR may attempt to automatically refresh a mixed solution item
                            nomBc.Definition.UpdateSolutionItemLocations(null);
                            // Origin, origin reference and the keep-updated flag carry over only
                            // from a remote-condition source; otherwise there is no origin and the
                            // flag defaults to true.
                            Point3D? origin = null;
                            IEvaluation originRef = null;
                            bool keepOriginUpdated = true;

                            var remoteCondition = nomBc as IRemoteCondition;
                            if (remoteCondition != null)
                            {
                                origin = remoteCondition.Origin;
                                originRef = remoteCondition.OriginReference;
                                keepOriginUpdated = remoteCondition.KeepOriginUpdated;
                            }
                            // The magnitude passed is 1.0 converted by ConvertDisplacementValue
                            // for the source's type, not the source's own value.
                            newBcs = NominalBoundaryCondition.CreateSwirlInlet(
                                nomBc.Parent, nomBc.ParentSolution, nomBc.Evals, 
                                swirlAxis.X, swirlAxis.Y, swirlAxis.Z, 
                                NominalBoundaryConditionDef.ConvertDisplacementValue(1.0, nomBc.Type), 
                                originRef, 
                                origin, 
                                keepOriginUpdated);
                            addSrEditUndoActions = true;
                        }
                        else if (newBcType == BoundaryConditionType.RotatingWall)
                        {
                            // Same axis and origin rules as the swirl inlet branch, but no
                            // magnitude is passed.
                            Vector swirlAxis;
                            if (nomBc.IsVectorBC)
                                swirlAxis = nomBc.VectorValue.Direction * (2 * Math.PI);
                            else
                                swirlAxis = Direction.DirX * (2 * Math.PI);

                            // Avoid edge case where SR may attempt to automatically refresh a mixed solution item
                            nomBc.Definition.UpdateSolutionItemLocations(null);
                            Point3D? origin = null;
                            IEvaluation originRef = null;
                            bool keepOriginUpdated = true;

                            var remoteCondition = nomBc as IRemoteCondition;
                            if (remoteCondition != null)
                            {
                                origin = remoteCondition.Origin;
                                originRef = remoteCondition.OriginReference;
                                keepOriginUpdated = remoteCondition.KeepOriginUpdated;
                            }

                            newBcs = NominalBoundaryCondition.CreateRotatingWall(nomBc.Parent, nomBc.ParentSolution, nomBc.Evals, 
                                swirlAxis.X, swirlAxis.Y, swirlAxis.Z, 
                                originRef, 
                                origin, 
                                keepOriginUpdated);
                            addSrEditUndoActions = true;
                        }
                        else if (newBcType == BoundaryConditionType.RemoteForce)
                        {
                            // A vector source keeps its vector; a scalar source of value 5 becomes
                            // (5, 0, 0) along X.
                            Vector displacement;
                            if (nomBc.IsVectorBC)
                                displacement = nomBc.VectorValue;
                            else
                                displacement = Direction.DirX * nomBc.Value;

                            // Avoid edge case where SR may attempt to automatically refresh a mixed solution item
                            nomBc.Definition.UpdateSolutionItemLocations(null);
                            // First throws when the source has no evaluations. The reference point
                            // is the first evaluation's point when it is alive, and falls back to
                            // the origin when it is not alive or the point comes back unset.
                            IEvaluation referenceAttachment = nomBc.Evals.First();
                            Point3D remoteeReference =
                                referenceAttachment.IsAlive()
                                    ? NominalBoundaryCondition.GetPointFromEval(nomBc.Evals.First())
                                    : Point3D.Origin;
                            remoteeReference = remoteeReference.IsSet ? remoteeReference : Point3D.Origin;

                            newBcs = NominalBoundaryCondition.CreateRemoteForce(nomBc.Parent, nomBc.ParentSolution, nomBc.Evals, 
                                referenceAttachment, remoteeReference, displacement);
                            addSrEditUndoActions = true;
                        }
                        else if (newBcType == BoundaryConditionType.Mass)
                        {
                            // Avoid edge case where SR may attempt to automatically refresh a mixed solution item
                            nomBc.Definition.UpdateSolutionItemLocations(null);
                            // A vector source contributes its magnitude, so (3, 4, 0) gives a mass
                            // of 5; a scalar source gives its value.
                            double mass = nomBc.IsVectorBC ? nomBc.VectorValue.Magnitude : nomBc.Value;
                            newBcs = NominalBoundaryCondition.CreateMass(
                                nomBc.Parent,nomBc.ParentSolution,
                                nomBc.Evals,
                                mass: mass);
                            addSrEditUndoActions = true;
                        }
                        else if (newBcType == BoundaryConditionType.InsulatedFace)
                        {
                            // Avoid edge case where SR may attempt to automatically refresh a mixed solution item
                            nomBc.Definition.UpdateSolutionItemLocations(null);

                            // Insulated faces take only the parent, solution and evaluations; no
                            // value carries over.
                            newBcs = NominalBoundaryCondition.CreateInsulatedFace(nomBc.Parent, nomBc.ParentSolution, nomBc.Evals);
                            addSrEditUndoActions = true;
                        }
                        else
                        {
                            // This code is specifically for handling non-standard edit operations by replacing the BC in place
                            BoundaryConditionType currentType = nomBc.Type;
                            // ModifyType returning null ends the whole command by throwing before
                            // the transaction's Commit is reached.
                            INominalBoundaryCondition newNominalBc = nomBc.ModifyType(newBcType);
                            if (newNominalBc == null)
                            {
                                throw CommandException.Create(Resources.BcTypeChangeFailed);
                            }
                            else
                            {
                                newBcs = CollectionHelper.Create(newNominalBc);

                                // Special case where the in place modification did not cause object destruction
                                //  In this case neither add/delete, or definition deletion is necessary
                                if (newNominalBc == nomBc)
                                {
                                    // Records the old and new types against the unchanged object,
                                    // plus an edit undo entry.
                                    SolutionItemTypeChangeUndoAction.AddUndoAction(nomBc, currentType, newBcType);
                                    SrEditUndoAction.AddUndoAction(newNominalBc);
                                }
                                else
                                {
                                    addSrEditUndoActions = true;
                                }
                            }
                        }
                        // Creation undo is recorded for each replacement before deletion undo for
                        // the original, and only then is the original deleted, so every
                        // replacement is registered while the original still exists.
                        if (addSrEditUndoActions)
                        {
                            foreach (INominalBoundaryCondition newBc in newBcs)
                            {
                                SolutionItemCreateUndoAction.AddUndoAction(newBc);
                            }
                            SolutionItemDeleteUndoAction.AddUndoAction(nomBc);

                            nomBc.Delete();
                        }

                        // Replacements are merged into updatedBcs without duplicates.
                        if (newBcs != null)
                        {
                            CollectionHelper.AddUnique(updatedBcs, newBcs);
                        }
                    }
                }
                // One commit covers every conversion, so the whole set changes as a single
                // transaction.
                transaction.Commit();
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public string Name
        {
            get { return Resources.ModifyBoundaryConditionTypeCommandName; }
        }
    }
}
