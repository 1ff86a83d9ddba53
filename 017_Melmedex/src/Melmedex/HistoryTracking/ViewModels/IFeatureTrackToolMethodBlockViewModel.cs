/*
 * Tool block view model contract that adds a read-only file path.
 */
using OblaLio;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using OblaLio.Geometry;

using RalvoLio.ViewModels.Script;

namespace Melmedex.HistoryTracking.ViewModels
{
  public interface IFeatureTrackToolMethodBlockViewModel : IOblaLioFeatureTrackToolBlockViewModel
  {
    string FilePath { get; }
  }
}
