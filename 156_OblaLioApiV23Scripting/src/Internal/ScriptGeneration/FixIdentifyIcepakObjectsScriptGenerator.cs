/*
 * Turns a recorded identify-and-fix of Icepak objects into script text in two calls that share one
 * field. GeneratePreScript converts the chosen bodies into a selection expression and stores it in
 * _selectionString. GenerateScript, called afterwards, writes that selection, an options block
 * when any option needs recording, and the FixSpecific call.
 */
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Collections;
using OblaLio.UserInterface;
using OblaLio.Commands;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class FixIdentifyIcepakObjectsScriptGenerator : ScriptGenerator<FixIdentifyIcepakObjectsCommandInitializer>
    {
        /// <summary>
        /// Set only by GeneratePreScript. When NomBodies is null it stays null, or keeps the text
        /// an earlier call left, and a null value makes the selection line read "selection = " with
        /// nothing after it.
        /// </summary>
        private string _selectionString;

        public override void GeneratePreScript(FixIdentifyIcepakObjectsCommandInitializer initializer)
        {
            if (initializer.NomBodies != null)
            {
                _selectionString = ScriptingHelper.GenerateSelection(initializer.NomBodies.Cast<ISelectionPoint>().ToList(), null, true, false);
            }
        }

        public override string GenerateScript(FixIdentifyIcepakObjectsCommandInitializer initializer)
        {
            // No scripting context, or recording switched off, yields null and nothing is
            // recorded.
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            StringBuilder sbTotal = new StringBuilder();
            sbTotal.AppendLine(string.Format("selection = {0}", _selectionString));

            var sbOptions = new StringBuilder();
            // The options object is created only in verbose recording, or when an option is off
            // its baseline: HideIcepakBodies true or ObjectType not Unknown. Example: non-verbose,
            // HideIcepakBodies true and ObjectType Unknown give the constructor line plus
            // "options.HideIcepakBodies = True" and no ObjectType line.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || (initializer.HideIcepakBodies != false) || (initializer.ObjectType != IcepakObjectType.Unknown))
            {
                sbOptions.AppendLine("options = FixIdentifyIcepakOptions()");

                if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || (initializer.HideIcepakBodies))
                {
                    sbOptions.AppendLine(string.Format("options.HideIcepakBodies = {0}", initializer.HideIcepakBodies));
                }

                if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || (initializer.ObjectType != IcepakObjectType.Unknown))
                {
                    // The internal type is mapped through GetExternal before its name is written
                    // after the IcepakObjectsType prefix.
                    sbOptions.AppendLine(string.Format("options.ObjectType = IcepakObjectsType.{0}", Commands.CommandOptions.FixIcepakObjectTypeHelper.GetExternal(initializer.ObjectType)));
                }
            }

            // sbOptions is empty exactly when the outer test above was false, so the call is then
            // written without the options argument.
            if (string.IsNullOrEmpty(sbOptions.ToString()))
            {
                sbTotal.AppendLine(string.Format("result = FixIdentifyIcepakObjects.FixSpecific(selection)"));
            }
            else
            {
                sbTotal.Append(sbOptions.ToString());
                sbTotal.AppendLine(string.Format("result = FixIdentifyIcepakObjects.FixSpecific(selection, options)"));
            }

            return sbTotal.ToString();
        }
    }
}
