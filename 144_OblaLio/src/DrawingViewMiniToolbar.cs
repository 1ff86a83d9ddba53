using DevComponents.DotNetBar;
using OblaLio.UICommands;

namespace OblaLio
{
  /// <summary>
  /// The mini toolbar of drawing views (a view being added, projected or selected): its render
  /// mode, orientation and scale items run the commands of the driver that drives it.
  /// </summary>
  internal partial class DrawingViewMiniToolbar
  {
    public DrawingViewMiniToolbar(DrawingViewMiniToolbarDriver driver)
    {
      InitializeComponent();
      this.driver = driver;
      if (driver == null)
        return;

      driver.DrivenMiniToolbar = this;
      Bind(graphicsModeButtonItem, driver.DrawingViewRenderModeCommand);
      Bind(solidButtonItem, driver.DrawingViewRenderModeShadedCommand);
      Bind(wireframeButtonItem, driver.DrawingViewRenderModeWireframeCommand);
      Bind(hiddenLineButtonItem, driver.DrawingViewRenderModeHiddenLineCommand);
      Bind(hiddenLineRemovedButtonItem, driver.DrawingViewRenderModeHiddenLineRemovedCommand);
      Bind(dontCareButtonItem, driver.DrawingViewRenderModeDontCareCommand);
      Bind(viewTrimetricButtonItem, driver.DrawingViewOrientationModeTrimetricCommand);
      Bind(viewIsometricButtonItem, driver.DrawingViewOrientationIsometricCommand);
      Bind(viewTopButtonItem, driver.DrawingViewOrientationTopCommand);
      Bind(viewBottomButtonItem, driver.DrawingViewOrientationBottomCommand);
      Bind(viewBrontButtonItem, driver.DrawingViewOrientationFrontCommand);
      Bind(viewBackButtonItem, driver.DrawingViewOrientationBackCommand);
      Bind(viewRightButtonItem, driver.DrawingViewOrientationRightCommand);
      Bind(viewLeftButtonItem, driver.DrawingViewOrientationLeftCommand);
      Bind(comboBoxScaleType, driver.DrawingViewScaleComboCommand);
    }

    private static void Bind(BaseItem item, UICommand command)
    {
      if (command != null)
        UICommandManager.Instance.SetUICommand(item, command);
    }
  }
}
