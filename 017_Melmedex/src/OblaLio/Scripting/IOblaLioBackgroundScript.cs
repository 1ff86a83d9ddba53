/*
 * Background script that can return the evaluations for a given selection object.
 */
using System.Collections.Generic;

using OblaLio;

namespace OblaLio.Scripting
{
  public interface IOblaLioBackgroundScript : IBackgroundScript
  {
    ICollection<IEvaluation> GetEvaluationsFromSelection( object selection );
  }
}
