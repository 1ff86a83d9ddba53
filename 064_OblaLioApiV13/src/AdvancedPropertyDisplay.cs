using OblaLio.Api.V13.Internal;
using System.Runtime.Remoting;
using System.Windows.Forms;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// A more advanced class used to create customized dialog for editing property value.
    /// </summary>
    public abstract class AdvancedPropertyDisplay : PropertyDisplay, IHasPropertyGetter, IHasPropertySetter, IAdvancedPropertyDisplay
    {
        /// <summary>
        /// Getter, setter and a custom editor control; the only display type for which HasEditor is
        /// true.
        /// </summary>
        protected AdvancedPropertyDisplay(string category, string name)
            : base(category, name)
        { }

        /// <summary>
        /// A function to get the return the control to display for editing 
        /// various property value.
        /// </summary>
        /// <param name="context">A callback function to inform OblaLio process.</param>
        /// <returns>A control to display.</returns>
        public abstract Control GetEditorControl(IPropertyEditorContext context);

        /// <summary>
        /// A function to retrieve CustomProperty value.
        /// </summary>
        /// <param name="obj">An IDocObject.</param>
        /// <returns>The value.</returns>
        public abstract string GetValue(IDocObject obj);

        /// <summary>
        /// A function to set property value for IDocobject.
        /// </summary>
        /// <param name="obj">An IDocObject.</param>
        /// <param name="value">A string value.</param>
        /// <returns>true for a succesful setting.</returns>
        public abstract bool SetValue(IDocObject obj, string value);

        /// <summary>
        /// Last editor created; cleared on dispose so Delete does not dispose it twice.
        /// </summary>
        private Control editorControl;

        /// <summary>
        /// Used when the display lives in the host's own domain; the control is returned directly.
        /// </summary>
        Control IAdvancedPropertyDisplay.GetLocalControl(IPropertyEditorContext context)
        {
            editorControl = GetEditorControl(context);
            if (editorControl != null)
            {
                editorControl.Disposed += (a, b) => editorControl = null;
            }
            return editorControl;
        }

        /// <summary>
        /// Used across remoting: the control is passed as a native handle, since a Control cannot
        /// be marshalled.
        /// </summary>
        Internal.NativeHandle IAdvancedPropertyDisplay.GetRemoteControl(IPropertyEditorContext context)
        {
            return Internal.NativeHandle.FromControl(((IAdvancedPropertyDisplay)this).GetLocalControl(context));
        }

        /// <summary>
        /// Called by the host when its remoted control is disposed.
        /// </summary>
        void IAdvancedPropertyDisplay.Delete()
        {
            if (editorControl != null)
                editorControl.Dispose();
        }
    }
}
