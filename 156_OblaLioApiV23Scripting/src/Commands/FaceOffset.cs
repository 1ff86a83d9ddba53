/*
 * Runs a face offset from a script. The two selections are checked against the validation
 * attributes declared on Execute, and the first nominal face is taken from each. An
 * OffsetCommandInitializer is then built from those faces and the two flags, and executed.
 * Argument errors reach the caller as ArgumentException, while any other failure becomes a false
 * result. The command info is either the caller's or a temporary one from the current session, and
 * it goes into the result either way.
 */
#region Using directives

using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using System;
using System.Linq;
using System.Reflection;

#endregion

namespace OblaLio.Api.V23.Scripting.Commands
{
    [ScriptGeneratorType(typeof(OffsetCommandInitializer))]
    public class FaceOffset
    {
        #region Private Constructors

        private FaceOffset() { }

        #endregion

        #region Public Methods

        [SelectionValidationAttribute2("Offset", "selection", SelectionType.Any, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptSelectionError"), SelectionValidationAttribute2("Offset", "secondarySelection", SelectionType.Any, 0, default(ValidationComparer), "ScriptSecondarySelection", null, "ScriptSelectionError"), LocalizedParameter("SetBaselines", "ScriptSetBaselines", null), LocalizedParameter("ProcessAdjacentFaces", "ScriptProcessAdjacentFaces", null)]
        public static CommandResults.FaceOffsetResult Execute(OblaLio.Api.V23.Scripting.Selection.ISelection selection,
                                                            Selection.ISelection secondarySelection, bool SetBaselines,
                                                            bool ProcessAdjacentFaces,
                                                            ICommandInfo info = null)
        {
            // GetCurrentMethod resolves to this Execute method, so attrs holds just the two
            // SelectionValidationAttribute2 entries declared above it.
            var attrs = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();
            var selectionOut = SelectionValidation.SelectionValid(attrs, selection, "selection");
            var secondarySelectionOut = SelectionValidation.SelectionValid(attrs, secondarySelection, "secondarySelection");

            // Only the first face of each selection is used and any further faces are ignored. If
            // a selection holds no INominalFace, the initializer receives null for it.
            var inominalFace = selectionOut.FirstOrDefault(e => e is INominalFace) as INominalFace;
            var secondaryFace = secondarySelectionOut.FirstOrDefault(e => e is INominalFace) as INominalFace;

            try
            {
                info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
                new OffsetCommandInitializer(inominalFace, secondaryFace, SetBaselines, ProcessAdjacentFaces, info).Execute();
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception e)
            {
                // An exception that wraps an ArgumentException is unwrapped, so the caller sees
                // the same type as for a direct argument error. Every other exception is swallowed
                // and yields a false result.
                if (e.InnerException is ArgumentException)
                {
                    throw e.InnerException;
                }
                return new CommandResults.FaceOffsetResult(false, info);
            }
            // The result reports success only when no exception was swallowed above.
            return new CommandResults.FaceOffsetResult(true, info);
        }
        #endregion
    }
}
