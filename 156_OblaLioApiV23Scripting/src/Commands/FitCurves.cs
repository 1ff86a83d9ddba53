/*
 * Fits curves from a script: it fills in default options, gathers the selected sketch curves and
 * makes sure a command info exists. It then runs a command initializer with the option flags and
 * curves, and reports success by whether that info records any created objects.
 */
using System.Linq;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    public class FitCurves
    {
        //! <parameter>selection</parameter>
        //! <parameter>options</parameter>
        //! <parameter copy="CommandInfo"/>
        //! <feature feature="V241_API_COMMANDS_FITCURVES">
        //! <returns type="FitCurves Result" />
        //! </feature>
        public static FitCurvesResult Execute(ISelection selection, FitCurvesOptions options = null, ICommandInfo info = null)
        {
            // A null options argument falls back to FitCurvesOptions defaults, so the property
            // reads below never touch null.
            if (options == null)
                options = new FitCurvesOptions();

            var geometries = selection.GetEvaluations().OfType<OblaLio.Sketch.ISketchCurve>().ToList();
            var window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;

            // A temporary command info is made when none is given, because success is read from
            // info.Created afterwards.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            var cmd = new FitCurvesCommandInitializer(window,
                                                      options.Tolerance,
                                                      options.FitLines,
                                                      options.FitArcs,
                                                      options.FitSplines,
                                                      options.Tangentize,
                                                      geometries,
                                                      info);
            cmd.Execute();

            // The value returned by cmd.Execute is ignored here: a Created count of 2 gives true
            // and 0 gives false.
            return new FitCurvesResult(info.Created.Count > 0, info);
        }
    }
}
