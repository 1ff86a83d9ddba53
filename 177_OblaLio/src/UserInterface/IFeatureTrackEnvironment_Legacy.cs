/*
 * Exposes an IReplayBlockManager alongside the same editor, interpreter and disposal contracts
 * that IFeatureTrackEnvironment inherits.
 */
using System;

namespace OblaLio.UserInterface
{
    public interface IFeatureTrackEnvironment_Legacy : IScriptEditorEnvironment, IScriptEnvironment, IScriptEnvironmentBase, IDisposable
    {
        IReplayBlockManager ReplayBlockManager { get; }
    }
}
