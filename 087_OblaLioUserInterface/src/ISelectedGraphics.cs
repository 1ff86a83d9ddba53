/*
 * Draws selection graphics for a scene from evaluations mapped to their selection types plus one
 * preselection; it is disposable and carries a flag saying whether it needs updating.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    public interface ISelectedGraphics : IDisposable
    {
        void Draw(GraphicsScene scene, Dictionary<IEvaluation, SelectionType> evals, IEvaluation preselection);

        bool NeedUpdate { get; set; }
    }
}
