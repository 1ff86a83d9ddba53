/*
 * Supplies a property display from an editor context in two forms, a Windows Forms Control or a
 * NativeHandle, and has a Delete alongside them.
 */
using System.Windows.Forms;
using OblaLio.Api.V13.Internal;

namespace OblaLio.Api.V13;

internal interface IAdvancedPropertyDisplay
{
	Control GetLocalControl(IPropertyEditorContext context);

	Internal.NativeHandle GetRemoteControl(IPropertyEditorContext context);

	void Delete();
}
