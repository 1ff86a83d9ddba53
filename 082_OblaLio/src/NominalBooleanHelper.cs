using System;
using System.Collections.Generic;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Commands;

namespace OblaLio
{
    /// <summary>
    /// Boolean helpers for combining a solid with a sheet and for splitting one body by another.
    /// </summary>
    public static class NominalBooleanHelper
    {
        /// <summary>
        /// Combines Two Master Bodies which should be passed in the same order as the operation in the Tool Tray, i.e. The operation is applied to target using tool.
        /// </summary>
        public static bool CombineTwoMasterBodies(INominalBody targetMaster, INominalBody toolMaster, CommandResults results)
        {
            // The modeler bodies of the two masters are edited in place.
            ISolidBody target = (targetMaster.Form).Body;
            bool targetIsClosed = target.IsClosedBody;
            ISolidBody tool = (toolMaster.Form).Body;
            bool toolIsClosed = tool.IsClosedBody;
            if (!targetIsClosed && !toolIsClosed) // We can't intersect or subtract two sheet bodies.
                return false;
            // Declines the operation when a body's closed state does not match its master's Solid
            // or Sheet type.
            if (targetIsClosed != (targetMaster.Type == DesignBodyType.Solid) || toolIsClosed != (toolMaster.Type == DesignBodyType.Solid))
                return false; // If these differ then it is a strange case, where the Master body type is different to the Body type.

            // The appearance is taken from the target before the boolean, so it can be applied
            // again to whichever body holds the result.
            BodyAppearanceHelper bodyHelper = new BodyAppearanceHelper(targetMaster);

            if (targetIsClosed && !toolIsClosed) // If target body is solid but tool body is sheet
            {
                // Here the solid target is passed first and the sheet tool second.
                var tracker = new BodyTracker(targetMaster, toolMaster);

                // Combine the bodies and return false if modeler boolean operation did not succeed.
                if(!CombineClosedOpen.Combine(target, tool, tracker))
                    return false;

                // Apply body to master
                results.AddBody(targetMaster);
                bodyHelper.Apply(targetMaster);

                return true;
            }
            else if (!targetIsClosed && toolIsClosed) // If target body is sheet but tool body is solid
            {
                // The roles are swapped so the solid always comes first; the result ends up on the
                // tool master.
                var tracker = new BodyTracker(toolMaster, targetMaster);

                // Combine the bodies and return false if modeler boolean operation did not succeed.
                if (!CombineClosedOpen.Combine(tool, target, tracker))
                    return false;

                // Apply body to master
                results.AddBody(toolMaster);
                bodyHelper.Apply(toolMaster);

                return true;
            }
            // Not reachable, since both-sheet returns earlier and the two mixed cases are handled
            // above; both-solid comes here.
            return false;
        }

        /// <summary>
        /// Splits Target Nominal Body using the Tool Nominal body. 
        /// Returns all the new bodies within the newCreateNomBodies collection.
        /// Allows you choose whether to add the resulting bodies to newCreateNomBodies which can be passed in from the result of a temporary design.
        /// Also allows you to pass in a nominal Body Tracker - It's Survivors will also be added to the new created nominal bodies.
        /// </summary>
        public static bool SplitBody(INominalBody target, INominalBody tool, ICollection<INominalBody> newCreateNomBodies, bool addTarget, bool addNewBodies, bool doCleanSubtract, INominalBodyTracker nomBodyTracker)
        {
            // Bodies that do not touch cannot be split, so nothing is changed.
            if (PullHelper.GetCollisionType(target, tool) == CollisionType.None)
                return false;

            Matrix targetBodyMatrix = TransformOcc.GetTransformFromMaster(target);
            Matrix toolBodyMatrix = TransformOcc.GetTransformFromMaster(tool);

            INominalBody targetMaster = Occurrence.GetMaster<INominalBody>(target);
            INominalBody toolMaster = Occurrence.GetMaster<INominalBody>(tool);
            // Get form, otherwise Rollback during a move operation may cause target and tool to point to editable versions of bodies which are about to be deleted.
            INominalForm targetForm = targetMaster.Form;
            INominalForm toolForm = toolMaster.Form;

            // Transform into same coordinate system as each other
            targetForm.Body.Transform(targetBodyMatrix);
            toolForm.Body.Transform(toolBodyMatrix);

            global::OblaLio.Modeler.BooleanOperation bOp = BooleanOperation.Subtract;
            BooleanOptions options = new BooleanOptions();

            options.AllowDisjoint = NominalBody.GetAllowDisjoint(bOp);
            // Subtract with SplitBody keeps the pieces cut off rather than throwing them away.
            options.SplitBody = true;
            options.DoCleanSubtract = doCleanSubtract;

            BodyTracker tracker = new BodyTracker(targetMaster, nomBodyTracker, toolMaster);
            // Split faces keep the target's colour rather than taking the tool's.
            tracker.IgnoreToolFaceColor = true;

            if (targetForm.Body.Boolean(toolForm.Body, bOp, options, tracker, null))
            {
                // Treated as success when the whole target was consumed; none of the later cleanup
                // is applied.
                if (targetMaster.IsDeleted)
                    return true;
                targetForm.Body.DeleteMergeableTopology(tracker); // This is here to make the Design History more consistent with the actual state of the body. It combines faces which are not needed.
                // The inverse matrix takes the target back from master space to its occurrence
                // placement.
                targetForm.Body.Transform(targetBodyMatrix.Inverse);
                PullHelper.DeleteOverlappedFaces(targetMaster, tracker);
                foreach (INominalBody nomBody in tracker.SeparateBodies(true)) // this will separate off the bodies which were subtracted from the target body
                {
                    // Pieces that are not wanted are deleted so they do not stay in the document.
                    if (!addNewBodies) {
                        nomBody.Delete();
                        continue;
                    }
                    nomBody.Form.Body.Transform(targetBodyMatrix.Inverse);
                    newCreateNomBodies.Add(nomBody);
                }

                if(nomBodyTracker != null)
                    nomBodyTracker.PutItemToSurvivors(targetMaster, newCreateNomBodies);
                if (addTarget) // if the target body does not get split off then it needs to be added back in at the start
                    newCreateNomBodies.Add(target);
                return true;
            }
            else
            {
                targetForm.Body.Transform(targetBodyMatrix.Inverse);
                toolForm.Body.Transform(toolBodyMatrix.Inverse);
                return false;
            }
        }
    }
}
