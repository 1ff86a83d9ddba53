/*
 * Records a volume extraction as a script that assigns the primary and secondary selections and
 * calls VolumeExtract.Create on them. An optional seed point is written as a proportional position
 * on its face, referenced in the way the current selection mode requires. An options object is
 * emitted only when verbose recording is on, a seed option exists, or any of the three boolean
 * settings is true. Otherwise the shorter form of the call is used.
 */
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Collections;
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class VolumeExtractScriptGenerator : ScriptGenerator<CreateVolumeExtractBodyCommandInitializer>
    {
        public override string GenerateScript(CreateVolumeExtractBodyCommandInitializer initializer)
        {
            string selectionString = ScriptingHelper.GenerateSelection(initializer.SelectionPoints.Cast<ISelectionPoint>().ToList());
            string secondarySelectionString = ScriptingHelper.GenerateSelection(initializer.SecondaryPoints.Cast<ISelectionPoint>().ToList());
            // The seed option is written only when the seed has a refined point and its target is
            // a nominal face; other targets yield no seed option.
            Point3D? point = initializer.SeedPoint.RefinedPoint;
            string extraOptions = null;
            if(point != null)
            {

                INominalFace face = initializer.SeedPoint.Target as INominalFace;
                if(face != null)
                {
                    var faceOnModeler = face.ModelerFace.ProjectPoint(point.Value);
                    // The projected parameters are normalized to the face's parameter ranges, so 0
                    // and 1 mark the range ends. For example, a U range starting at 2 with span 4
                    // and a projected U of 3 gives 0.25.
                    double u = (faceOnModeler.Param.U - face.ModelerFace.ParameterizationU.Range.Start) / face.ModelerFace.ParameterizationU.Range.Span;
                    double v = (faceOnModeler.Param.V - face.ModelerFace.ParameterizationV.Range.Start) / face.ModelerFace.ParameterizationV.Range.Span;
                    switch (Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode)
                    {
                        case ScriptSelectionMode.ScriptByIndexOrList:
                        case ScriptSelectionMode.ScriptInlineList:
                            string selection = ScriptingHelper.ToIndex(initializer.SeedPoint.Target);
                            // The invariant culture keeps the decimal point a period whatever the
                            // machine's locale, so the numbers stay readable by the script.
                            extraOptions = string.Format(CultureInfo.InvariantCulture, "options.SeedPoint = {0}.EvalProportion({1}, {2})", selection, u, v);
                            break;
                        case ScriptSelectionMode.ScriptInlineSelectionRay:
                            string selectionRay = ScriptingHelper.GetSelectionRay(ListHelper.List<ISelectionPoint>(initializer.SeedPoint), true);
                            extraOptions = string.Format(CultureInfo.InvariantCulture, "options.SeedPoint = {0}.EvalProportion({1}, {2})", selectionRay, u, v);
                            break;
                        case ScriptSelectionMode.ScriptInRecordPlayback:
                            string parameter = ScriptingHelper.ToObject(initializer.SeedPoint).Name;
                            extraOptions = string.Format(CultureInfo.InvariantCulture, "options.SeedPoint = {0}.EvalProportion({1}, {2})", parameter, u, v);
                            break;
                        default:
                            // Any selection mode not listed here throws, so a new mode needs its
                            // own case.
                            throw new ArgumentOutOfRangeException();
                    }
                }
            }

            StringBuilder optionsScript = new StringBuilder();
            ICommandInfo commandInfo = initializer.CommandInfo;
            // When the command info is present, its name is appended as the final argument of the
            // Create call.
            string options = commandInfo == null ? string.Empty : ", " + commandInfo.Name;
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                !string.IsNullOrEmpty(extraOptions) ||
                initializer.MergeCreatedVolume ||
                initializer.ImprintCappingEdges ||
                initializer.CreateShareTopology)
            {
                optionsScript.AppendLine("options = VolumeExtractOptions()");
                if (!string.IsNullOrEmpty(extraOptions))
                {
                    optionsScript.AppendLine(extraOptions);
                }
                else if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    // Under verbose recording with no seed, the option is written out as None so
                    // that every setting appears.
                    optionsScript.AppendLine(string.Format("options.SeedPoint = {0}", "None"));
                }
                if (initializer.MergeCreatedVolume || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    // Concatenating a bool gives True or False.
                    optionsScript.AppendLine("options.MergeCreatedVolume = " + initializer.MergeCreatedVolume);
                }
                if (initializer.ImprintCappingEdges || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    optionsScript.AppendLine("options.ImprintCappingEdges = " + initializer.ImprintCappingEdges);
                }
                if (initializer.CreateShareTopology || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    optionsScript.AppendLine("options.CreateShareTopology = " + initializer.CreateShareTopology);
                }
                // Empty selection strings become None, so the Create call always receives both
                // selection arguments.
                optionsScript.AppendLine(string.Format("selection = {0}", string.IsNullOrEmpty(selectionString) ? "None" : selectionString));
                optionsScript.AppendLine(string.Format("secondarySelection = {0}", string.IsNullOrEmpty(secondarySelectionString) ? "None" : secondarySelectionString));
                optionsScript.AppendLine(string.Format("result = VolumeExtract.Create(selection, secondarySelection, options{0})", options));
            }
            else
            {
                optionsScript.AppendLine(string.Format("selection = {0}", string.IsNullOrEmpty(selectionString) ? "None" : selectionString));
                optionsScript.AppendLine(string.Format("secondarySelection = {0}", string.IsNullOrEmpty(secondarySelectionString) ? "None" : secondarySelectionString));
                optionsScript.AppendLine(string.Format("result = VolumeExtract.Create(selection, secondarySelection{0})", options));
            }
            return optionsScript.ToString();
        }
    }
}
