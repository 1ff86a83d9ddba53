/*
 * Generates recorded script text for the Icepak tool commands and for the fix-all identify
 * command, with one generator class per command initializer type. Most generators split the work:
 * GeneratePreScript turns the initializer's selection points into selection text stored in an
 * instance field, and GenerateScript later appends that text, builds an options object line by
 * line and finishes with a result assignment from an Execute-style call. Because GenerateScript
 * reads that field, GeneratePreScript has to run first on the same instance, and the field keeps
 * its value between calls. An option property is written only when verbose recording is on or its
 * value differs from the one its condition skips. When the initializer's CommandInfo is non-null,
 * its name is passed as the last argument.
 */
using OblaLio.Api.Scripting;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Api.V17.Scripting;
using OblaLio.Api.V17.Scripting.Internal;
using OblaLio.Commands.Script;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using OblaLio;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
    using OblaLio.Commands.Script;
    using OblaLio.Scripting;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Records the fix-all identify command in one of three shapes: a command object with per-area
    /// exclusions when excluded areas were captured, otherwise a single FindAndFix call with or
    /// without the options object.
    /// </summary>
    public class FixAllIdentifyIcepakObjectsGenerator : ScriptGenerator<FixAllIdentifyIcepakObjectsCommandInitializer>
    {
        /// <summary>
        /// Holds one selection expression per excluded area, set by GeneratePreScript; while it is
        /// still null, GenerateScript takes the FindAndFix branch.
        /// </summary>
        ICollection<string> _excluded;

        public override void GeneratePreScript(FixAllIdentifyIcepakObjectsCommandInitializer initializer)
        {
            // Each excluded area is itself a collection of points, cast to ISelectionPoint so it
            // becomes one selection expression; ToList evaluates every area now rather than when
            // GenerateScript reads the field.
            _excluded = initializer.ExcludedAreas.Select(p => ScriptingHelper.GenerateSelection(p.Cast<ISelectionPoint>().ToList(), null, true)).ToList();
        }

        public override string GenerateScript(FixAllIdentifyIcepakObjectsCommandInitializer initializer)
        {
            // Returns null when there is no scripting context or recording is disabled; the null
            // check on ScriptingContext also guards the VerboseRecord reads below.
            bool enabled = Session.Current.ScriptingContext != null && Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled;
            if (!enabled)
                return null;

            StringBuilder builder = new StringBuilder();

            // Command-Info
            ICommandInfo commandInfo = ((EvalTrackerCommandInitializer)initializer).CommandInfo;
            // There are two forms of the command name: commandInfoName alone, for calls where it
            // is the only argument, and commandInfoOption with a leading comma, to follow options.
            // Both are empty when CommandInfo is null, which gives FindAndFix() or Fix().
            string commandInfoName = commandInfo == null ? string.Empty : commandInfo.Name;
            string commandInfoOption = commandInfo == null ? string.Empty : ", " + commandInfoName;

            // Options
            bool hasPreCommandOptions = false;
            // The options block is written when verbose recording is on, when HideIcepakBodies is
            // true, or when ObjectType is anything other than ReplaceOpeningsWithGrilles. With
            // none of these, no options variable is created and hasPreCommandOptions stays false.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                initializer.HideIcepakBodies ||
                initializer.ObjectType != IcepakObjectType.ReplaceOpeningsWithGrilles)
            {
                builder.AppendLine("options = FixIdentifyIcepakOptions()");
                if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                    initializer.HideIcepakBodies)
                    builder.AppendLine(string.Format("options.HideIcepakBodies = {0}", initializer.HideIcepakBodies));
                if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                    initializer.ObjectType != IcepakObjectType.ReplaceOpeningsWithGrilles)
                    builder.AppendLine(string.Format("options.ObjectType = IcepakObjectsType.{0}", FixIcepakObjectTypeHelper.GetExternal(initializer.ObjectType)));

                hasPreCommandOptions = true;
            }

            // Script
            if (_excluded != null && _excluded.Count > 0)
            {
                // The constructor receives options only if the block above created that variable;
                // otherwise the parentheses are empty.
                builder.AppendLine(string.Format("command = FixIdentifyIcepakObjects({0})", hasPreCommandOptions ? "options" : string.Empty));
                builder.AppendLine(string.Format("problemAreas = command.FindProblemAreas()"));
                foreach (string selection in _excluded)
                    builder.AppendLine(string.Format("command.ExcludeProblemArea({0})", selection));
                // Fix takes commandInfoName as its only argument, because the options already went
                // to the constructor.
                builder.AppendLine(string.Format("result = command.Fix({0})", commandInfoName));
            }
            else if (hasPreCommandOptions)
                builder.AppendLine(string.Format("result = FixIdentifyIcepakObjects.FindAndFix(options{0})", commandInfoOption));
            else
                builder.AppendLine(string.Format("result = FixIdentifyIcepakObjects.FindAndFix({0})", commandInfoName));

            return builder.ToString();
        }
    }

    /// <summary>
    /// Emits one fixed line whatever the initializer holds, with no selection, options or command
    /// name; GeneratePreScript is empty.
    /// </summary>
    public class IcepakShowIcepakBodiesScriptGenerator : ScriptGenerator<IcepakShowIcepakBodiesCommandInitializer>
    {
        public override void GeneratePreScript(IcepakShowIcepakBodiesCommandInitializer initializer)
        {
        }

        public override string GenerateScript(IcepakShowIcepakBodiesCommandInitializer initializer)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine(string.Format("IcepakViewHelper.ShowIcepakBodies()"));
            return builder.ToString();
        }
    }

    /// <summary>
    /// Same shape as the generator above, emitting the non-Icepak-bodies call instead.
    /// </summary>
    public class IcepakShowNonIcepakBodiesScriptGenerator : ScriptGenerator<IcepakShowNonIcepakBodiesCommandInitializer>
    {
        public override void GeneratePreScript(IcepakShowNonIcepakBodiesCommandInitializer initializer)
        {
        }

        public override string GenerateScript(IcepakShowNonIcepakBodiesCommandInitializer initializer)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine(string.Format("IcepakViewHelper.ShowNonIcepakBodies()"));
            return builder.ToString();
        }
    }
    /// <summary>
    /// Builds its face selection inside GenerateScript from the single SelNomFace point, so this
    /// generator keeps no pre-script state.
    /// </summary>
    public class IcepakOpeningScriptGenerator : ScriptGenerator<IcepakOpeningCommandInitializer>
    {
        public override void GeneratePreScript(IcepakOpeningCommandInitializer initializer)
        {
        }

        public override string GenerateScript(IcepakOpeningCommandInitializer initializer)
        {
            StringBuilder builder = new StringBuilder();
            // Lines end in an explicit \n here, whereas the generators that use AppendLine get
            // Environment.NewLine.
            builder.AppendFormat("faceSelection = {0}\n", ScriptingHelper.GenerateSelection(new Collection<ISelectionPoint>() { initializer.SelNomFace }, null, true));
            ICommandInfo commandInfo = ((EvalTrackerCommandInitializer)initializer).CommandInfo;
            builder.AppendFormat("result = IcepakOpening.Execute(faceSelection{0})\n",
                commandInfo == null ? string.Empty : string.Format(", {0}", commandInfo.Name));
            return builder.ToString();
        }
    }
    public class IcepakFanScriptGenerator : ScriptGenerator<IcepakFanCommandInitializer>
    {
        /// <summary>
        /// Selection text captured by GeneratePreScript and appended unchanged by GenerateScript;
        /// it is null until GeneratePreScript runs, and StringBuilder.Append adds nothing for a
        /// null string.
        /// </summary>
        string selectionString;

        public override void GeneratePreScript(IcepakFanCommandInitializer initializer)
        {
            ICollection<ISelectionPoint> selections = new Collection<ISelectionPoint>();
            // Only faces whose Target is set are selected. With only SelPointFace set the list has
            // one entry; with both set it has two, in that order.
            if (initializer.SelPointFace.Target != null)
                selections.Add(initializer.SelPointFace);
            if (initializer.SelOtherPointFace.Target != null)
                selections.Add(initializer.SelOtherPointFace);
            selectionString = string.Format("faceSelection = {0}\n", ScriptingHelper.GenerateSelection(selections.Cast<ISelectionPoint>().ToList(), null, true));
        }

        public override string GenerateScript(IcepakFanCommandInitializer initializer)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(selectionString);
            ICommandInfo commandInfo = ((EvalTrackerCommandInitializer)initializer).CommandInfo;
            builder.AppendFormat("result = IcepakFan.Execute(faceSelection{0})\n",
                commandInfo == null ? string.Empty : string.Format(", {0}", commandInfo.Name));
            return builder.ToString();
        }
    }
    /// <summary>
    /// Records the enclosure command: one body selection, an options object that is always
    /// constructed even when no property is set, then Execute with both.
    /// </summary>
    public class IcepakEnclosureScriptGenerator : ScriptGenerator<IcepakEnclosureCommandInitializer>
    {
        string selectionString;

        public override void GeneratePreScript(IcepakEnclosureCommandInitializer initializer)
        {
            // All SelPointBodies points are joined into a single body selection expression.
            selectionString = string.Format("bodySelection = {0}\n", ScriptingHelper.GenerateSelection(initializer.SelPointBodies.Cast<ISelectionPoint>().ToList(), null, true));
        }

        public override string GenerateScript(IcepakEnclosureCommandInitializer initializer)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(selectionString);
            ICommandInfo commandInfo = ((EvalTrackerCommandInitializer)initializer).CommandInfo;

            builder.AppendFormat("enclosureOptions = IcepakEnclosureOptions()\n");
            // Each thin flag and PreserveOriginal is written only when true or when verbose
            // recording is on. For example, with only MaxZThin true and verbose off, one property
            // line sits between the constructor and Execute.
            if (initializer.MinXThin || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                builder.AppendFormat("enclosureOptions.MinXThin = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.MinXThin));
            if (initializer.MaxXThin || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                builder.AppendFormat("enclosureOptions.MaxXThin = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.MaxXThin));
            if (initializer.MinYThin || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                builder.AppendFormat("enclosureOptions.MinYThin = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.MinYThin));
            if (initializer.MaxYThin || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                builder.AppendFormat("enclosureOptions.MaxYThin = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.MaxYThin));
            if (initializer.MinZThin || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                builder.AppendFormat("enclosureOptions.MinZThin = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.MinZThin));
            if (initializer.MaxZThin || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                builder.AppendFormat("enclosureOptions.MaxZThin = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.MaxZThin));
            if (initializer.PreserveOriginal || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                builder.AppendFormat("enclosureOptions.PreserveOriginal = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.PreserveOriginal));
            builder.AppendFormat("result = IcepakEnclosure.Execute(bodySelection, enclosureOptions{0})\n",
                commandInfo == null ? string.Empty : string.Format(", {0}", commandInfo.Name));
            return builder.ToString();
        }
    }
    /// <summary>
    /// Records the grille command, whose selection variables and Execute overload depend on
    /// SelectOpenings, SelectFace and the polygonal case.
    /// </summary>
    public class IcepakGrilleScriptGenerator : ScriptGenerator<IcepakGrilleCommandInitializer>
    {
        string selectionString;

        public override void GeneratePreScript(IcepakGrilleCommandInitializer initializer)
        {
            // selectionString is assigned only when SelectOpenings is true, so that is the only
            // case that defines openingsSelection.
            if (initializer.SelectOpenings)
                selectionString = string.Format("openingsSelection = {0}\n", ScriptingHelper.GenerateSelection(initializer.OpeningSelPoints.Cast<ISelectionPoint>().ToList(), null, true));
        }

        public override string GenerateScript(IcepakGrilleCommandInitializer initializer)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(selectionString);
            ICommandInfo commandInfo = ((EvalTrackerCommandInitializer)initializer).CommandInfo;

            // SelectFace takes precedence over the polygonal case. The polygonal case needs both
            // PolygonalGrilleSelected and a Polygonal GrilleType, and it adds a body selection
            // from CustomBodySelPoint to the face selection.
            if (initializer.SelectFace)
            {
                builder.AppendFormat("faceSelection = {0}\n", ScriptingHelper.GenerateSelection(new Collection<ISelectionPoint>() { initializer.FaceSelPoint }, null, true));
            }
            else if (initializer.PolygonalGrilleSelected && (IcepakGrilleType)initializer.GrilleType == IcepakGrilleType.Polygonal)
            {
                builder.AppendFormat("faceSelection = {0}\n", ScriptingHelper.GenerateSelection(new Collection<ISelectionPoint>() { initializer.FaceSelPoint }, null, true));
                builder.AppendFormat("bodySelection = {0}\n", ScriptingHelper.GenerateSelection(new Collection<ISelectionPoint>() { initializer.CustomBodySelPoint }, null, true));
            }

            builder.AppendFormat("grilleOptions = IcepakGrilleOptions()\n");
            // Unless verbose recording is on, these properties are skipped at these values:
            // SelectOpenings true, SelectFace false, GrilleType Rectangle and PreserveOpenings
            // true. GrilleType is cast to IcepakGrilleType for each comparison.
            if (initializer.SelectOpenings == false ||
                Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                builder.AppendFormat("grilleOptions.SelectOpenings = {0}\n",
                    ScriptingHelper.GenerateCodeForParameter(initializer.SelectOpenings));

            if (initializer.SelectFace ||
                Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                builder.AppendFormat("grilleOptions.SelectFace = {0}\n",
                    ScriptingHelper.GenerateCodeForParameter(initializer.SelectFace));

            if ((IcepakGrilleType)initializer.GrilleType != IcepakGrilleType.Rectangle ||
                Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                builder.AppendFormat("grilleOptions.GrilleType = {0}\n",
                    ScriptingHelper.GenerateCodeForParameter((IcepakGrilleType)initializer.GrilleType));

            if (initializer.PreserveOpenings == false ||
                Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                builder.AppendFormat("grilleOptions.PreserveOpenings = {0}\n",
                    ScriptingHelper.GenerateCodeForParameter(initializer.PreserveOpenings));

            // Execute uses the first match among SelectOpenings, SelectFace and the polygonal
            // case. With SelectOpenings and SelectFace both true, the face selection line is still
            // written, but Execute takes openingsSelection. When none matches, the script ends
            // after the options with no Execute line.
            if (initializer.SelectOpenings)
                builder.AppendFormat("result = IcepakGrille.Execute(openingsSelection, grilleOptions{0})\n",
                    commandInfo == null ? string.Empty : string.Format(", {0}", commandInfo.Name));
            else if (initializer.SelectFace)
                builder.AppendFormat("result = IcepakGrille.Execute(faceSelection, grilleOptions{0})\n",
                    commandInfo == null ? string.Empty : string.Format(", {0}", commandInfo.Name));
            else if (initializer.PolygonalGrilleSelected && (IcepakGrilleType)initializer.GrilleType == IcepakGrilleType.Polygonal)
                builder.AppendFormat("result = IcepakGrille.Execute(faceSelection, bodySelection, grilleOptions{0})\n",
                    commandInfo == null ? string.Empty : string.Format(", {0}", commandInfo.Name));

            return builder.ToString();
        }
    }

    /// <summary>
    /// Records level-zero simplify: the body selection from the pre-script, an options object that
    /// sets PreserveOriginal only when it is true or verbose recording is on, then
    /// ExecuteLevelZero.
    /// </summary>
    public class IcepakSimplifyLevelZeroScriptGenerator : ScriptGenerator<IcepakSimplifyLevelZeroCommandInitializer>
    {
        string selectionString;

        public override void GeneratePreScript(IcepakSimplifyLevelZeroCommandInitializer initializer)
        {
            selectionString = string.Format("bodySelection = {0}\n", ScriptingHelper.GenerateSelection(initializer.SelPointBodies.Cast<ISelectionPoint>().ToList(), null, true));
        }

        public override string GenerateScript(IcepakSimplifyLevelZeroCommandInitializer initializer)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(selectionString);
            ICommandInfo commandInfo = ((EvalTrackerCommandInitializer)initializer).CommandInfo;

            builder.AppendFormat("levelZeroOptions = IcepakSimplifyLevelZeroOptions()\n");
            if (initializer.PreserveOriginal || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                builder.AppendFormat("levelZeroOptions.PreserveOriginal = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.PreserveOriginal));
            builder.AppendFormat("result = IcepakSimplify.ExecuteLevelZero(bodySelection, levelZeroOptions{0})\n",
                commandInfo == null ? string.Empty : string.Format(", {0}", commandInfo.Name));
            return builder.ToString();
        }
    }

    /// <summary>
    /// Level one repeats the level-zero options block and adds level-one options; ExecuteLevelOne
    /// receives both objects in that order.
    /// </summary>
    public class IcepakSimplifyLevelOneScriptGenerator : ScriptGenerator<IcepakSimplifyLevelOneCommandInitializer>
    {
        string selectionString;

        public override void GeneratePreScript(IcepakSimplifyLevelOneCommandInitializer initializer)
        {
            selectionString = string.Format("bodySelection = {0}\n", ScriptingHelper.GenerateSelection(initializer.SelPointBodies.Cast<ISelectionPoint>().ToList(), null, true));
        }

        public override string GenerateScript(IcepakSimplifyLevelOneCommandInitializer initializer)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(selectionString);

            builder.AppendFormat("levelZeroOptions = IcepakSimplifyLevelZeroOptions()\n");
            if (initializer.PreserveOriginal || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                builder.AppendFormat("levelZeroOptions.PreserveOriginal = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.PreserveOriginal));

            ICommandInfo commandInfo = ((EvalTrackerCommandInitializer)initializer).CommandInfo;
            builder.AppendFormat("levelOneOptions = IcepakSimplifyLevelOneOptions()\n");
            // CleanUp is written when true, Split and RandomizeColors when false; verbose
            // recording writes all three.
            if (initializer.CleanUp || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                builder.AppendFormat("levelOneOptions.CleanUp = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CleanUp));
            if (initializer.Split == false || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                builder.AppendFormat("levelOneOptions.Split = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.Split));
            if (initializer.RandomizeColors == false || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                builder.AppendFormat("levelOneOptions.RandomizeColors = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.RandomizeColors));

            builder.AppendFormat("result = IcepakSimplify.ExecuteLevelOne(bodySelection, levelZeroOptions, levelOneOptions{0})\n",
                commandInfo == null ? string.Empty : string.Format(", {0}", commandInfo.Name));
            return builder.ToString();
        }
    }

    /// <summary>
    /// Level two writes the level-zero and level-one blocks exactly as level one does, then a
    /// level-two options object, and passes all three to ExecuteLevelTwo.
    /// </summary>
    public class IcepakSimplifyLevelTwoScriptGenerator : ScriptGenerator<IcepakSimplifyLevelTwoCommandInitializer>
    {
        string selectionString;

        public override void GeneratePreScript(IcepakSimplifyLevelTwoCommandInitializer initializer)
        {
            selectionString = string.Format("bodySelection = {0}\n", ScriptingHelper.GenerateSelection(initializer.SelPointBodies.Cast<ISelectionPoint>().ToList(), null, true));
        }

        public override string GenerateScript(IcepakSimplifyLevelTwoCommandInitializer initializer)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(selectionString);

            builder.AppendFormat("levelZeroOptions = IcepakSimplifyLevelZeroOptions()\n");
            if (initializer.PreserveOriginal || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                builder.AppendFormat("levelZeroOptions.PreserveOriginal = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.PreserveOriginal));

            ICommandInfo commandInfo = ((EvalTrackerCommandInitializer)initializer).CommandInfo;
            builder.AppendFormat("levelOneOptions = IcepakSimplifyLevelOneOptions()\n");
            if (initializer.CleanUp || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                builder.AppendFormat("levelOneOptions.CleanUp = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CleanUp));
            if (initializer.Split == false || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                builder.AppendFormat("levelOneOptions.Split = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.Split));
            if (initializer.RandomizeColors == false || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                builder.AppendFormat("levelOneOptions.RandomizeColors = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.RandomizeColors));

            builder.AppendFormat("levelTwoOptions = IcepakSimplifyLevelTwoOptions()\n");
            // EnforceAxis is cast to Axis and written only when it is not Axis.None or when
            // verbose recording is on.
            Axis axis = (Axis)initializer.EnforceAxis;
            if (axis != Axis.None || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                builder.AppendFormat("levelTwoOptions.EnforceAxis = {0}\n", ScriptingHelper.GenerateCodeForParameter(axis));
            // PointsOnArc is skipped at 3 unless verbose recording is on, and a negative value is
            // written as None. For example, -1 with verbose off differs from 3, so the line reads
            // levelTwoOptions.PointsOnArc = None.
            if (initializer.PointsOnArc != 3 || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                builder.AppendFormat("levelTwoOptions.PointsOnArc = {0}\n", initializer.PointsOnArc >= 0 ? ScriptingHelper.GenerateCodeForDouble(initializer.PointsOnArc) : "None");
            // LengthThreshold is compared with 0.2 through Accuracy.CompareDoubles rather than ==.
            // A negative value is written as None, and a non-negative value goes through
            // GenerateCodeForPercent.
            if (Accuracy.CompareDoubles(initializer.LengthThreshold, 0.2) != 0 || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                builder.AppendFormat("levelTwoOptions.LengthThreshold = {0}\n", initializer.LengthThreshold >= 0 ? ScriptingHelper.GenerateCodeForPercent(initializer.LengthThreshold) : "None");

            builder.AppendFormat("result = IcepakSimplify.ExecuteLevelTwo(bodySelection, levelZeroOptions, levelOneOptions, levelTwoOptions{0})\n",
                commandInfo == null ? string.Empty : string.Format(", {0}", commandInfo.Name));
            return builder.ToString();
        }
    }
    /// <summary>
    /// Level three has no options object: the body selection and the FacetQuality value, cast and
    /// converted by GenerateCodeForParameter, are passed straight to ExecuteLevelThree.
    /// </summary>
    public class IcepakSimplifyLevelThreeScriptGenerator : ScriptGenerator<IcepakSimplifyLevelThreeCommandInitializer>
    {
        string selectionString;

        public override void GeneratePreScript(IcepakSimplifyLevelThreeCommandInitializer initializer)
        {
            selectionString = string.Format("bodySelection = {0}\n", ScriptingHelper.GenerateSelection(initializer.SelPointBodies.Cast<ISelectionPoint>().ToList(), null, true));
        }

        public override string GenerateScript(IcepakSimplifyLevelThreeCommandInitializer initializer)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(selectionString);
            ICommandInfo commandInfo = ((EvalTrackerCommandInitializer)initializer).CommandInfo;
            builder.AppendFormat("result = IcepakSimplify.ExecuteLevelThree(bodySelection, {0}{1})\n",
                ScriptingHelper.GenerateCodeForParameter((FacetQuality)initializer.FacetQuality),
                commandInfo == null ? string.Empty : string.Format(", {0}", commandInfo.Name));
            return builder.ToString();
        }
    }
}
