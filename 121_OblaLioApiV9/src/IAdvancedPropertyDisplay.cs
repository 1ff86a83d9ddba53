/*
 * Supplies a property editor either as a local Control or as a NativeHandle for the same context,
 * and removes it with Delete.
 */
using System.Windows.Forms;
using OblaLio.Api.V9.Internal;

namespace OblaLio.Api.V9
{
  internal interface IAdvancedPropertyDisplay
  {
    Control GetLocalControl(IPropertyEditorContext context);
    NativeHandle GetRemoteControl(IPropertyEditorContext context);
    void Delete();
  }
}
