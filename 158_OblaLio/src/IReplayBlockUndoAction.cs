/*
 * An undo action that carries a feature-track block, its title and an error hook.
 */
using System;


namespace OblaLio
{
    public interface IReplayBlockUndoAction : IUndoAction
    {
        OblaLio.Scripting.IFeatureTrackBlockViewBase Block { get; }
        String BlockTitle { get; }
        void OnError();
    }
}
