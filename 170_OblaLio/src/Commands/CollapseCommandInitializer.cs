/*
 * Builds a CollapseTreeCommand from the evaluation and tree view, using a name that the
 * constructor takes from resources.
 */
using OblaLio;
using OblaLio.Drawing;
using OblaLio.Properties;
using OblaLio.UserInterface;
using OblaLio.Annotations;

namespace OblaLio.Commands
{
  public class CollapseCommandInitializer : CommandInitializer
  {
    private CollapseTreeCommand _command;

    public CollapseCommandInitializer(IEvaluation eval, StructureTreeView treeView)
    {
      this.Eval = eval;
      this.TreeView = treeView;
      this.Name = Resources.CollapseTreeCommandInitializerName;
    }

    public StructureTreeView TreeView { get; set; }

    public IEvaluation Eval { get; set; }

    /// <summary>
    /// Each call makes a new command from the current property values, so settings changed after
    /// construction reach the next command.
    /// </summary>
    public override ICommand GetCommand()
    {
        _command = new CollapseTreeCommand(Eval, TreeView, this.Name);
        return _command;
    }
  }
}
