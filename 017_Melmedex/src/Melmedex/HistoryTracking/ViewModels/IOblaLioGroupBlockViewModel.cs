/*
 * Contract that joins the OblaLio block and group block view models and adds a settable lock flag.
 */
using System.Windows;

using OblaLio.Translator;
using OblaLio.Scripting;
using OblaLio.Geometry;

using Melmedex.HistoryTracking.Managers;
using RalvoLio.ViewModels.Script;

namespace Melmedex.HistoryTracking.ViewModels
{
  public interface IOblaLioGroupBlockViewModel : IOblaLioFeatureTrackBlockViewModel, IFeatureTrackGroupBlockViewModel
  {
    bool IsLocked { get; set; }
  }
}
