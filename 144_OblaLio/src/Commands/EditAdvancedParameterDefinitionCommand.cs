/*
 * Command that stores a measure script and a modify script on the script tool proxy, evaluates the
 * measure script against the proxy's document to get the desired value, and then switches the
 * window to the normal selection tool. Only Apply does work; Prepare, Complete and Finally are
 * empty.
 */
using System;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    public class EditAdvancedParameterDefinitionCommand : WindowCommand, ICommand
    {
        private IScriptToolProxy scriptToolProxy;
        private string measureScript;
        private string modifyScript;

        public EditAdvancedParameterDefinitionCommand(IInteractionWindow window, IScriptToolProxy scriptToolProxy, string measureScript, string modifyScript) : base(window)
        {
            this.scriptToolProxy = scriptToolProxy;
            this.measureScript = measureScript;
            this.modifyScript = modifyScript;
        }

        public string Name
        {
            get { return "Edit Advanced Parameter Definition"; }
        }

        public void Apply()
        {
            // The check is a plain substring test, so any occurrence of "val" passes. When it
            // fails, the exception is thrown before the proxy is changed.
            if (!modifyScript.Contains("val"))
                throw CommandException.Create(Properties.Resources.Error);

            scriptToolProxy.MeasureScript = measureScript;
            scriptToolProxy.ModifyScript = modifyScript;

            double desiredValue;
            string stringToDisplay;
            // The measure script is read back from the proxy after it is assigned. If evaluation
            // fails, both scripts are already set on the proxy when the exception is thrown.
            if (!ParameterScriptHelper.TryGetValueFromMeasureScript(scriptToolProxy.Context.Document, scriptToolProxy.MeasureScript, out desiredValue, out stringToDisplay))
                throw CommandException.Create(Properties.Resources.Error);

            scriptToolProxy.DesiredValue = desiredValue;

            // This is reached only when both checks pass and DesiredValue has been set.
            SetToolCommand.Execute(Window, new SelectionTool(Window, SelectionToolMode.Normal));
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public void Prepare()
        {
        }
    }
}
