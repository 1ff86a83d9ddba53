using System.Drawing;


namespace OblaLio
{
    /// <summary>
    /// An interface that allows a command to extend the ribbon's radial menu functionality.
    /// </summary>
    public interface IRadialMenu
    {
        /// <summary>
        /// Ask the commands that implement IRadialMenu if they want to display the radial menu.
        /// Return true if at least one of the commands suppresses RockAndRoll.
        /// </summary>
        /// <returns>bool</returns>
        bool TryShowRadialMenuUsingRockerGesture();

        /// <summary>
        /// Show the radial menu, populated by the commands that implement IRadialMenu
        /// </summary>
        /// <param name="location">The location (in the client coordinate of the window) that the radial menu should appear.</param>
        /// <param name="action">Indicates if we want to immediately advance to the second radial menu</param>
        void ShowRadialMenu(Point location, RadialMenuAction action);

        /// <summary>
        /// Hide the radial menu
        /// </summary>
        void HideRadialMenu();

        /// <summary>
        /// returns true if the radial menu is visible
        /// </summary>
        bool IsRadialMenuVisible { get; }

        /// <summary>
        /// Returns whether the given point is near the center circle.  Commands might want to suppress or change
        /// the behavior of the radial menu when the mouse is near the center.
        /// </summary>
        bool IsPointInCenter(Point screenPoint);

        /// <summary>
        /// Move to the next or previous radial menu
        /// </summary>
        /// <param name="delta">The steps and direction to move from the current radial menu</param>
        void CycleRadialMenu(int delta);
    }

    /// <summary>
    /// How ShowRadialMenu moves between the first and second radial menus.
    /// </summary>
    public enum RadialMenuAction
    {
        /// <summary>
        /// Show the first radial menu unless it is already showing, in which case move to the second.
        /// </summary>
        ShowOrNext,
        ShowMenu = ShowOrNext,

        /// <summary>
        /// Move to the previous radial menu. Only has an effect if already showing.
        /// </summary>
        Previous,

        /// <summary>
        /// Show the first radial menu or immediately advance to the second.
        /// </summary>
        ForceNext,

        /// <summary>
        /// Show the radial menu centred on the given location.
        /// </summary>
        CenterMenu,
        CallbackPrevItem = Previous,
        CallbackNextItem = ForceNext,

        // The rocker gesture's spelling: show the first radial menu at the cursor, or the next
        // one if it is already showing.
        AutoFit = ShowOrNext,

        // Holding the left mouse button in a pickbox tool shows the radial menu at the cursor.
        LeftMouseHold = ShowOrNext
    }
}
