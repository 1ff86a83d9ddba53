/*
 * A disposable, renderable puller that exposes a list of interaction handles and a selected
 * handle. It returns commands for a pull by distance and for a pull up to a target. StartPull,
 * Pull, EndPull and PullCompleted each take the handle concerned, and Action reports the kind of
 * pull.
 */
using System;
using System.Collections.Generic;
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    interface IPuller : ICustomRender, IDisposable
    {
        List<IInteractionHandler> Handles { get; }

        IInteractionHandler SelectedHandle { get; }

        string Text { get; }

        void SetupHandles();

        void Activate();

        bool IgnorePreselection { get; }

        void StartPull(IInteractionHandler handle);

        ICommand Pull(IInteractionHandler handle, double distance, PullResults pullResults);

        void EndPull(IInteractionHandler handle);

        void PullCompleted(IInteractionHandler handle);

        bool AllowRulerDimensions { get; }

        void UpdateDimensioningScheme();

        bool IsValidPullUpToTarget(IEvaluation target);

        /// <summary>
        /// Success comes back as the bool result, and the command comes back through the out
        /// parameter.
        /// </summary>
        bool TryPullUpTo(IInteractionHandler handle, IEvaluation target, PullResults pullResults, out ICommand command);

        bool IsFullPullEnabled { get; }

        bool TryFullPull();

        PullAction Action { get; }

        bool IsDisposed { get; }
    }
}
