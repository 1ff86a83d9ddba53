/*
 * Writes a script that creates a volume extract from a primary and a secondary selection. When the
 * seed point has a refined location on a nominal face, it is projected onto the face and expressed
 * as proportions of the face's U and V parameter ranges. That seed is written as an EvalProportion
 * call whose face reference depends on the selection mode. An options block is written only in
 * verbose recording or when a seed, merge or imprint setting is present; otherwise
 * VolumeExtract.Create receives just the two selections.
 */
using System;
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class VolumeExtractScriptGenerator : ScriptGenerator<CreateVolumeExtractBodyCommandInitializer>
    {
        public override string GenerateScript(CreateVolumeExtractBodyCommandInitializer initializer)
        {
            // Either selection may come back empty, in which case it is written as None below.
            string selectionStr = ScriptingHelper.GenerateSelection(initializer.SelectionPoints.Cast<ISelectionPoint>().ToList());
            string sSelectionStr = ScriptingHelper.GenerateSelection(initializer.SecondaryPoints.Cast<ISelectionPoint>().ToList());

            // Without a refined point, or when the target is not a nominal face, no seed line is
            // produced.
            Point3D? seedPoint = initializer.SeedPoint.RefinedPoint;
            string seedAttr = null;
            if (seedPoint.HasValue)
            {
                var face = initializer.SeedPoint.Target as INominalFace;
                if (face != null)
                {
                    var hit = face.ModelerFace.ProjectPoint(seedPoint.Value);
                    // Normalizing turns the projected parameter into a proportion of the range.
                    // For example, a parameter of 3 on a U range starting at 2 with span 4 gives u
                    // = 0.25.
                    double u = (hit.Param.U - face.ModelerFace.ParameterizationU.Range.Start) / face.ModelerFace.ParameterizationU.Range.Span;
                    double v = (hit.Param.V - face.ModelerFace.ParameterizationV.Range.Start) / face.ModelerFace.ParameterizationV.Range.Span;
                    // IronPython and VBScript reference the face by index, SelectionRay by a ray
                    // built from the seed point, and Fluent by the recorded object's name plus
                    // `.Item`. Any other mode throws ArgumentOutOfRangeException.
                    switch (Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode)
                    {
                        case ScriptSelectionMode.IronPython:
                        case ScriptSelectionMode.VBScript:
                            {
                                string index = ScriptingHelper.ToIndex(initializer.SeedPoint.Target);
                                seedAttr = $"options.SeedPoint = {index}.EvalProportion({u}, {v})";
                            }
                            break;
                        case ScriptSelectionMode.SelectionRay:
                            {
                                string str = ScriptingHelper.GetSelectionRay(ListHelper.List<ISelectionPoint>(initializer.SeedPoint), true);
                                seedAttr = $"options.SeedPoint = {str}.EvalProportion({u}, {v})"; ;
                            }
                            break;
                        case ScriptSelectionMode.Fluent:
                            {
                                var arg = ScriptingHelper.ToObject(initializer.SeedPoint);
                                seedAttr = $"options.SeedPoint = {arg.Name}.Item.EvalProportion({u}, {v})"; ;
                            }
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                }
            }

            StringBuilder sb = new StringBuilder();
            ICommandInfo commandInfo = initializer.CommandInfo;
            string bindingName = (commandInfo == null ? string.Empty : $", {((IScriptObject)commandInfo).Name}");
            // Any one of these conditions requires an options object, which is then passed as the
            // third argument.
            if(Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !string.IsNullOrEmpty(seedAttr) || initializer.MergeCreatedVolume || initializer.ImprintCappingEdges)
            {
                sb.AppendLine("options = VolumeExtractOptions()");
                if (!string.IsNullOrEmpty(seedAttr)) { sb.AppendLine(seedAttr); }
                else if(Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord) { sb.AppendLine($"options.SeedPoint = {"None"}"); }
                // The merge and imprint flags are written only when true, unless recording is
                // verbose.
                if (initializer.MergeCreatedVolume || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    sb.AppendLine("options.MergeCreatedVolume = " + initializer.MergeCreatedVolume);
                }

                if (initializer.ImprintCappingEdges || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    sb.AppendLine("options.ImprintCappingEdges = " + initializer.ImprintCappingEdges);
                }

                sb.AppendLine($"selection = {(string.IsNullOrEmpty(selectionStr) ? "None" : selectionStr)}");
                sb.AppendLine($"secondarySelection = {(string.IsNullOrEmpty(sSelectionStr) ? "None" : sSelectionStr)}");
                sb.AppendLine($"result = VolumeExtract.Create(selection, secondarySelection, options{bindingName})");
            }
            else
            {
                // Without options, both selections are still assigned to variables before the
                // call, and the command info name follows them when present.
                sb.AppendLine($"selection = {(string.IsNullOrEmpty(selectionStr) ? "None" : selectionStr)}");
                sb.AppendLine($"secondarySelection = {(string.IsNullOrEmpty(sSelectionStr) ? "None" : sSelectionStr)}");
                sb.AppendLine($"result = VolumeExtract.Create(selection, secondarySelection{bindingName})");

            }
            return sb.ToString();
        }

    }
}
