/*
 * Builds selected graphics for a scene from evaluations mapped to their selection type, plus one
 * preselected evaluation.
 */
using DxWrapper;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    public interface IBuildSelectedGraphics 
    {
        ISelectedGraphics BuildGraphics(Dictionary<IEvaluation, SelectionType> evals, IEvaluation preselection, GraphicsScene scene);
    }
}
