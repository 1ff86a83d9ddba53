/*
 * Places floating buttons next to a datum in the active view. BaseDatumDialog follows one datum
 * and positions itself at a corner of that datum's extent in the view. It hides when the datum is
 * deleted, hidden or has an empty extent, and recalculates only when the extent or plane changes.
 * MirrorDatumDialog shows a single MaintainMirror command button beside the first mirror datum of
 * the current selection. Both the datum's visibility and whether mirroring is enabled are cached
 * against the session update state, so each is recomputed once per session change.
 */
using System;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.SessionCore;
using OblaLio.UICommands;

namespace OblaLio.UserInterface.DxUI
{
    internal abstract class BaseDatumDialog : PlaneStalkerDialog
    {
        private IDatum datum;
        private BoxUV datumExtent;
        private IPlane datumPlane;
        private bool datumIsVisible;
        private SessionUpdateState sessionUpdateState = SessionUpdateState.Empty;

        public BaseDatumDialog(IInteractionWindow window, GraphicsScene view) : base(window, view)
        {
        }

        protected IDatum Datum
        {
            get
            {
                // A datum that is not visible reads as null, so subclasses treat a hidden datum
                // the same as no datum.
                if (!DatumIsVisible)
                    return null;
                return datum;
            }
            set
            {
                // Resetting the cached state to Empty makes the next visibility read recompute for
                // the new datum whenever the session state differs from Empty.
                sessionUpdateState = SessionUpdateState.Empty;
                datum = value;
            }
        }

        private bool DatumIsVisible
        {
            get
            {
                if (Session.Current.CurrentSessionUpdateState == sessionUpdateState)
                    return datumIsVisible;

                sessionUpdateState = Session.Current.CurrentSessionUpdateState;
                // A null or deleted datum counts as visible, so the dialog's own Visible is not
                // suppressed by it; CalcLocation and DoRenderUpdate handle those cases.
                if (datum == null || datum.IsDeleted)
                    datumIsVisible = true;
                else
                    datumIsVisible = AppearanceHelper.IsVisible(datum, View as IHasVisualOverride);

                return datumIsVisible;
            }
        }

        protected override void DoRenderUpdate()
        {
            if (View == null || datum == null)
                return;

            if (datum.IsDeleted)
            {
                datum = null;
                ResetLocation(false);
                return;
            }

            // The location is recalculated only when the extent or plane differs from the values
            // stored by the last CalcLocation.
            if (datumExtent != View.GetExtent(datum) || datumPlane != datum.Plane)
                CalcLocation();
        }

        public override bool Visible
        {
            get
            {
                return base.Visible && DatumIsVisible;
            }
        }

        protected override void CalcLocation()
        {
            if (View == null || datum == null)
            {
                ResetLocation(false);
                Visible = false;
                return;
            }

            if (datum.IsDeleted)
            {
                datum = null;
                ResetLocation(false);
                Visible = false;
                return;
            }

            datumExtent = View.GetExtent(datum);
            datumPlane = datum.Plane;
            // Hidden on an empty extent, but the extent and plane stay cached, so DoRenderUpdate
            // does not recalculate until one of them changes.
            if (datumExtent.IsEmpty)
            {
                Visible = false;
                return;
            }
            Visible = true;

            CalcLocation(datumExtent, datumPlane, ButtonPlacement.BoundToCorner);
        }
    }

    internal class MirrorDatumDialog : BaseDatumDialog
    {
        private readonly UICommand command;

        public MirrorDatumDialog(IInteractionWindow window, string name)
            : base(window, window.ActiveView)
        {
            Name = name;
            command = UICommandManager.Instance.GetUICommand("MaintainMirror");
            AddButton(command, ToolOptionButtonSize.Small, false);
            Visible = false;
            // The dialog starts hidden and computes its initial placement once at construction.
            ViewLocationOrSizeChanged(this, EventArgs.Empty);
        }

        protected override void ActiveViewChanged(object sender, ValueChangedEventArgs<GraphicsScene> e)
        {
            base.ActiveViewChanged(sender, e);
            // Shown only outside the mirror tool and while the window's mirror datum display holds
            // at least one datum; otherwise hidden.
            if (View != null && !View.HostWindow.InMirrorTool && View.HostWindow.MirrorDatumDisplay != null && View.HostWindow.MirrorDatumDisplay.MirrorDatums.Count > 0)
                Visible = true;
            else
                Visible = false;
        }

        protected override void ActiveToolChanged(object sender, ToolChangedEventArgs e)
        {
            base.ActiveToolChanged(sender, e);
            if (View != null && !View.HostWindow.InMirrorTool && View.HostWindow.MirrorDatumDisplay != null && View.HostWindow.MirrorDatumDisplay.MirrorDatums.Count > 0)
            {
                Visible = true;
                CalcLocation();
            }
            else
                Visible = false;
        }

        private SessionUpdateState lastSessionUpdateState;
        /// <summary>
        /// Null means not yet computed for the current session state.
        /// </summary>
        private bool? isMirrorEnabled;

        private void Update()
        {
            isMirrorEnabled = null;
        }

        private void CheckUpdate()
        {
            var state = Session.Current.CurrentSessionUpdateState;
            if (state != lastSessionUpdateState)
            {
                Update();
                lastSessionUpdateState = state;
            }
        }

        private bool IsMirrorEnabled
        {
            get
            {
                CheckUpdate();
                // Computed at most once per session update state; CheckUpdate clears the cache
                // whenever the state changes.
                if (isMirrorEnabled == null)
                    isMirrorEnabled = MirrorDatumDisplay.IsMirrorEnabledInWindow(Window);
                return (bool)isMirrorEnabled;
            }
        }

        protected override void window_SelectionChanged(object sender, EventArgs e)
        {
            if (View == null || !IsMirrorEnabled || View.HostWindow.InMirrorTool)
            {
                Visible = false;
                return;
            }

            // The mirror datums are refreshed for the new selection before their count is checked.
            View.HostWindow.MirrorDatumDisplay.UpdateMirrorDatums();
            if (View.HostWindow.MirrorDatumDisplay.MirrorDatums.Count > 0)
            {
                ModificationOptions mods = View.HostWindow.RootContext.ModificationOptions;
                // When no datum was shown before, including a hidden one, and maintaining mirror
                // relationships is off, the option is toggled on the root context.
                if (Datum == null && !mods.MaintainMirrorRelationships)
                {
                    mods = mods.GetToggledMirror();
                    View.HostWindow.RootContext.ModificationOptions = mods;
                }
                // Only the first mirror datum anchors the dialog.
                Datum = CollectionHelper.GetFirstMember(View.HostWindow.MirrorDatumDisplay.MirrorDatums);
                Visible = true;
                CalcLocation();
            }
            else
            {
                Datum = null;
                Visible = false;
            }
        }
    }
}
