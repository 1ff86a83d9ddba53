/*
 * Adds a blocking decomposition drop-down to a tool's options panel and fills it from the
 * handler's direct mesh options. The constructor only stores the handler. AddInputControls must
 * run before the public combo field is read, since it creates the combo with its group and
 * container and selects the value matching the current mesh settings.
 */
using OblaLio;
using OblaLio.Properties;
using System.Collections.Generic;
using System.Drawing;

#nullable disable
namespace OblaLio.UserInterface
{
  internal sealed class HudAmiAddMeshToolPrimaryOptionsGroup : DynamicToolOptionsPanelGroupBuilder
  {
    private AmiAddMeshToolHandlerCombined handler;
    public IComboOption<string> hudBlockingDecompositionOverride;

    public HudAmiAddMeshToolPrimaryOptionsGroup(
      IDynamicToolOptionsPanel primaryOptionsPanel,
      AmiAddMeshToolHandlerCombined handler)
      : base(primaryOptionsPanel, new int?(), (string) null, (string) null, (Image) null)
    {
      this.handler = handler;
    }

    protected override string HeaderText => string.Empty;

    public void AddInputControls(IDynamicToolOptionsPanel primaryOptionsPanel)
    {
      IDynamicToolOptionsPanelGroup panelGroup = primaryOptionsPanel.CreateGroup(true);
      IOptionGroup optionGroup = panelGroup.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
      int default_value = 0;
      IList<string> optionStringValues = (IList<string>) new List<string>();
      // Created with an empty list and default index 0; the items are supplied right after.
      this.hudBlockingDecompositionOverride = this.CreateComboInput(optionGroup.SubItems, (OptionTextDelegate) (() => Resources.BlockingDecompositionOption), optionStringValues, (IHasIsActive) this.handler, default_value, 0);
      foreach (string decompositionValue in this.handler.DirectMeshOptionsGroup.DecompositionValues)
        this.hudBlockingDecompositionOverride.SetItems((ICollection<string>) this.handler.DirectMeshOptionsGroup.DecompositionValues, decompositionValue);
      // Settings with no decomposition fall back to NonManifoldDecomposition, and its string
      // becomes the selected value, replacing whatever the loop left selected.
      BlockingDecompositionType decompositionType = this.handler.CurrentMeshSettings.BlockingDecomposition ?? BlockingDecompositionType.NonManifoldDecomposition;
      this.hudBlockingDecompositionOverride.Value = this.handler.DirectMeshOptionsGroup.GetCurrentDecompositionString(decompositionType);
      // The container joins the new group only after the combo is filled and set.
      panelGroup.SubItems.Add((IOption) optionGroup);
    }
  }
}
