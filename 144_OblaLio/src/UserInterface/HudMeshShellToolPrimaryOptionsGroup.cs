/*
 * Adds the shell tool's primary options to the tool options panel: one horizontal group holding a
 * single numeric text input for shell thickness. The constructor keeps the handler, and
 * AddInputControls builds the controls and stores the created input on that handler as its
 * ShellThickness.
 */
namespace OblaLio.UserInterface
{
  using System;
  using OblaLio.Drawing;
  using OblaLio.Modeler;
  using OblaLio.Properties;

  /// <summary>
  /// A <see cref="DynamicToolOptionsPanelGroupBuilder" /> implementation for the shell tool.
  /// </summary>
  internal sealed class HudMeshShellToolPrimaryOptionsGroup : DynamicToolOptionsPanelGroupBuilder
  {
    /// <summary>
    /// Receives the thickness input created in AddInputControls.
    /// </summary>
    private readonly MeshShellHandler _handler;

    public HudMeshShellToolPrimaryOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel, MeshShellHandler handler)
      : base(extendedOptionsPanel, null, null, null, null)
    {
      _handler = handler;
    }

    /// <inheritdoc />
    protected override string HeaderText
    {
      get { return string.Empty; }
    }

    public void AddInputControls(IDynamicToolOptionsPanel primaryOptionsPanel)
    {
      IDynamicToolOptionsPanelGroup optionsPanelGroup = primaryOptionsPanel.CreateGroup();
      IOptionGroup optionGroup = optionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Horizontal);

      // Position counter for inputs in the row; the thickness input gets index 0.
      int cur = 0;
      this._handler.ShellThickness = CreateTextInputWithDefault(optionGroup.SubItems, OptionValueType.Double, () => Resources.AdditiveMfgShellThickness, this._handler, cur++);

      // The horizontal row is added to the panel group only after its input is in place.
      optionsPanelGroup.SubItems.Add(optionGroup);
    }
  }
}
