/*
 * Adds no members to MelmedexOptionItemsControl and is marked obsolete.
 */
namespace Melmedex.Toolkit.Wpf.Views.Controls
{

  [System.Obsolete("This type is depreciated. Use MelmedexOptionItemsControl instead")]
  public class MelmedexOptionsControl : MelmedexOptionItemsControl
  {
  }
}
