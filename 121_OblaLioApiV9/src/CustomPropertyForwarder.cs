using System.Collections.Generic;
using System.Windows.Forms;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// Exposes an add-in PropertyDisplay to the host as a custom property. V9's displays only
    /// show a value: the property is read-only and has no editor.
    /// </summary>
    internal class CustomPropertyForwarder : OblaLio.ICustomProperty
    {
        readonly PropertyDisplay display;

        public CustomPropertyForwarder(PropertyDisplay display)
        {
            Api.KeepAlive(display, true);
            this.display = display;
        }

        public string Category
        {
            get { return display.Category; }
        }

        public string Name
        {
            get { return display.Name; }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        public ICollection<string> ValidValues
        {
            get { return null; }
        }

        public string GetValue(OblaLio.IEvaluation obj)
        {
            return display.GetValue(DocObject.Wrap(obj));
        }

        public bool SetValue(OblaLio.IEvaluation obj, string value)
        {
            return false;
        }

        public bool HasEditor
        {
            get { return false; }
        }

        public Control GetEditorControl(OblaLio.ICustomPropertyEditorContext context)
        {
            return null;
        }
    }
}
