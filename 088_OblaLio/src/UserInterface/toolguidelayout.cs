using System.Collections.Generic;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
  #region Class ToolGuideLayout

  /// <summary>
  /// Specifies the contents and layout of a tool guide.
  /// </summary>
  public class ToolGuideLayout
  {
    #region Methods

    /// <summary>
    /// Builds tool guide buttons, according to the <paramref name="dialog"/>.
    /// </summary>
    public void CreateButtons(IToolGuideDialog dialog)
    {
      foreach (var group in groups)
      {
        var nCmds = group.Commands.Count;
        var nCols = group.ColumnsCount;
        // Rounds up so a partial last row still gets a row, for example 7 commands in 3 columns
        // give 3 rows; a column count of zero throws.
        var nRows = (nCmds / nCols) + ((nCmds % nCols > 0) ? 1 : 0);

        foreach (var cmd in group.Commands)
        {
          // API commands are set not to use update state before their buttons are created.
          if (cmd.IsApiCommand)
            cmd.UsesUpdateState = false;
        }

        dialog.AddButtonGroup(group.Commands, nCols, nRows);
      }
    }

    /// <summary>
    /// Adds a group of buttons to the tool gude.
    /// </summary>
    /// <param name="nColumns">The number of global columns that should be included in the button group.</param>
    /// <param name="commands">The commands to create buttons for.</param>
    public void AddButtonGroup(int nColumns, ICollection<UICommand> commands)
    {
      // Groups are laid out later, in the order they were added.
      groups.Add(new ButtonGroup { ColumnsCount = nColumns, Commands = commands, });
    }

    #endregion

    #region Fields

    private struct ButtonGroup
    {
      public int ColumnsCount;
      public ICollection<UICommand> Commands;
    };

    private readonly List<ButtonGroup> groups = new List<ButtonGroup>();
    #endregion
  }

  #endregion
}
