namespace Melmedex.HistoryTracking.ViewModels
{
  /// <summary>
  /// Group of the toolbox (FeatureTrackToolboxGroupBlockViewModel): a fixed palette group whose
  /// children are the tools; it is made by the view model factory and titled after it is
  /// initialized.
  /// </summary>
  public interface IOblaLioToolboxGroupBlockViewModel : IOblaLioGroupBlockViewModel
  {
  }
}
