/*
 * Gets and sets a WorkbenchSettings object.
 */
namespace OblaLio
{
    public interface IHasWorkbenchSettings
    {
        WorkbenchSettings Settings { get; set; }
    }
}
