/*
 * Replay parameter button that reports a System.Type, refreshes from block views and can be
 * expanded.
 */
using System;
using System.Collections.Generic;
using OblaLio.Scripting;
using Type = System.Type;

namespace OblaLio.UserInterface
{
    public interface IReplayParameterButton
    {
        Type Type { get; }
        void Update(IList<IFeatureTrackBlockViewBase> blocks);
        void SetExpanded(bool value);
    }
}
