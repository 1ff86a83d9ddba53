using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// %Command to perform a Zoom Extents in the viewport window.
    /// </summary>
    /// <category>Window Commands</category>
	/// <intellisense>
    /// <category>Window Commands</category>
	/// <summary>
	/// Provides facilities to  perform a zoom extents in a viewport window.
	/// </summary>
    /// <remarks>
    /// <see cref="ZoomExtents"/>
    /// </remarks>
    /// </intellisense>
    [Command(ModifiesDocument = false)]
    public sealed class ZoomExtents : WindowCommand, ICommand
    {
        private readonly bool allViews;
        private readonly bool useSelection;
        private readonly bool animate;

        /// <summary>
        /// By default the active view zooms, animated, to fit the selection.
        /// </summary>
        public static bool Execute(IInteractionWindow window, bool allViews = false, bool useSelection = true, bool animate = true)
        {
            return UserInterface.Session.Current.ExecuteCommand(new ZoomExtents(window, allViews, useSelection, animate));
        }

        public ZoomExtents(IInteractionWindow window, bool allViews, bool useSelection, bool animate)
            : base(window)
        {
            this.allViews = allViews;
            this.useSelection = useSelection;
            this.animate = animate;
        }

        #region ICommand Members

        public string Name { get { return Properties.Resources.AutoscaleCommandName; } }

        public void Prepare()
        {
        }

        public void Apply()
        {
            // The heavy-update hint is held only while zooming and is restored afterwards.
            using (new SetFlag(UndoManagerBase.Instance.HintHeavyUpdate, true, true))
            {
                if (allViews)
                {
                    // Zooming the whole window also sets a sticky zoom-extents state, unless
                    // legacy behaviour 1.119 is in force.
                    Window.ZoomExtents(animate, useSelection, true); 
                    if (!LegacyBehavior.IsLegacy(1.119))
                       Window.KeepZoomExtents(true);
                }
                else
                {
                    // Without allViews, only the selected view is zoomed and marked to keep its
                    // extents.
                    var scene = Window.SelectedView;
                    scene.ZoomExtents(animate, useSelection, true);
                    if (!LegacyBehavior.IsLegacy(1.119))
                       scene.KeepZoomExtents = true;
                }
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        #endregion
    }

}
