/*
 * Builds the human-readable text shown in a flyout for scripting values: legacy smart variables,
 * components, groups, document objects, command results, repair option sets and selection points.
 * Each kind of value has its own GetText overload. The smart-variable and selection overloads call
 * back into the others to describe what they contain. Where an evaluation is cast to dynamic, the
 * overload is chosen at run time from the unwrapped object's actual type, so adding or removing an
 * overload changes which text appears.
 */
using OblaLio.Api.Scripting;
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Reflection;
using IEvalSmartVariableMatch_Legacy = OblaLio.Commands.ScriptObject.Legacy.IEvalSmartVariableMatch_Legacy;
using IEvalSmartVariable_Legacy = OblaLio.Commands.ScriptObject.Legacy.IEvalSmartVariable_Legacy;
using OblaLio.Scripting.Legacy;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using CommandOptions = OblaLio.Api.V23.Scripting.Commands.CommandOptions;

namespace OblaLio.Api.V23.Scripting.Internal
{
    public partial class FlyoutData : IFlyoutData
    {
        /// <summary>
        /// Checks the cases in a fixed order: binding failure, no match, empty evaluations, then
        /// one evaluation or several. Within the one-evaluation and several-evaluation cases, the
        /// Bound state wins over any weight comparison.
        /// </summary>
        private string GetText(IEvalSmartVariable_Legacy smartVariable)
        {
            StringBuilder txt = new StringBuilder("Deprecated Smart Variable::\n    ");
            // Tested before the match lookup, so a binding failure always reads "Deleted object"
            // whatever the match would have been.
            if (smartVariable.State == SmartVariableState_Legacy.BindingFailure)
            {
                txt.AppendLine("Deleted object");
                return txt.ToString();
            }
            // A null match and a match with zero evaluations both produce the same "No match"
            // text.
            IEvalSmartVariableMatch_Legacy match = smartVariable.BoundOrBestMatch(null);
            if (match == null)
            {
                txt.AppendLine("No match");
                return txt.ToString();
            }
            ICollection<IEvaluation> evals = match.Evaluations;
            if (evals.Count == 0)
            {
                txt.AppendLine("No match");
                return txt.ToString();
            }
            // FullWeight is the denominator for the partial-match percentage below.
            double maxWeight = match.FullWeight;
            if (evals.Count == 1)
            {
                if (smartVariable.State == SmartVariableState_Legacy.Bound)
                {
                    txt.AppendLine("Bound To:\n    " + GetText((dynamic)RemoveWrapper(evals.First())));
                    return txt.ToString();
                }
                else if (OblaLio.Api.V23.Geometry.Accuracy.EqualLengths(match.Weight, maxWeight))
                {
                    txt.AppendLine("Full Match:\n    " + GetText((dynamic)RemoveWrapper(evals.First())));
                    return txt.ToString();
                }
                else
                {
                    // The percentage is truncated, not rounded: a weight of 2 out of 3 gives 66.66
                    // and prints "Partial Match 66%".
                    txt.AppendLine(string.Format("Partial Match {0}%:\n    ", (int)(match.Weight / maxWeight * 100.0)) + GetText((dynamic)RemoveWrapper(evals.First())));
                    return txt.ToString();
                }
            }
            else if (evals.Count > 1)
            {
                // With several evaluations, only the first is described, followed by "...". These
                // branches return a new string, so the "Deprecated Smart Variable" header built in
                // txt is not included.
                string firstItemText = GetText((dynamic)RemoveWrapper(evals.First())) + "...";
                if (smartVariable.State == SmartVariableState_Legacy.Bound)
                {
                    return "Bound To:\n    " + string.Format("{0}:\n    ", smartVariable.BaseName) + firstItemText;
                }
                else if (OblaLio.Api.V23.Geometry.Accuracy.EqualLengths(match.Weight, maxWeight))
                {
                    return "Full Match:\n    " + string.Format("{0}:\n    ", smartVariable.BaseName) + firstItemText;
                }
                else
                {
                    // For example, a weight of 3 with a FullWeight of 4 gives "Partial Match 75%:"
                    // followed by the BaseName and the first item's text.
                    return string.Format("Partial Match {0}%:\n    {1} Edges:\n    ", (int)(match.Weight / maxWeight * 100.0), smartVariable.BaseName) + firstItemText;
                }
            }
            return string.Empty;
        }

        private string GetText(Component comp)
        {
            // The component is unwrapped under the key "value" and mapped to its master
            // occurrence, so the name shown is the master's. IHasName supplies the name when
            // available; otherwise CaptionHelper builds one.
            IEvaluation eval = ComponentGeneral.Unwrap("value", comp).Source;
            eval = Occurrence.GetMaster(eval);
            if (eval is IHasName)
            {
                return string.Format("Component = {0}", ((IHasName)eval).Name);
            }
            else
            {
                return string.Format("Component = {0}", CaptionHelper.GetName(eval, true));
            }
        }

        private string GetText(ComponentGeneral comp)
        {
            // Same as the Component overload, except that the evaluation comes from
            // SourceOccurrence rather than Source.
            IEvaluation eval = ComponentGeneral.Unwrap("value", comp).SourceOccurrence;
            eval = Occurrence.GetMaster(eval);
            if (eval is IHasName)
            {
                return string.Format("Component = {0}", ((IHasName)eval).Name);
            }
            else
            {
                return string.Format("Component = {0}", CaptionHelper.GetName(eval, true));
            }
        }

        private string GetText(Group group)
        {
            return string.Format("Group = {0}", group.Name);
        }

        private string GetText(IDocObject docObject)
        {
            // Deleted objects are reported before ToString is attempted on them.
            if (docObject.IsDeleted == true)
            {
                return "Deleted Object";
            }
            try
            {
                // GetMethods lists public methods, including inherited ones. Text is returned only
                // when some ToString is declared by a type other than object or ValueType, so
                // objects with no ToString override yield an empty string.
                if (docObject.GetType().GetMethods().Any(m => m.Name == "ToString" && m.DeclaringType != typeof(object) && m.DeclaringType.FullName != "System.ValueType"))
                {
                    return docObject.ToString();
                }
            }
            catch
            {
            }
            // Reached both when no override exists and when the check or ToString throws, since
            // the catch swallows every exception.
            return string.Empty;
        }

        private string GetText(OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult command)
        {
            return string.Format("Result, Success={0}", command);
        }

        private string GetText(OblaLio.Api.V23.Scripting.Commands.CommandResults.FixCommandResult command)
        {
            // Adds FixCount as the number of problem areas fixed.
            return string.Format("FixResult, Success={0}, No of ProblemAreas fixed={1}", command, command.FixCount);
        }

        private string GetText(FixMissingFacesOptions opts)
        {
            // Lines are joined with "\n"; this overload is the only one whose last line has no
            // trailing newline.
            string txt = string.Empty;

            txt = "MissingFacesOptions: \n";
            txt += string.Format("Angle = {0}\n", opts.Angle);
            txt += string.Format("Distance = {0}\n", opts.Distance);
            txt += string.Format("FixMethod = {0}\n", opts.FixMethod.ToString());
            txt += string.Format("AllowMultiPatch = {0}", opts.AllowMultiPatch.ToString());
            return txt;
        }

        private string GetText(CommandOptions.FixGapsOptions opts)
        {
            string txt = string.Empty;

            txt = "FixGapsOptions: \n";
            txt += string.Format("Angle = {0}\n", opts.Angle);
            txt += string.Format("Distance = {0}\n", opts.Distance);
            return txt;
        }

        private string GetText(FixSmallFacesOptions opts)
        {
            string txt = string.Empty;

            txt = "SmallFacesOptions: \n";
            // Area and Width are nullable. The "Enabled" flag reports whether a value is present,
            // and the value line is added only when it is.
            txt += string.Format("AreaEnabled = {0}\n", opts.Area.HasValue);
            if (opts.Area.HasValue)
            {
                txt += string.Format("Area = {0}\n", opts.Area);
            }
            txt += string.Format("WidthEnabled = {0}\n", opts.Width.HasValue);
            if (opts.Width.HasValue)
            {
                txt += string.Format("Width = {0}\n", opts.Width);
            }
            return txt;
        }

        private string GetText(CommandOptions.FixSplitEdgesOptions opts)
        {
            string txt = string.Empty;

            txt = "SplitEdgesOptions: \n";
            // Both limits are optional; each gets an "Enabled" line, and its value appears only
            // when set.
            txt += string.Format("MaxEdgeLengthEnabled = {0}\n", opts.MaxEdgeLength.HasValue);
            if (opts.MaxEdgeLength.HasValue)
            {
                txt += string.Format("Length = {0}\n", opts.MaxEdgeLength);
            }
            txt += string.Format("MinEdgeAngleEnabled = {0}\n", opts.MinEdgeAngle.HasValue);
            if (opts.MinEdgeAngle.HasValue)
            {
                txt += string.Format("Angle = {0}\n", opts.MinEdgeAngle);
            }
            return txt;
        }

        private string GetText(FixShortEdgesOptions opts)
        {
            string txt = string.Empty;

            txt = "ShortEdgesOptions: \n";
            txt += string.Format("Max Edge Length = {0}\n", opts.MaxEdgeLength);
            return txt;
        }


        private string GetText(SelectionPoint selection)
        {
            ICollection<IEvaluation> evals;
            try
            {
                // Any failure to resolve the selection's evaluations is reported as a deleted
                // object.
                evals = SelectionMethods.GetEvaluations(selection);
            }
            catch
            {
                return "Deleted Object";
            }
            string txt = string.Format("Selection: ");

            // Each category is counted separately and omitted when zero. For example, 2 faces and
            // 3 edges give "Faces = … Edges = …", with the counts formatted by GetText and no
            // Bodies or Datums entries.
            if (evals.Count(eval => eval is INominalBody) > 0)
            {
                txt += string.Format("Bodies = {0} ", GetText(evals.Count(eval => eval is INominalBody)));
            }
            if (evals.Count(eval => eval is INominalFace) > 0)
            {
                txt += string.Format("Faces = {0} ", GetText(evals.Count(eval => eval is INominalFace)));
            }
            if (evals.Count(eval => eval is INominalEdge) > 0)
            {
                txt += string.Format("Edges = {0} ", GetText(evals.Count(eval => eval is INominalEdge)));
            }
            if (evals.Count(eval => eval is IDatumBase) > 0)
            {
                txt += string.Format("Datums = {0} ", GetText(evals.Count(eval => eval is IDatumBase)));
            }
            txt += "\nPoint: ";
            // The point is unwrapped and described only when the selection has one; otherwise
            // "None" is printed.
            txt += selection.HasPoint ? GetText(RemoveWrapper(selection.Point)) : "None";
            return txt;
        }
    }
}
