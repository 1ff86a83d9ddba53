/*
 * Sets a rotational velocity, made of an origin point and a vector, without using any selection.
 * It edits the condition passed in or, when there is none, creates a new one on the root part. The
 * constructor hands the base an empty set of edited conditions and a null selection, and Prepare
 * is overridden so the base selection step does not run. Apply never calls ProcessSelections and
 * always opens and commits one Transaction. IsEdit depends only on whether a rotational velocity
 * condition was supplied.
 */
using JetBrains.Annotations;

using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.SpecialResultsFoundation.Properties;
using OblaLio.UserInterface;

using System.Collections.Generic;

namespace OblaLio.SpecialResultsFoundation.Commands
{
    public class SpecialResultsBCRotationalVelocityCommand : SpecialResultsBCVectorCommand
    {
        /// <summary>
        /// The origin point is passed to SetOrigin on edit, or as separate X, Y and Z values on
        /// creation.
        /// </summary>
        [NotNull] private readonly Point3D origin;
        /// <summary>
        /// This is null when the argument was null or was not an IRotationalVelocityCondition, and
        /// in that case the command creates a new condition instead.
        /// </summary>
        [CanBeNull] private readonly IRotationalVelocityCondition rotationalVelBc;

        public SpecialResultsBCRotationalVelocityCommand(
            [NotNull] IInteractionWindow window,
            [NotNull] ISpecialResultsSolution solutionEval,
            [CanBeNull] INominalBoundaryCondition rotationalVelBc,
            Point3D origin,
            Vector bcValue)
            : base(window, solutionEval, new HashSet<INominalBoundaryCondition>(), null, BoundaryConditionType.RotationalVelocity, bcValue)
        {
            this.origin = origin;
            this.rotationalVelBc = rotationalVelBc as IRotationalVelocityCondition;
        }

        /// <summary>
        /// This replaces the base IsEdit, so edit or create mode depends only on the cast above.
        /// </summary>
        protected override bool IsEdit => rotationalVelBc != null;

        public override void Prepare()
        {
            // don't call base to not check for selection
        }

        public override void Apply()
        {
            // Unlike its siblings, this Apply has no early return, so a transaction is always
            // opened and committed.
            using (Transaction trans = new Transaction())
            {
                if (rotationalVelBc != null)
                {
                    rotationalVelBc.VectorValue = bcValue;
                    rotationalVelBc.SetOrigin(origin);
                    // editBcs started empty, so this adds the edited condition to it alongside
                    // resultBcs.
                    editBcs.AddUnique(rotationalVelBc);
                    resultBcs.AddUnique(rotationalVelBc);
                }
                else
                {
                    // Creation needs no geometry. It takes only the root part, the solution, the
                    // origin coordinates and the vector components.
                    ICollection<INominalBoundaryCondition> nominalBoundaryConditions = NominalBoundaryCondition.CreateRotationalVelocity(CurrentPartHelper.GetRootPart(Window), solutionEval,
                                                                                                                                             origin.X, origin.Y, origin.Z,
                                                                                                                                             bcValue.X, bcValue.Y, bcValue.Z);
                    resultBcs.AddUnique(nominalBoundaryConditions);
                }
                trans.Commit();
            }
        }

        public override string Name
        {
            get
            {
                return
                    IsEdit
                        ? Resources.EditRotationalVelocityCommandName
                        : Resources.CreateRotationalVelocityCommandName;
            }
        }
    }
}
