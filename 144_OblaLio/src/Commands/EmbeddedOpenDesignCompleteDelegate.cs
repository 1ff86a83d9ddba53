/*
 * Callback type that receives the document once an embedded design open completes.
 */
namespace OblaLio.Commands
{
    public delegate void EmbeddedOpenDesignCompleteDelegate(OblaLio.IDocument doc);
}
