/*
 * Records an offset-faces command in two calls that share state: GeneratePreScript binds the
 * original faces to selection and decides between a dimension form, a radius form and a plain
 * offset, and GenerateScript appends an options block and the matching OffsetFaces call. The
 * dimension form takes precedence, since trying it clears UserSetRadius. GeneratePreScript itself
 * does not check whether recording is active; GenerateScript returns null when it is not, or when
 * any step throws.
 */
using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Api.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class OffsetFacesScriptGenerator : ScriptGenerator<OffsetFacesCommandInitializer>
    {
        /// <summary>
        /// Selection text, plus a reference line when the dimension check passes; prefix of the
        /// generated script.
        /// </summary>
        string _selection;
        bool DimensionDriven;
        /// <summary>
        /// Whether to record OffsetFaces.SetRadius; starts from the command's flag and stays true
        /// only when the radius reproduces the offset.
        /// </summary>
        bool UserSetRadius;

        public override void GeneratePreScript(OffsetFacesCommandInitializer initializer)
        {
            _selection = string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(initializer.originalNomFaces));

            DimensionDriven = initializer.DimensionDriven;
            UserSetRadius = initializer.UserSetRadius;

            // see if we should set a dimension instead (it's needed for dimensions already on the part).
            if (DimensionDriven && initializer.Reference != null)
            {
                // Cleared before the check so that a dimension-driven command never records
                // SetRadius, even when the dimension check later fails.
                UserSetRadius = false;
                try
                {
                    double? dist = null;
                    var selection = new List<IEvaluation>(initializer.originalNomFaces);
                    // With a known offset direction the distance is measured along it; otherwise
                    // GetDistance is called without a direction.
                    if (initializer.offsetDirection != null)
                    {
                        dist = TransformDistanceFromRulerDimension.GetDistance(selection, initializer.ReferenceEval, initializer.Dimension, initializer.offsetDirection.Value, TransformDistanceFromRulerDimension.TransformCommandType.OffsetFaces);
                    }
                    else
                    {
                        dist = TransformDistanceFromRulerDimension.GetDistance(selection, initializer.ReferenceEval, initializer.Dimension, TransformDistanceFromRulerDimension.TransformCommandType.OffsetFaces);
                    }

                    // Keeps the dimension form only when the measured distance equals the offset
                    // within Accuracy.EqualLengths; a mismatch or exception falls back to the
                    // plain offset.
                    if (dist != null && Accuracy.EqualLengths(dist.Value, initializer.offset))
                    {
                        _selection += string.Format("reference = " + initializer.Reference.GenerateSelection() + "\n");
                    }
                    else
                    {
                        DimensionDriven = false;
                    }
                }
                catch
                {
                    DimensionDriven = false;
                }
            }
            //We need to try to set offset as Radius to match what we have set on the command
            else if (UserSetRadius)
            {
                // Radius mode is kept only when the new radius converts to a radius-derived offset
                // equal to the actual offset, so a replay gives the same geometry.
                UserSetRadius = initializer.NewRadius is double dimension && TransformDistanceFromRulerDimension.GetDistanceFromRadius(new List<IEvaluation>(initializer.originalNomFaces), dimension) is double Radius && Accuracy.EqualLengths(Radius, initializer.offset);
            }
        }

        public override string GenerateScript(OffsetFacesCommandInitializer initializer)
        {
            //If recording has not been toggled on, we need to avoid this class's logic in this instance
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;
                
            try
            {
                string command = _selection;

                // Starts as null; concatenating a string onto null yields that string, and
                // appending a null block to command adds nothing.
                string commandOptions = null;

                // Options are written only when they differ from MoveFaces, false and ForceCut
                // respectively, or when verbose recording is on; OffsetMode is also skipped when
                // it is null.
                if (initializer.offsetMode != OblaLio.OffsetMode.MoveFaces || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    if (initializer.offsetMode != null)
                    {
                        commandOptions += string.Format("options.OffsetMode = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.offsetMode));
                    }
                }

                if (initializer.copyFaces || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    commandOptions += string.Format("options.Copy = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.copyFaces));
                }

                if (initializer.extrudeType != ExtrudeType.ForceCut || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    commandOptions += string.Format("options.ExtrudeType = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.extrudeType));
                }

                // The options object is constructed even when no option lines follow, because
                // every call form below passes options.
                command += @"options = OffsetFaceOptions()" + "\n";
                command += commandOptions;
                // With a direction: SetDimension when dimension-driven, else SetRadius when the
                // radius was confirmed and NewRadius is set, else Execute with offset and
                // direction. Without a direction: SetDimension or Execute with the offset alone.
                // Radius mode is recorded only when a direction exists.
                if (initializer.offsetDirection != null)
                {
                    if (DimensionDriven)
                    {
                        // Dimension.Value throws when Dimension is null, and the catch below then
                        // returns null.
                        command += string.Format("result = OffsetFaces.SetDimension(selection, " + ScriptingHelper.GenerateCodeForLength(initializer.Dimension.Value) + ", " + ScriptingHelper.GenerateCodeForParameter(initializer.offsetDirection.Value) + ", reference, options)\n");
                    }
                    else
                    {
                        if (UserSetRadius &&
                            initializer.NewRadius != null)
                        {
                            command += string.Format("result = OffsetFaces.SetRadius(selection, " + ScriptingHelper.GenerateCodeForLength(initializer.NewRadius.Value) + ", options)\n");
                        }
                        else
                        {
                            command += string.Format("result = OffsetFaces.Execute(selection, {0}, {1}, options)\n",
                                ScriptingHelper.GenerateCodeForLength(initializer.offset),
                                ScriptingHelper.GenerateCodeForParameter(initializer.offsetDirection.Value));
                        }
                    }
                }
                else if (DimensionDriven)
                {
                    command += string.Format("result = OffsetFaces.SetDimension(selection, " + ScriptingHelper.GenerateCodeForLength(initializer.Dimension.Value) + ", reference, options)\n");
                }
                else
                {
                    command += string.Format("result = OffsetFaces.Execute(selection, {0}, options)\n", ScriptingHelper.GenerateCodeForLength(initializer.offset));
                }

                return command;
            }
            catch { }
            return null;
        }
    }
}
