/*
 * Drives an interrupt control that appears while the session runs an interruptible operation and,
 * when used, asks the running work to stop. The constructor looks up the Interrupt UI command and
 * subscribes to the session's begin and end events, which switch Enabled on and off and with it
 * the show and hide notifications. Dispose removes those subscriptions. Execute does nothing
 * unless Enabled is set; otherwise it sends abort signals to the modelers, the session, meshing
 * when that integration is on, and scripting.
 */
using System;
using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.Modeler;
using OblaLio.UICommands;
using RalvoLio.ViewModels.Generic;
using RalvoLio.ViewModels;

namespace OblaLio.ViewModels
{
    internal class InterrupterViewModel : OblaLio.ViewModels.Generic.BaseThreadedViewModel, RalvoLio.ViewModels.IInterrupterViewModel
    {
        private readonly IAppearanceManagerViewModel appearance;

        static InterrupterViewModel()
        {
        }

        /// <summary>
        /// Subscribes to the session singleton; the matching unsubscribe in Dispose is needed,
        /// since an event subscription keeps this view model reachable from Session.Current.
        /// </summary>
        public InterrupterViewModel(IThreadedUIContext context) : base(context)
        {
            _interrupt = UICommandManager.Instance.GetUICommand("Interrupt");
            Interrupt = CommandViewModel.Create(_interrupt, null);
            Session.Current.BeginInterruptibleOperation += Current_BeginInterruptibleOperation;
            Session.Current.EndInterruptibleOperation += Current_EndInterruptibleOperation;
        }

        private AppearanceSkinKey _SkinId;
        public AppearanceSkinKey SkinId
        {
            get { return _SkinId; }
            set
            {
                if (_SkinId != value)
                {
                    _SkinId = value;
                    Notify("SkinId");
                }
            }
        }

        private UICommand _interrupt;
        private ICommandViewModel _Interrupt;
        public ICommandViewModel Interrupt
        {
            get { return _Interrupt; }
            set
            {
                if (_Interrupt != value)
                {
                    _Interrupt = value;
                    Notify("Interrupt");
                }
            }
        }

        private bool _Enabled;
        public bool Enabled
        {
            get { return _Enabled; }
            set
            {
                // Only a real change acts: the show or hide notification is raised first, then the
                // property notification, so setting the same value twice does nothing.
                if (Enabled != value)
                {
                    _Enabled = value;

                    if (value)
                        NotifyShow();
                    else
                        NotifyHide();

                    Notify("Enabled");
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // Unsubscribes only on explicit disposal, after the base cleanup has run.
            if (disposing)
            {
                Session.Current.BeginInterruptibleOperation -= Current_BeginInterruptibleOperation;
                Session.Current.EndInterruptibleOperation -= Current_EndInterruptibleOperation;
            }
        }

        private void Current_BeginInterruptibleOperation(object sender, EventArgs e)
        {
            // When embedded with the embedded window hidden, the begin event is ignored and
            // Enabled keeps its previous value.
            if (ApplicationHelper.Instance.IsEmbedded && !FullEmbedding.EmbeddedWindowVisible)
            {
                return;
            }
            Enabled = true;
        }

        private void Current_EndInterruptibleOperation(object sender, EventArgs e)
        {
            Enabled = false;
        }

        public void Execute()
        {
            if (!Enabled)
                return;
            // Abort signals go out in a fixed order: geometry modeler, mesh modeler, session
            // interrupt, then meshing if that integration is on.
            DefaultModeler.Modeler.SignalAbort();
            DefaultModeler.MeshModeler.SignalAbort();
            Session.Current.Interrupt();
            if(IncubatorOptions.MelmedexMeshingIntegration)
                AmiMeshHelper.StopMeshing();
            // Any exception from the script abort is swallowed, so Execute returns normally after
            // the other signals have been sent.
            try
            {
                ScriptHelper.SignalAbort();
            }
            catch { }
        }
    }
}
