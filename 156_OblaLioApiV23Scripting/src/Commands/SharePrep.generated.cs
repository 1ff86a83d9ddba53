/*
 * Exposes a scripting entry point that gathers the bodies in a script selection and runs a model
 * clean-up-for-sharing command on them in the active window. Execute first makes sure a command
 * info exists, then keeps only the selection's evaluations that are nominal bodies and wraps each
 * as a selection point. It hands those points, four option flags and a tolerance to the clean-up
 * initializer, then wraps that run's outcome together with the same command info.
 */
namespace OblaLio.Api.V23.Scripting.Commands
{
    /// <summary>
    /// Methods for the SharePrep command.
    /// </summary>
    public class SharePrep
    {
        /// <summary>
        /// Private, so the class is used only through its static Execute method.
        /// </summary>
        private SharePrep()
        {
        }

        /// <summary>
        /// Executes the SharePrep command.
        /// </summary>
        /// <param name="targetBodySel">Solid bodies to be simplified.</param>
        /// <param name="options">Command Options.</param>
        /// <param name="info">Command Invocation Info. Optional.</param>
        /// <returns>The SharePrep result.</returns>
        [OblaLio.Scripting.SelectionValidationAttribute2("SharePrep", "targetBodySel", OblaLio.Scripting.SelectionType.AssemblyMask | OblaLio.Scripting.SelectionType.BodyMask | OblaLio.Scripting.SelectionType.BoundaryMask | OblaLio.Scripting.SelectionType.ComponentMask | OblaLio.Scripting.SelectionType.CurveMask | OblaLio.Scripting.SelectionType.CurveSegmentMask | OblaLio.Scripting.SelectionType.CurveVertexMask | OblaLio.Scripting.SelectionType.DesignAxisMask | OblaLio.Scripting.SelectionType.DesignAxisDatumMask | OblaLio.Scripting.SelectionType.DesignCurveMask | OblaLio.Scripting.SelectionType.DesignDatumMask | OblaLio.Scripting.SelectionType.DesignPlaneMask | OblaLio.Scripting.SelectionType.DesignPlaneDatumMask | OblaLio.Scripting.SelectionType.EdgeMask | OblaLio.Scripting.SelectionType.ExtractedPersistentIdMask | OblaLio.Scripting.SelectionType.FaceMask | OblaLio.Scripting.SelectionType.FlaggedFaceMask | OblaLio.Scripting.SelectionType.GeometryMask | OblaLio.Scripting.SelectionType.GridMask | OblaLio.Scripting.SelectionType.MatedEdgeMask | OblaLio.Scripting.SelectionType.MatedFrameMask | OblaLio.Scripting.SelectionType.PartMask | OblaLio.Scripting.SelectionType.PersistentIdMask | OblaLio.Scripting.SelectionType.ReferenceCoordinateSystemMask | OblaLio.Scripting.SelectionType.RegionMask | OblaLio.Scripting.SelectionType.ShellMask | OblaLio.Scripting.SelectionType.ToriconMask | OblaLio.Scripting.SelectionType.TriangleMask | OblaLio.Scripting.SelectionType.VertexMask, 0, OblaLio.Scripting.ValidationComparer.None, "ScriptSelection", null, "ScriptSelectionError")]
        [OblaLio.Scripting.LocalizedParameter("options", "ScriptOptions", null)]
        public static OblaLio.Api.V23.Scripting.Commands.CommandResults.SharePrepResult Execute(OblaLio.Api.V23.Scripting.Selection.ISelection targetBodySel, OblaLio.Api.V23.Scripting.Commands.CommandOptions.SharePrepOptions options, OblaLio.Commands.Script.ICommandInfo info = null)
        {
                        // With no caller-supplied info, a temporary one comes from the current
                        // session's script object manager; the as-cast leaves info null if that
                        // object is not an ICommandInfo.
                        info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;

            // Stays empty when the selection is null or evaluates to nothing, and the command
            // still runs with the empty list.
            System.Collections.Generic.ICollection<OblaLio.UserInterface.SelectionPoint> targetBody = new System.Collections.Generic.List<OblaLio.UserInterface.SelectionPoint>();
            // GetEvaluations is called here for the count check and again for the loop.
            if (targetBodySel != null && OblaLio.Api.V23.Scripting.Selection.SelectionMethods.GetEvaluations(targetBodySel).Count > 0)
            {
                foreach (OblaLio.IEvaluation evaluation in OblaLio.Api.V23.Scripting.Selection.SelectionMethods.GetEvaluations(targetBodySel))
                {
                    // The validation attribute admits faces, edges, curves and other kinds, but
                    // any evaluation that is not a nominal body is silently skipped here.
                    OblaLio.INominalBody nominalBody = evaluation as OblaLio.INominalBody;
                    if (nominalBody != null)
                    {
                        // No selection info is attached, so each point names only its body.
                        targetBody.Add(new OblaLio.UserInterface.SelectionPoint(nominalBody, (OblaLio.ISelectionInfo)null));
                    }
                }
            }

            // Options is dereferenced without a null check; info goes both to the initializer and
            // to the returned result.
            return new OblaLio.Api.V23.Scripting.Commands.CommandResults.SharePrepResult(new OblaLio.Commands.ModelCleanUpForShareCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, targetBody, options.SeparateOverlaps, options.RemoveShortEdges, options.RemoveSlivers, options.StitchBodies, options.Tolerance, info).Execute(), info);

        }
    }
}
