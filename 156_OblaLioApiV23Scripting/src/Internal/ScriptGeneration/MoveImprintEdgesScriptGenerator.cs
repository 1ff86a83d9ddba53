/*
 * Records a move-imprint-edges command as script in two calls that share state: GeneratePreScript
 * builds the selection lines and decides whether the move can be replayed as a dimension, storing
 * the text in _selection and the decision in DimensionDriven, and GenerateScript then appends an
 * options block and either an Execute or a SetDimension call. MethodId selects the form: 1 uses a
 * handle location and drag direction, 2 derives a direction from a secondary selection. Both
 * methods return early when no recording is active, and failures inside either one are swallowed
 * so that GenerateScript yields null instead of throwing.
 */
using System;
using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Api.Scripting;
using OblaLio.UserInterface;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Collections;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    using ExtrudeType = OblaLio.Commands.ExtrudeType;
    public class MoveImprintEdgesScriptGenerator : ScriptGenerator<MoveImprintEdgesCommandInitializer>
    {
        /// <summary>
        /// Script text from GeneratePreScript that GenerateScript starts from; null makes
        /// GenerateScript return null.
        /// </summary>
        string _selection; 
        /// <summary>
        /// Set by GeneratePreScript: true when the drag distance matched the dimension measured
        /// against the reference, so GenerateScript emits SetDimension instead of Execute.
        /// </summary>
        bool DimensionDriven;

        public override void GeneratePreScript(MoveImprintEdgesCommandInitializer initializer)
        {
            //If recording has not been toggled on, we need to avoid this class's logic in this instance
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return;
            
            try
            {
                // Every form of the script starts by binding the input edges to selection; later
                // lines refer to that name.
                _selection = string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(initializer.inputNomEdges));

                // Method 2 needs a direction derived from the secondary selection. With a
                // feature-track environment the secondary selection gets its own variable and the
                // direction is computed from both names; otherwise both selections are written
                // inline into the GetImprintDirection call.
                if (initializer.MethodId == 2)
                {
                    if (Session.Current.ScriptingContext.FeatureTrackEnvironment != null)
                    {
                        _selection += string.Format("secondarySelection = {0}\n", ScriptingHelper.GenerateSelection(CollectionHelper.Collection(initializer.secondarySelection)));
                        _selection += "direction = MoveImprintEdges.GetImprintDirection(selection, secondarySelection, False)\n";
                    }
                    else
                        _selection += string.Format("direction = MoveImprintEdges.GetImprintDirection({0}, {1}, False)\n",
                                                                ScriptingHelper.GenerateSelection(initializer.inputNomEdges),
                                                                ScriptingHelper.GenerateSelection(CollectionHelper.Collection(initializer.secondarySelection)));
                }

                // All three inputs must be present before a dimension is tried; the Dimension
                // value is later negated and written out.
                DimensionDriven = initializer.DimensionDriven && initializer.Reference != null && initializer.Dimension != null;
                
                // see if we should set a dimension instead (it's needed for dimensions already on the part).
                if (DimensionDriven && initializer.Reference != null)
                {
                    try
                    {
                        string reference;
                        double? distance = null;
                        double? nDistance = null;
                        var selection = new List<IEvaluation>(initializer.inputNomEdges);
                        // Distances are computed for both signs of the dimension because the drag
                        // may run in either sense; method 1 measures along dragDirection, method 2
                        // against the secondary selection. Any other MethodId leaves both null,
                        // which turns DimensionDriven off.
                        if (initializer.MethodId == 1)
                        {
                            distance = TransformDistanceFromRulerDimension.GetDistance(selection, initializer.ReferenceEval, initializer.Dimension, initializer.dragDirection,
                                                        TransformDistanceFromRulerDimension.TransformCommandType.MoveImprintEdges);
                            nDistance = TransformDistanceFromRulerDimension.GetDistance(selection, initializer.ReferenceEval, -initializer.Dimension, initializer.dragDirection,
                                                        TransformDistanceFromRulerDimension.TransformCommandType.MoveImprintEdges);
                        }
                        if (initializer.MethodId == 2)
                        {
                            distance = TransformDistanceFromRulerDimension.GetDistance(selection, CollectionHelper.Collection(initializer.secondarySelection), initializer.ReferenceEval, initializer.Dimension,
                                                        TransformDistanceFromRulerDimension.TransformCommandType.MoveImprintEdges);
                            nDistance = TransformDistanceFromRulerDimension.GetDistance(selection, CollectionHelper.Collection(initializer.secondarySelection), initializer.ReferenceEval, -initializer.Dimension, 
                                                        TransformDistanceFromRulerDimension.TransformCommandType.MoveImprintEdges);
                        }
                        //Move in Suppression purposely uses -distance in the drag transform through, so we need to match that.
                        if ((distance != null && Accuracy.EqualLengths(distance.Value, initializer.dragDistance)) ||
                            (nDistance != null && Accuracy.EqualLengths(nDistance.Value, initializer.dragDistance)))
                        {
                            // A match on either sign is enough. For example, if the +Dimension
                            // distance comes out 0.02 and the -Dimension one -0.02, a drag of
                            // -0.02 matches through nDistance and the reference line is added.
                            reference = initializer.Reference.GenerateSelection(false);
                            _selection += string.Format("reference = {0}\n", reference);
                        }
                        else
                        {
                            // No match within Accuracy.EqualLengths means the dimension would give
                            // different geometry, so the plain drag distance is recorded instead.
                            DimensionDriven = false;
                        }
                    }
                    catch
                    {
                        // A failure while measuring only drops the dimension form; the selection
                        // text built so far is kept.
                        DimensionDriven = false;
                    }
                }
            }
            catch
            {
                // Any other failure clears the selection, which makes GenerateScript return null
                // so no partial command is recorded.
                _selection = null;
                DimensionDriven = false;
            }
        }

        public override string GenerateScript(MoveImprintEdgesCommandInitializer initializer)
        {
            // The command name, when present, is passed as the last argument of whichever call is
            // written.
            var commandInfo = (ICommandInfo)initializer.CommandInfo;
            var commandInfoText = commandInfo == null ? string.Empty : ", " + commandInfo.Name;

            //If recording has not been toggled on, we need to avoid this class's logic in this instance
            if ((Session.Current.ScriptingContext == null) || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            try
            {
                // Relies on GeneratePreScript having run for this command first; its text is the
                // prefix of the result.
                var scommand = _selection;
                if (scommand == null)
                    return null;
                // Option lines are collected separately so they can follow the options constructor
                // line that is appended afterwards.
                var scommandOptions = string.Empty;

                // Each option is written only when it differs from a baseline value or verbose
                // recording is on: true for the three Maintain flags, false for PullSymmetric,
                // Copy and RemoveOriginEdges, ForceCut for ExtrudeType and Smart for Mode. For
                // example, with only MaintainConnectivity false and verbose off, the block holds
                // just the MaintainConnectivity line.
                if ((initializer.options.Options.MaintainMirrorRelationships == false) || (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord == true))
                {
                    scommandOptions += "options.MaintainMirrorRelationships = " + ScriptingHelper.GenerateCodeForParameter(initializer.options.Options.MaintainMirrorRelationships) + "\n";
                }

                if ((initializer.options.Options.MaintainConnectivity == false) || (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord == true))
                {
                    scommandOptions += "options.MaintainConnectivity = " + ScriptingHelper.GenerateCodeForParameter(initializer.options.Options.MaintainConnectivity) + "\n";
                }

                if ((initializer.options.Options.MaintainOffsetRelationships == false) || (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord == true))
                {
                    scommandOptions += "options.MaintainOffsetRelationships = " + ScriptingHelper.GenerateCodeForParameter(initializer.options.Options.MaintainOffsetRelationships) + "\n";
                }

                if ((initializer.extrudeBothSides == true) || (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord == true))
                {
                    scommandOptions += "options.PullSymmetric = " + ScriptingHelper.GenerateCodeForParameter(initializer.extrudeBothSides) + "\n";
                }

                if ((initializer.ctrPressed == true) || (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord == true))
                {
                    scommandOptions += "options.Copy = " + ScriptingHelper.GenerateCodeForParameter(initializer.ctrPressed) + "\n";
                }

                if ((initializer.op != ExtrudeType.ForceCut) || (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord == true))
                {
                    scommandOptions += "options.ExtrudeType = " + ScriptingHelper.GenerateCodeForParameter(initializer.op) + "\n";
                }

                if ((initializer.removeOriginEdges == true) || (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord == true))
                {
                    scommandOptions += "options.RemoveOriginEdges = " + ScriptingHelper.GenerateCodeForParameter(initializer.removeOriginEdges) + "\n";
                }

                // The mode is converted by name into MoveImprintEdgeMode; a name with no matching
                // member throws and the catch below returns null.
                MoveImprintEdgeMode SaveMode = (MoveImprintEdgeMode)Enum.Parse(typeof(MoveImprintEdgeMode), initializer.mode.ToString());
                if ((SaveMode != MoveImprintEdgeMode.Smart) || (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord == true))
                {
                    scommandOptions += "options.Mode = " + ScriptingHelper.GenerateCodeForParameter(SaveMode) + "\n";
                }

                scommand += @"options = MoveImprintEdgeOptions()" + "\n";
                scommand += scommandOptions;

                // Method 1 passes the handle location and drag direction as literal values;
                // SetDimension adds the reference variable and the dimension length in place of
                // the drag distance.
                if (initializer.MethodId == 1)
                {
                    if (DimensionDriven)
                    {
                        scommand += (
                            "result = MoveImprintEdges.SetDimension(" +
                                                    "selection, " +
                                                    ScriptingHelper.GenerateCodeForParameter(initializer.initialHandleLocation) +
                                                    ", " +
                                                    ScriptingHelper.GenerateCodeForParameter(initializer.dragDirection) +
                                                    ", reference, " +
                                                    ScriptingHelper.GenerateCodeForLength(initializer.Dimension.Value) + 
                                                    ", options" +
                                                    commandInfoText +
                            ")\n");
                    }
                    else
                    {
                        scommand += (
                            "result = MoveImprintEdges.Execute(" +
                                                    "selection, " +
                                                    ScriptingHelper.GenerateCodeForParameter(initializer.initialHandleLocation) +
                                                    ", " +
                                                    ScriptingHelper.GenerateCodeForParameter(initializer.dragDirection) +
                                                    ", " +
                                                    ScriptingHelper.GenerateCodeForLength(initializer.dragDistance) +
                                                    ", options" +
                                                    commandInfoText +
                            ")\n");
                    }
                }
                else if (initializer.MethodId == 2)
                {
                    // Method 2 uses the direction variable bound by GeneratePreScript. A MethodId
                    // other than 1 or 2 leaves the script with selection and options but no result
                    // call.
                    if (DimensionDriven)
                    {
                        scommand += "result = MoveImprintEdges.SetDimension(selection, direction, reference, " +
                                                    ScriptingHelper.GenerateCodeForLength(initializer.Dimension.Value) + 
                                                    ", options" + commandInfoText + ")\n";
                    }
                    else
                    {
                        scommand += "result = MoveImprintEdges.Execute(" +
                                                    "selection, " +
                                                    "direction, " +
                                                    ScriptingHelper.GenerateCodeForLength(initializer.dragDistance) +
                                                    ", options" +
                                                    commandInfoText +
                            ")\n";
                    }
                }

                return scommand;
            }
            catch { }
            // Reached only when an exception was caught above.
            return null;
        }
    }
}
