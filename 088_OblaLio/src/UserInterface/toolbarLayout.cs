using System.Collections.Generic;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
  /// <summary>
  /// Class ToolbarLayout
  /// </summary>
  public class ToolbarLayout
  {
    #region Methods

    /// <summary>
    /// Adds a button group.
    /// </summary>
    /// <param name="commands">The commands.</param>
    public void AddButtonGroup(ICollection<UICommand> commands)
    {
      groups.Add(commands);
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets the button groups.
    /// </summary>
    /// <value>The button group.</value>
    public ICollection<ICollection<UICommand>> ButtonGroups
    {
      // Returns the live list, so callers can change the groups directly.
      get { return groups; }
    }
    #endregion

    #region Fields
    private readonly List<ICollection<UICommand>> groups = new List<ICollection<UICommand>>();

    #endregion
  }
}
