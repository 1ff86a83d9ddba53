/*
 * Collapses the tree node that shows an evaluation, which Apply finds by walking the view's nodes;
 * the other lifecycle steps do nothing, and no undo action is recorded.
 */
using OblaLio;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
  public class CollapseTreeCommand : ICommand
  {
    public CollapseCommandInitializer Initializer;
    public IEvaluation Eval;
    public StructureTreeView TreeView;

    public CollapseTreeCommand(IEvaluation eval, StructureTreeView treeView, string name)
    {
        Eval = eval;
        TreeView = treeView;
        Name = name;
    }

    public string Name { get; }

    public void Prepare()
    {
    }

      /// <summary>
      /// Only the first node whose Tag equals the evaluation, or equals a component's source
      /// occurrence, is collapsed. When Eval is not a component, the second test compares Tag with
      /// null. With no match, nothing changes.
      /// </summary>
      public void Apply()
      {
          IComponent component = Eval as IComponent;
          object eval = Eval;
          foreach (var node in TreeView.WalkNodes())
          {
              if (object.Equals(node.Tag, eval) || object.Equals(node.Tag, component?.SourceOccurrence))
              {
                  node.Collapse();
                  return;
              }
          }
      }

    public void Complete()
    {
    }

    public void Finally(bool succeeded)
    {
    }

    /// <summary>
    /// Never assigned, so it always reads false.
    /// </summary>
    public bool IsAborted { get; }

    public IHasExecutableCommand StartExecutableCommand()
    {
        return Initializer = new CollapseCommandInitializer(Eval, TreeView);
    }

    public IHasExecutableCommand GetExecutableCommand()
    {
        return Initializer;
    }
  }
}
