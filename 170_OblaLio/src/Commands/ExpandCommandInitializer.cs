/*
 * Provides two initializers, one building an ExpandTreeCommand and one an ExpandAllTreeCommand.
 * Each works from an evaluation, a tree view and a name that its constructor takes from resources.
 */
#region Using directives

using OblaLio;
using OblaLio.Drawing;
using OblaLio.UserInterface;

#endregion

namespace OblaLio.Commands
{
  public class ExpandCommandInitializer : CommandInitializer
  {
    private ExpandTreeCommand _command;

    public ExpandCommandInitializer(IEvaluation eval, StructureTreeView treeView)
    {
      this.Eval = eval;
      this.TreeView = treeView;
      this.Name = Properties.Resources.ExpandTreeCommandIntializerName;
    }

    public StructureTreeView TreeView { get; set; }

    public IEvaluation Eval { get; set; }

    /// <summary>
    /// Each call builds a new command from the current settable properties, so changes made after
    /// construction reach the next command, and the last command built is kept in _command.
    /// </summary>
    public override ICommand GetCommand()
    {
        _command = new ExpandTreeCommand(Eval, TreeView, this.Name);
        return _command;
    }
  }

  public class ExpandAllCommandInitializer : CommandInitializer
  {
    private ExpandAllTreeCommand _command;

    public ExpandAllCommandInitializer(IEvaluation eval, StructureTreeView treeView)
    {
      this.Eval = eval;
      this.TreeView = treeView;
      this.Name = Properties.Resources.ExpandAllTreesCommandInitializerName;
    }

    public StructureTreeView TreeView { get; set; }

    public IEvaluation Eval { get; set; }

    /// <summary>
    /// Works the same way for expand-all, replacing the kept command on each call.
    /// </summary>
    public override ICommand GetCommand()
    {
        _command = new ExpandAllTreeCommand(Eval, TreeView, this.Name);
        return _command;
    }
  }

}
