using System.Drawing;
using OblaLio.Geometry;
using OblaLio.Properties;
using Color=OblaLio.Api.V231.Color;

namespace OblaLio
{
  internal class FillToolMiniToolbar : DynamicMiniToolbar
  {
    /// <summary>
    /// The two strings are command names, and the buttons appear in the order they are added.
    /// </summary>
    public FillToolMiniToolbar()
    {
        ItemContainer.AddButton("FillToolPatchBlend");
        ItemContainer.AddButton("FillToolTangentExtension");
      }     
    }
}
