/*
 * A single shared manager that builds and shows the radial menu pages for the active window. Each
 * fresh opening discards the old page list and collects, in order, a page for a preselected edge,
 * pages from the active tool, the tool page and, unless embedded or showing special results, the
 * split window page. Handlers of RadialMenuOpening may then insert pages through InsertPage. The
 * first page is shown, and repeated show requests at the same spot cycle through the list, with
 * currPageIndex tracking which page is up and -1 meaning none.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Collections;

namespace OblaLio
{
    public class RadialMenuManager
    {
        private bool isTouchActive;
        public bool IsTouchActive { get { return isTouchActive; } }

        private Point menuLocation = Point.Empty;
        private List<IRadialMenuPage> pages = new List<IRadialMenuPage>();
        /// <summary>
        /// -1 means no page is current; GetCurrentPage and CycleRadialMenu return early on it.
        /// </summary>
        private int currPageIndex = -1;
        /// <summary>
        /// Pages inserted through InsertPage, kept so they can be disposed when the next opening
        /// rebuilds the list.
        /// </summary>
        private List<SimpleRadialMenuPage> apiAddedPages = new List<SimpleRadialMenuPage>();

        private IRadialMenuPage toolPage;
        private IRadialMenuPage windowPage;
        private EdgeRadialMenuPage edgePage;

        /// <summary>
        /// Private so that the only instance comes from Singleton&lt;RadialMenuManager&gt;.
        /// </summary>
        private RadialMenuManager()
        {
        }

        public static RadialMenuManager Instance
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return Singleton<RadialMenuManager>.Instance;
            }
        }

        public void ShowRadialMenu(Point location, RadialMenuAction action)
        {
            switch (action)
            {
                case RadialMenuAction.ShowOrNext:
                    DoShowOrNext(location);
                    break;
                case RadialMenuAction.CallbackPrevItem:
                    CycleRadialMenu(-1);
                    break;
                case RadialMenuAction.CallbackNextItem:
                    CycleRadialMenu(1);
                    break;
                default:
                    break;
            }
        }

        //Return true if the menu was visible before closing
        public bool HideRadialMenu()
        {
            IRadialMenuPage currPage = GetCurrentPage();
            if (currPage != null)
            {
                // Visibility is read before Hide, so the result tells whether a visible menu was
                // actually closed; HandleEscape passes this on.
                bool retVal = currPage.Visible;
                currPage.Hide();
                return retVal;
            }
            return false;
        }

        public bool IsRadialMenuVisible
        {
            get
            {
                IRadialMenuPage currPage = GetCurrentPage();
                return (currPage != null && currPage.Visible);
            }
        }

        public bool IsPointInCenter(Point screenPoint)
        {
            IRadialMenuPage currPage = GetCurrentPage();
            if (currPage != null)
                return currPage.IsPointInCenter(screenPoint, true);

            return false;
        }

        public bool HandleEscape()
        {
            return HideRadialMenu();
        }

        private void DoShowOrNext(Point location)
        {
            IRadialMenuPage currPage = GetCurrentPage();

            if (currPage == null) // nothing showing
            {
                ShowFirstRadialMenu(location);
            }
            else if (currPage.Visible) // menu is showing
            {
                // A request within DragThreshold of the last menu location on both axes moves to
                // the next page. For example, with the menu at (100,100), a request at (103,98)
                // and a threshold of 4, the differences are 3 and 2, so the menu cycles.
                if (SameLocationWithTolerance(menuLocation, location, ApplicationSettings.Default.DragThreshold))
                {
                    // mouse located in same place
                    CycleRadialMenu(1);
                }
                else
                {
                    // mouse moved, start everything over and decide page again
                    ShowFirstRadialMenu(location);
                }
            }
            else // no menu showing
            {
                ShowFirstRadialMenu(location);
            }
        }

        private bool SameLocationWithTolerance(Point point1, Point point2, int tolerance)
        {
            return Math.Abs(point1.X - point2.X) <= tolerance && Math.Abs(point1.Y - point2.Y) <= tolerance;
        }

        private void ShowFirstRadialMenu(Point location)
        {
            //First clear the last shown window's menu
            IRadialMenuPage currPage = GetCurrentPage();
            if (currPage != null)
                currPage.Hide();

            pages.Clear();
            // The index is reset together with the list, so if no window is active the manager is
            // left with no current page.
            currPageIndex = -1;

            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;

            menuLocation = location;

            //Add menus from preselection
            pages.AddRange(AddMenusFromPreselection(window));

            //Add menus from context
            IRadialMenuProvider contextPages = window.ActiveTool as IRadialMenuProvider;
            if (contextPages != null)
                pages.AddRange(contextPages.GetPages());

            // The tool and window pages are created once and reused across openings, unlike the
            // edge page and inserted pages.
            if (toolPage == null)
                toolPage = new ToolRadialMenuPage();
            pages.Add(toolPage);

            if (windowPage == null)
                windowPage = new SplitWindowRadialMenuPage();
            if (!ApplicationHelper.Instance.IsEmbedded && !ApplicationHelper.Instance.SpecialResultsActive)
                pages.Add( windowPage );

            //Add menus from APIs
            foreach (var addedPage in apiAddedPages)
            {
                // Pages inserted during the previous opening are disposed here; they were already
                // dropped from pages when it was cleared above.
                addedPage.Dispose();
            }
            apiAddedPages.Clear();
            OnRadialMenuOpening(new MenuEventArgs());

            if (pages.Count > 0)
            {
                var view = InteractionWindow.ActiveWindow.ActiveView;
                // Touch mode needs the multi-touch setting and either touch or pen activity on the
                // active view.
                isTouchActive = GraphicsSceneContext.IsMultiTouchAlternative && (view.IsTouchActive || view.IsPenActive);

                // The first page is shown: an inserted page if a handler added one at index 0, otherwise
                // preselection, context, then tool pages in that order.
                pages[0].ShowAnimated(ApplicationHelper.Instance.MainForm, menuLocation, true);
                window.ActiveView.Capture = false;
                currPageIndex = 0;
            }
        }
        /// <summary>
        /// The index must lie between 0 and pages.Count, as List.Insert requires. The page lives
        /// only until the next opening, which clears the list and disposes it.
        /// </summary>
        public void InsertPage(int index, IList<UICommand> commands)
        {
            var page = new SimpleRadialMenuPage(commands, false);
            // Insertion at index 0 makes this page the first one shown when called from
            // RadialMenuOpening.
            pages.Insert(index, page);
            apiAddedPages.Add(page);
        }


        /// <summary>
        /// Switch to the next or previous menu page
        /// </summary>
        /// <param name="delta">From current location to switch. If positive, will increment in a circular fashion, otherwise it's a decrement</param>
        public void CycleRadialMenu(int delta)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;

            if (currPageIndex == -1)
                return;

            if (pages.Count < 2)
                return;

            // The C# remainder keeps the sign of the dividend, so a negative result is shifted
            // back into range: with 3 pages, index 0 and delta -1, (0 - 1) % 3 is -1, corrected to
            // 2.
            int newIndex = (currPageIndex + delta) % pages.Count;
            if (newIndex < 0)
                newIndex += pages.Count;

            //Hide the current menu
            pages[currPageIndex].Hide();

            //Show the next menu
            pages[newIndex].ShowAnimated(window.ActiveView.Host.Control, menuLocation, false);
            // The new page was shown without animation and owned by the view's host control,
            // unlike the animated first page, which is owned by the main form.
            currPageIndex = newIndex;
        }

        private IRadialMenuPage GetCurrentPage()
        {
            if (currPageIndex == -1)
                return null;
            if (pages.Count == 0)
                return null;

            return pages[currPageIndex];
        }

        private ICollection<IRadialMenuPage> AddMenusFromPreselection(IInteractionWindow window)
        {
            var newPages = new LazyList<IRadialMenuPage>();
            INominalEdge nomEdge = window.RootContext.Preselection as INominalEdge;
            if (nomEdge != null)
            {
                // Any earlier edge page is disposed before a new one is made for the currently
                // preselected edge, so this field holds at most one.
                if (edgePage != null)
                {
                    edgePage.Dispose();
                    edgePage = null;
                }
                edgePage = new EdgeRadialMenuPage( window, nomEdge );
                newPages.Add(edgePage);
            }
            return newPages.List;
        }

        public event MenuEventHandler RadialMenuOpening;

        protected virtual void OnRadialMenuOpening(MenuEventArgs e)
        {
            if (RadialMenuOpening != null)
            {
                RadialMenuOpening(this, e);
            }
        }
    }
}
