/*
 * Mini toolbar for the mesh statistics tool that keeps its handler and two text inputs; a value
 * change after disposal returns at once.
 */
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Scripting;
using OblaLio.Tools;
using OblaLio.UserInterface;

namespace OblaLio
{
  internal class AmiMeshStatisticsMiniToolbar : DynamicMiniToolbar
  {
    private readonly AmiMeshStatisticsHandler handler;
    public TextInput numElementsInput;
    public TextInput numNodesInput;
    private DynamicItemContainer container1;
    private DynamicItemContainer container2;

    public AmiMeshStatisticsMiniToolbar(AmiMeshStatisticsHandler handler)
    {
      this.handler = handler;
    }

    public override void OnValueChanged(IToolOptionsPanelInput source)
    {
      if (IsDisposed) return;
    }
  }
}
