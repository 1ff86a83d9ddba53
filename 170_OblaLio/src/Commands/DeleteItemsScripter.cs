/*
 * Holds the evaluations to delete by keeping the given collection reference, and always reports
 * false for AddToPreScript.
 */
#region Using directives

using OblaLio;
using OblaLio.UserInterface;
using System.Collections.Generic;
using OblaLio.Sketch;

#endregion

namespace OblaLio.Commands
{
  public class DeleteItemsScripter : ScripterBase, ISketchCommandInitializer
  {
    public DeleteItemsScripter(ICollection<IEvaluation> evals)
    {
      this.Evals = evals;
    }

    public ICollection<IEvaluation> Evals { get; }
    public bool AddToPreScript => false;
  }

}
