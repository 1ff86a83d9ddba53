/*
 * Fill tool mini toolbar with two buttons, FillToolPatchBlend then FillToolTangentExtension, added
 * at construction.
 */
using System.Drawing;
using OblaLio.Api.V23.Geometry;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio
{
  internal class FillToolMiniToolbar : DynamicMiniToolbar
  {
    public FillToolMiniToolbar()
    {
        ItemContainer.AddButton("FillToolPatchBlend");
        ItemContainer.AddButton("FillToolTangentExtension");
      }     
    }
}
