/*
 * Turns a finished workpiece creation, described by its command initializer, into script text that
 * rebuilds it through WorkpieceOptions and Workpiece.Create. GenerateScript writes the options
 * object first, then the selection, then the call, so each later line can use names that earlier
 * lines bound. Optional settings are written only when the session's verbose recording is on or
 * when the value differs from the one the code compares against.
 */
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Script generator for <see cref="Commands.Workpiece" />.
    /// A class that implements the ScriptGenerator interface and generates public api script based on running <see cref="Commands.Workpiece" />.
    /// </summary>
    public class CreateWorkpieceScriptGenerator : ScriptGenerator<CreateWorkpieceCommandInitializer>
    {
        /// <summary>
        /// Internal method to Generate namespace and 'import' statements.
        /// </summary>
        public override void GeneratePreScript(CreateWorkpieceCommandInitializer initializer)
        {
        }// end GeneratePreScript method()

        /// <summary>
        /// Generates public api script based on running <see cref="Commands.Workpiece" />.
        /// </summary>
        /// <param name="initializer">The command initializer</param>
        /// <returns>String containing generated script</returns>
        public override string GenerateScript(CreateWorkpieceCommandInitializer initializer)
        {
            var scriptBuilder = new StringBuilder();
            // Optional; when present, its Name is passed as a trailing argument to
            // Workpiece.Create.
            IScriptObject commandStreamObject = initializer.CommandInfo;

            // The options variable must be defined first because every later options line assigns
            // to it.
            scriptBuilder.AppendLine("options = WorkpieceOptions()");
            scriptBuilder.AppendLine(string.Format("options.WorkpieceType = WorkpieceType.{0}", initializer.Workpiece.Type));

            // Each cushion shape is tested with its own cast, so a cushion of another type, or a
            // null one, writes no WorkpieceCushion line.
            BoxWorkpieceCushion boxCushion = initializer.Workpiece.Cushion as BoxWorkpieceCushion;
            if (boxCushion != null)
            {
                // Six lengths in the order X low, X high, Y low, Y high, Z low, Z high, each
                // rendered by GenerateCodeForLength.
                scriptBuilder.AppendLine(string.Format("options.WorkpieceCushion = BoxWorkpieceCushion({0},{1},{2},{3},{4},{5})",
                    ScriptingHelper.GenerateCodeForLength(boxCushion.X.Low),
                    ScriptingHelper.GenerateCodeForLength(boxCushion.X.High),
                    ScriptingHelper.GenerateCodeForLength(boxCushion.Y.Low),
                    ScriptingHelper.GenerateCodeForLength(boxCushion.Y.High),
                    ScriptingHelper.GenerateCodeForLength(boxCushion.Z.Low),
                    ScriptingHelper.GenerateCodeForLength(boxCushion.Z.High)));
            }
            CylinderWorkpieceCushion cylinderCushion = initializer.Workpiece.Cushion as CylinderWorkpieceCushion;
            if (cylinderCushion != null)
            {
                scriptBuilder.AppendLine(string.Format("options.WorkpieceCushion = CylinderWorkpieceCushion({0},{1},{2})",
                    ScriptingHelper.GenerateCodeForLength(cylinderCushion.Axis.Low),
                    ScriptingHelper.GenerateCodeForLength(cylinderCushion.Axis.High),
                    ScriptingHelper.GenerateCodeForLength(cylinderCushion.Radius)));
            }
            SphereWorkpieceCushion sphereCushion = initializer.Workpiece.Cushion as SphereWorkpieceCushion;
            if (sphereCushion != null)
            {
                scriptBuilder.AppendLine(string.Format("options.WorkpieceCushion = SphereWorkpieceCushion({0})",
                    ScriptingHelper.GenerateCodeForLength(sphereCushion.Radius)));
            }
            // The frame line is skipped for a World frame unless recording is verbose.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                initializer.Workpiece.Frame != OblaLio.Geometry.Frame.World)
            {
                // A null frame is written as Frame.World rather than passed to
                // GenerateCodeForParameter.
                if (initializer.Workpiece.Frame == null)
                {
                    scriptBuilder.AppendLine("options.Frame = Frame.World");
                }
                else
                {
                    scriptBuilder.AppendLine(string.Format("options.Frame = {0}", ScriptingHelper.GenerateCodeForParameter(initializer.Workpiece.Frame)));
                }

            }
            // Example: a cushion of 0.05 is omitted in normal recording, while 0.1 fails
            // EqualDoubles and produces a CushionProportion line through GenerateCodeForPercent.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                !Geometry.Accuracy.EqualDoubles(initializer.Cushion, 0.05))
            {
                scriptBuilder.AppendLine(string.Format("options.CushionProportion = {0}", ScriptingHelper.GenerateCodeForPercent(initializer.Cushion)));
            }

            // Body selection points are added before face points. Either list may be null and is
            // then skipped, so if both are null the selection is built from an empty list.
            var selectionSet = new Collections.Set<ISelectionPoint>();
            if (initializer.NomBodiesSelPoints != null)
            {
                // Add sel points
                selectionSet.AddRange(initializer.NomBodiesSelPoints);
            }
            if (initializer.NomFacesSelPoints != null)
            {
                selectionSet.AddRange(initializer.NomFacesSelPoints);
            }
            scriptBuilder.AppendLine(string.Format("selection = {0}", ScriptingHelper.GenerateSelection(Collections.CollectionHelper.ToList(selectionSet))));

            // With a command info named info, the line reads result = Workpiece.Create(selection,
            // options, info); without one, the extra argument is dropped.
            scriptBuilder.AppendFormat("result = Workpiece.Create(selection, options{0}) \n", commandStreamObject == null ? string.Empty : string.Format(", {0}", commandStreamObject.Name));

            return scriptBuilder.ToString();
        }// end GenerateScript method()
    }// end class CreateWorkpieceScriptGenerator()
} // end OblaLio.Api.V16.ScriptGeneration namespace
