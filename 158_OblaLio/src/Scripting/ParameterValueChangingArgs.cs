/*
 * Cancelable event data for a pending parameter change. It carries the new and old expression
 * values and the UI object that started the change; handlers can set Cancel or ask for a UI
 * refresh.
 */
namespace OblaLio.Scripting
{
    public class ParameterValueChangingArgs : System.ComponentModel.CancelEventArgs
    {
        public ParameterValueChangingArgs(IExpressionValue newValue, IExpressionValue oldValue, object senderUi)
        {
            NewValue = newValue;
            OldValue = oldValue;
            SenderUI = senderUi;
        }
        public object SenderUI { get; }
        public bool RequiresUIUpdate { get; set; }
        public IExpressionValue NewValue { get; }
        public IExpressionValue OldValue { get; }
    }
}
