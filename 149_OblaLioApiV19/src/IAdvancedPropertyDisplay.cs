using System.Windows.Forms;
using OblaLio.Api.V19.Internal;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// A property display that shows its own editor control, in this process (GetLocalControl) or
    /// through a window handle when the add-in runs remoted (GetRemoteControl); as V13's.
    /// </summary>
    internal interface IAdvancedPropertyDisplay
    {
        Control GetLocalControl(IPropertyEditorContext context);

        Internal.NativeHandle GetRemoteControl(IPropertyEditorContext context);

        void Delete();
    }
}
