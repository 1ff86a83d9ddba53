/*
 * Records a fix of extendable surfaces as script text. GetOptions builds an options block that
 * lists only the settings that differ from their defaults, or every setting in verbose mode, and
 * returns an empty string when nothing needs stating. GeneratePreScript turns each excluded area
 * into a selection string kept in _excludedAreas. GenerateScript then picks between a single
 * FindAndFix call and a command object that finds problem areas, excludes each stored area and
 * then fixes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.Api.Scripting;
using System;
using OblaLio.Geometry;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class FixAllExtendableSurfacesScriptGenerator : ScriptGenerator<FixAllExtendableSurfacesCommandInitializer>
    {
        /// <summary>
        /// Filled by GeneratePreScript, which must run before GenerateScript; it holds one
        /// selection string per excluded area.
        /// </summary>
        private List<string> _excludedAreas;

        internal static string GetOptions(double distance, bool allowPartialIntersection, bool merge, bool trimSurface, bool allowSameBody, bool allowExtendToCurves)
        {
            var sb = new StringBuilder();
            // The defaults are a distance that Accuracy.EqualDoubles finds equal to
            // DefaultMaxEdgeDistance and every flag false. With all of them in place, no options
            // object is created at all.
            if (!UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord
                && Accuracy.EqualDoubles(distance, FixExtendableSurfacesOptions.DefaultMaxEdgeDistance)
                && !allowPartialIntersection
                && !merge
                && !trimSurface
                && !allowSameBody
                && !allowExtendToCurves)
            {
                return string.Empty;
            }

            // The boolean lines below are written through string.Format, which gives True or
            // False.
            sb.AppendLine("options = FixExtendableSurfacesOptions()");
            
            if (UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !Accuracy.EqualDoubles(distance, FixExtendableSurfacesOptions.DefaultMaxEdgeDistance))
                sb.AppendLine(string.Format("options.Distance = {0}", ScriptingHelper.GenerateCodeForLength(distance)));
            
            if (UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || allowPartialIntersection)
                sb.AppendLine(string.Format("options.AllowPartialIntersection = {0}", allowPartialIntersection));
            
            if (UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || merge)
                sb.AppendLine(string.Format("options.Merge = {0}", merge));
            
            if (UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||trimSurface)
                sb.AppendLine(string.Format("options.TrimSurface = {0}", trimSurface));
            
            if (UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || allowSameBody)
                sb.AppendLine(string.Format("options.AllowSameBody = {0}", allowSameBody));

            if (UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || allowExtendToCurves)
                sb.AppendLine(string.Format("options.AllowExtendToCurves = {0}", allowExtendToCurves));
            
            // Trim drops the final line break so that the caller controls line endings. For
            // example, non-verbose with the default distance and merge true gives the constructor
            // line followed by options.Merge = True.
            return sb.ToString().Trim();
        }

        public override void GeneratePreScript(FixAllExtendableSurfacesCommandInitializer initializer)
        {
            _excludedAreas = new List<string>();
            foreach (var selectionPoints in initializer.ExcludedAreas)
            {
                _excludedAreas.Add(ScriptingHelper.GenerateSelection(selectionPoints.Cast<ISelectionPoint>().ToList()));
            }
        }

        public override string GenerateScript(FixAllExtendableSurfacesCommandInitializer initializer)
        {
            var sb = new StringBuilder();

            // A missing MaxDistance takes the default, and the trim-surface setting is the inverse
            // of Forward.
            var optionsString = GetOptions(initializer.MaxDistance ?? FixExtendableSurfacesOptions.DefaultMaxEdgeDistance, initializer.AllowPartialIntersection, initializer.IsDoMerge, !initializer.Forward, initializer.SameBody, initializer.ExtendToCurves);

            if (!string.IsNullOrEmpty(optionsString)) sb.AppendLine(optionsString.Trim());

            if (_excludedAreas.Any())
            {
                // The command gets options as its argument only if an options block was written.
                sb.AppendLine(string.Format("command = FixExtendableSurfaces({0})", string.IsNullOrEmpty(optionsString) ? string.Empty : "options"));
                sb.AppendLine("problemAreas = command.FindProblemAreas()");
                // Exclusions are applied after FindProblemAreas and before Fix, in the order
                // GeneratePreScript stored them.
                foreach (var excludedArea in _excludedAreas)
                    sb.AppendLine(string.Format("command.ExcludeProblemArea({0})", excludedArea));
                sb.AppendLine(string.Format("result = command.Fix()"));
            }
            else
            {
                // With no exclusions a single FindAndFix call is written, with or without options.
                sb.AppendLine(string.IsNullOrEmpty(optionsString)
                    ? string.Format("result = FixExtendableSurfaces.FindAndFix()")
                    : string.Format("result = FixExtendableSurfaces.FindAndFix(options)"));
            }
            
            return sb.ToString();
        }
    }
}
