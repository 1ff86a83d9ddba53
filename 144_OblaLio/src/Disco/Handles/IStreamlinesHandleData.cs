/*
 * Streamline handle data: the inherited frame plus separate X and Y radii.
 */
namespace OblaLio.Disco.Handles
{
    internal interface IStreamlinesHandleData : IHandleData
    {
        double XRadius { get; set; }
        double YRadius { get; set; }
    }
}
