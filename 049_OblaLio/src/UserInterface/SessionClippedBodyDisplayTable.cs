/*
 * Keeps one ClippedDesignDisplay per drawing view, created on first demand and only for views that
 * clip, and refreshes them when the session updates. PreUpdated marks a refresh as pending, and
 * Updated clears the mark and refreshes at once. Both lookups call CheckUpdate first, so a refresh
 * still pending is run before any display is returned. A refresh disposes and drops each display
 * whose own Update reports false.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    internal sealed class SessionClippedBodyDisplayTable
    {
        public static SessionClippedBodyDisplayTable Instance => Singleton<SessionClippedBodyDisplayTable>.Instance;

        /// <summary>
        /// True between a session PreUpdated and the next Updated, or until CheckUpdate runs the
        /// refresh.
        /// </summary>
        private bool updatePending;
        private readonly Dictionary<IDrawingView, ClippedDesignDisplay> displayDictionary = new Dictionary<IDrawingView, ClippedDesignDisplay>();

        private SessionClippedBodyDisplayTable()
        {
            Session.Current.Updated += Session_Current_Updated;
            Session.Current.PreUpdated += Current_PreUpdated;
        }

        private void Current_PreUpdated(object sender, EventArgs e)
        {
            this.updatePending = true;
        }

        private void Session_Current_Updated(object sender, EventArgs e)
        {
            this.updatePending = false;
            this.Update();
        }

        internal void CheckUpdate()
        {
            if (this.updatePending)
            {
                // Cleared before refreshing so that later lookups do not repeat the same pending
                // refresh.
                this.updatePending = false;
                this.Update();
            }
        }

        public void Update()
        {
            // Failed entries are gathered first because removing from the dictionary while
            // enumerating it would throw.
            LazyList<KeyValuePair<IDrawingView, ClippedDesignDisplay>> toRemove = default;

            foreach (var pair in this.displayDictionary)
            {
                // A false result means the display can no longer serve its view, so it is unloaded
                // below.
                if (!pair.Value.Update())
                {
                    toRemove.Add(pair);
                }
            }

            foreach (var pair in toRemove)
            {
                // Unload
                pair.Value?.Dispose();
                this.displayDictionary.Remove(pair.Key);
            }
        }

        public bool TryGetDisplay(IDrawingView view, out ClippedDesignDisplay display)
        {
            this.CheckUpdate();

            if (view == null)
            {
                display = null;
                return false;
            }

            return this.displayDictionary.TryGetValue(view, out display);
        }
        
        public ClippedDesignDisplay DemandResult(IDrawingView view)
        {
            this.CheckUpdate();

            if (view == null)
            {
                return null;
            }

            // A view with no clipping boundary, no composite cross section and no broken-out
            // sections gets no display, and none is stored for it.
            if (view.BoundaryType == ClippingBoundaryType.None && !view.IsCompositeCrossSectionView && !view.HasBrokenOutSections)
            {
                return null;
            }
            
            if (!this.displayDictionary.TryGetValue(view, out var display))
            {
                // While suspended, no new display is built, but displays already stored are still
                // returned.
                if (GraphicsSceneContext.SuspendClippedBodyDisplays)
                {
                    return null;
                }

                this.displayDictionary[view] = display = new ClippedDesignDisplay(view);
            }

            return display;
        }
    }
}
