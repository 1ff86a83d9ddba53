/*
 * Expands the tree node that shows an evaluation, which Apply finds by walking the view's nodes;
 * the other lifecycle steps do nothing, and no undo action is recorded.
 */
#region Using directives

using OblaLio;
using System;
using OblaLio.Drawing;
using OblaLio.UserInterface;
using OblaLio.Properties;
using System.Windows.Forms;

#endregion

namespace OblaLio.Commands
{
  public class ExpandTreeCommand : ICommand
  {
    /// <summary>
    /// Null until StartExecutableCommand sets it to a new ExpandCommandInitializer over the same
    /// evaluation and view.
    /// </summary>
    public ExpandCommandInitializer Initializer;
    public IEvaluation Eval;
    public StructureTreeView TreeView;

    public ExpandTreeCommand(IEvaluation eval, StructureTreeView treeView, string name)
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
      /// occurrence, is expanded. When Eval is not a component, the second test compares Tag with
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
                  node.Expand();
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
        return Initializer = new ExpandCommandInitializer(Eval, TreeView);
    }

    public IHasExecutableCommand GetExecutableCommand()
    {
        return Initializer;
    }
  }
}
