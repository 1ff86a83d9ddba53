/*
 * Contract for a sketch group block. It exposes its sketch, dimension and post-sketch blocks along
 * with any pre-sketch blocks. Callers can edit the sketch, update it from undo steps and script
 * strings, update options, and complete initialization.
 */
using System.Windows;
using System.Collections.Generic;
using OblaLio.UserInterface;
using OblaLio.Scripting;
using OblaLio.Geometry;
using RalvoLio.ViewModels.Script;

namespace Melmedex.HistoryTracking.ViewModels
{
  public interface IFeatureTrackSketchBlockViewModel : IFeatureTrackGroupBlockViewModel, IOblaLioFeatureTrackBlockViewModel
  {
    IOblaLioFeatureTrackBlockViewModel SketchBlock { get; }
    IOblaLioFeatureTrackBlockViewModel DimensionBlock { get; }
    IOblaLioFeatureTrackBlockViewModel PostSketchBlock { get; }
    IEnumerable<IOblaLioFeatureTrackBlockViewModel> PreSketchBlocks { get; }
    bool EditSketch();

    void UpdateSketch(IList<IFeatureTrackSketchUndoStep> preScript, string sketchString, string dimensionString,
      string postString, IFeatureTrackUndoStep sketchStep, IFeatureTrackUndoStep postTemp,
      IFeatureTrackUndoStep postStep);

    void UpdateOptions();
    bool CompleteSketchInitialize();
  }
}
