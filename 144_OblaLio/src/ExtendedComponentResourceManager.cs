/*
 * Applies ResX resources to a UI command as the base component resource manager does, then passes
 * the command's text, hint and disabled hint through the mock resource replacer, using the mode
 * given at construction.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;


using OblaLio.UICommands;




namespace OblaLio
{
    /// <summary>
    /// Component resource manager that calls mock resource replacer after apply resources from ResX
    /// </summary>
    internal class ExtendedComponentResourceManager : ComponentResourceManager
    {
        #region Constructors

        public ExtendedComponentResourceManager(Type type, DebugMockResourcesType mockResourcesType)
            : base(type)
        {
            this.mockResourcesType = mockResourcesType;
        }

        #endregion

        #region Public members

        public override void ApplyResources(object value, string objectName, CultureInfo culture)
        {
            // The cast throws InvalidCastException for any value that is not a UICommand, so this
            // manager only accepts commands.
            var command = (UICommand)value;

            // Base resources are applied first so the replacer works on the localized strings
            // instead of being overwritten by them.
            base.ApplyResources(value, objectName, culture);

            command.Text =  MockResourceReplacer.Replace(command.Text, this.mockResourcesType);
            command.Hint =  MockResourceReplacer.Replace(command.Hint, this.mockResourcesType);
            command.DisabledHint =  MockResourceReplacer.Replace(command.DisabledHint, this.mockResourcesType);
        }

        #endregion

        #region Private members

        private DebugMockResourcesType mockResourcesType;

        #endregion
    }

}
