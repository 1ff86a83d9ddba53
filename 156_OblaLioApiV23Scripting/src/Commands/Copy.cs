using System;
using System.Collections.Generic;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Commands
{
    /// <summary>
    /// Copy the currently selected text or objects to the system clipboard.
    /// </summary>
    /// <example>
    /// <para>
    /// The example below selects an Extrude feature and copies it to the clipboard.
    /// You can paste the feature into another appliction that supports native objects,
    /// such as a second instance of OblaLio.
    /// </para>
    /// <code language="python">
    /// <![CDATA[
    /// ExtrudeFeature.Create(DesignPlane.XYPlane, "Active", 6, False)
    /// extrude = ActiveContext.Document.MainPart.Features[0]
    /// 
    /// selection = Selection.Create(extrude)
    /// Copy.ToClipboard(selection)
    /// ]]>
    /// </code>
    /// </example>
    /// <example>
    /// <para>
    /// The example below selects a body part in the modeler window and copies it to the clipboard.
    /// </para>
    /// <code language="python">
    /// <![CDATA[
    /// orientation = DesignOrientation.Create(Matrix.CreateTranslation(Vector.Create(0,0,50)))
    /// face = Window.ActiveWindow.ActiveContext.ActivePart.Shells[0].Faces[0]
    /// instance = orientation.CreateInstance(face)
    /// 
    /// selection = Selection.Create(instance)
    /// Copy.ToClipboard(selection)
    /// ]]>
    /// </code>
    /// </example>
    /// <since>21.2</since>
    public class Copy
    {
        /// <summary>
        /// Private constructor: Copy is only a holder for static script entry points and is never
        /// instantiated.
        /// </summary>
        private Copy()
        {
        }

        /// <summary>
        /// (Ctrl+C) Copy the currently selected text or objects to the system clipboard.
        /// </summary>
        /// <param name="selection"> An ISelection object of supported selection types. </param>
        /// <returns><see cref="CommandResults.CommandResult"/></returns>
        /// <exception cref="SelectionTypeException">Invalid type(s) of objects supplied to selection.</exception>
        /// <exception cref="SelectionEmptyException">No objects supplied to selection.</exception>
        [SelectionValidationAttribute2("Copy", "selection", SelectionType.Any)]
        public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult ToClipboard(ISelection selection)
        {
            // Stays false unless the command runs and reports success, so a swallowed failure
            // still yields a result.
            bool cmdSuccess = false;
            // Evaluations are captured once, before the main-thread call, so the lambda assigns a
            // fixed list.
            IList<OblaLio.IEvaluation> objects = SelectionMethods.GetEvaluations(selection).ToList();

            // The window selection is changed on the main thread because the UI context belongs to
            // it; the command below copies from this context.
            UserInterface.ScriptHelper.ExecuteAllOnMainThread(() =>
            {
                return ((UserInterface.IHasRootContext)UserInterface.InteractionWindow.ActiveWindow).RootContext.Selection = objects;
            });
            // The evaluations are read from the selection again, so the command gets a list
            // separate from the one assigned to the window. The empty list and false are passed as
            // given.
            var cmd = new CopyToClipboardCommand(((UserInterface.IHasRootContext)UserInterface.InteractionWindow.ActiveWindow).RootContext, SelectionMethods.GetEvaluations(selection).ToList(), new List<OblaLio.IEvaluation>(), false);

            try
            {
                // Runs through the session so the copy goes through the normal command pipeline.
                cmdSuccess = UserInterface.Session.Current.ExecuteCommand(cmd);
            }
            catch (ArgumentException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // Argument errors, direct or wrapped once, reach the script caller. Any other
                // exception is swallowed and the result reports failure.
                if (ex.InnerException is ArgumentException)
                    throw ex.InnerException;
            }
            // The success flag is the only outcome reported; nothing copied is returned.
            return new CommandResults.CommandResult(cmdSuccess);
        }

        /// <summary>
        /// (Ctrl+C) Copy the currently selected text or objects to the system clipboard.
        /// </summary>
        /// <param name="selection"> An ISelection object of supported selection types. </param>
        /// <returns><see cref="CommandResults.CopyResult"/></returns>
        /// <exception cref="SelectionTypeException">Invalid type(s) of objects supplied to selection.</exception>
        /// <exception cref="SelectionEmptyException">No objects supplied to selection.</exception>
        [SelectionValidationAttribute2("Copy", "selection", SelectionType.Any)]
        public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CopyResult Execute(ISelection selection)
        {
            bool cmdSuccess = false;

            // Writes the selection to the clipboard first; the read on the next line depends on
            // this order.
            ClipboardHelper.Copy(((UserInterface.IHasRootContext)UserInterface.InteractionWindow.ActiveWindow).RootContext, false, SelectionMethods.GetEvaluations(selection));
            // Reads back what was just placed on the clipboard, so this method copies and then
            // pastes it.
            ICollection<object> copiedItems = ClipboardHelper.GetObjectsFromClipboard(true);
            // Pastes the items back into the active window, duplicating the selection.
            var cmd = new PasteFromClipboardCommand(UserInterface.InteractionWindow.ActiveWindow, copiedItems, false);

            try
            {
                cmdSuccess = UserInterface.Session.Current.ExecuteCommand(cmd);
            }
            catch (ArgumentException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                if (ex.InnerException is ArgumentException)
                    throw ex.InnerException;
            }

            // The info object records what the paste created, so the script can reach the new
            // objects through the result; they are read only when this paste succeeded.
            OblaLio.Commands.ScriptObject.V1.TempCommandInfo info = new OblaLio.Commands.ScriptObject.V1.TempCommandInfo();
            // LastPastedObjects is cast with "as", so a value that is not an
            // ICollection<IEvaluation> reaches Update as null.
            if (cmdSuccess)
                info.Update(PasteFromClipboardCommand.LastPastedObjects as ICollection<IEvaluation>, new List<IEvaluation>(), new List<IEvaluation>(), null);

            return new CommandResults.CopyResult(cmdSuccess, info);
        }
    }
}
