/*
 * Builds the interference tool's options panel as a single general group whose header text and
 * image come from resources and which holds one check box keyed
 * InterferenceCollapseToParentComponent with default false.
 */
#region

using OblaLio.Properties;

#endregion

namespace OblaLio.UserInterface
{
  internal class InterferenceToolOptionsPanel
  {
    private readonly DynamicToolOptionsPanelGroupBuilder group;

    public InterferenceToolOptionsPanel(IDynamicToolOptionsPanel panel)
    {
      group = new OptionsPanelGroup(panel);
    }

    private class OptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
      public OptionsPanelGroup(IDynamicToolOptionsPanel panel)
        : base(panel)
      {
        // The check box is created and added to SubItems in the constructor, so it exists as soon
        // as the group does.
        var collapseToParentComponent = CreateCheckBox("InterferenceCollapseToParentComponent", false);
        SubItems.Add(collapseToParentComponent);
      }

      protected override string HeaderText => Resources.GeneralOptionsGroup;

      protected override System.Drawing.Image HeaderImage => ImageResources.ToolOptionsHeader16;
    }
  }
}
