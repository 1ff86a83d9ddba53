/*
 * Creates a datum line in the current part of the active design context. The line can come from a
 * Line, from a point and a direction, or from a line derived from a selection. The
 * point-and-direction overload builds a Line and forwards it. The Line and selection overloads
 * each end in one CreateDatumLineCommandInitializer run, and the result is its success flag
 * together with the command info. When no info is passed, a temporary one is taken from the
 * session's script object manager, so the returned result carries an info.
 */
using System.Linq;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.Api.V23.Geometry;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Commands
{
    [ScriptGeneratorType(typeof(CreateDatumLineCommandInitializer))]
    public class DatumLineCreator
    {
        
        [ScriptGeneratorMethodId(1)]
        [LocalizedParameterAttribute("line", "ScriptLine", null)]
        [LocalizedParameterAttribute("select", "ScriptSelect", null)]
        public static DatumLineResult Create(Line line, bool select = false, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;
            // The success flag is the initializer's Execute return value. The line is unwrapped to
            // internal geometry under the parameter name "line".
            bool success = new CreateDatumLineCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IDesignContext>().CurrentPart, OblaLio.Api.V23.Geometry.Line.Unwrap("line",line), select, info).Execute();
            return new DatumLineResult(success, info);
        }
        
        public static DatumLineResult Create(OblaLio.Api.V23.Geometry.Point point, OblaLio.Api.V23.Geometry.Direction direction, bool select = false, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            return DatumLineCreator.Create(OblaLio.Api.V23.Geometry.Line.Create(point, direction), select, info);
        }
        
        [ScriptGeneratorMethodId(2)]
        [SelectionValidationAttribute2("CreateLine", "selection", SelectionType.Any, 0, ValidationComparer.GreaterOrEqual, "ScriptSelection", null, "ScriptSelectionError")]
        [LocalizedParameterAttribute("select", "ScriptSelect", null)]
        public static DatumLineResult Create(ISelection selection, bool select = false, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // Validation reads the SelectionValidationAttribute2 on this very overload through
            // reflection, so that attribute (any type, count at least zero) decides what is
            // accepted. The validated evaluations are then wrapped again as a new Selection.
            OblaLio.Api.V23.Scripting.Selection.Selection selection_wrapper = new OblaLio.Api.V23.Scripting.Selection.Selection(DocObjectGeneral.Wrap(OblaLio.Api.V23.Scripting.Internal.SelectionValidation.SelectionValid(((SelectionValidationAttribute2[])(System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2), false))), selection, "selection")));
            OblaLio.UserInterface.IDesignContext lCurrentContext = InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IDesignContext>();
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;
            // The active context is read before the info is defaulted. The derived line goes
            // through the same unwrap and initializer as the Line overload.
            bool success = new CreateDatumLineCommandInitializer(lCurrentContext.CurrentPart, OblaLio.Api.V23.Geometry.Line.Unwrap("line", DatumLineCreator.CreateLineFromSelection(selection_wrapper)), select, info).Execute();
            return new DatumLineResult(success, info);
        }
        
        public static OblaLio.Api.V23.Geometry.Line CreateLineFromSelection(ISelection selection)
        {
            // Every evaluation in the selection is passed to LineFactory.CreateLineFromObjects,
            // which derives one line from them; that line is wrapped for the scripting API.
            return Line.Wrap(OblaLio.LineFactory.CreateLineFromObjects(SelectionMethods.GetEvaluations(selection).ToList<OblaLio.IEvaluation>()));
        }
    }
}
