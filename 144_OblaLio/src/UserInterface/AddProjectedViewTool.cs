/*
 * An interactive tool for adding projected views on a drawing sheet. It delegates mouse work,
 * hints, selection filtering and properties to an AddProjectedViewHandler created with it.
 * Enabling the tool turns on the handler, pushes it as a selection post filter and registers
 * handlers for the EndProjectedViewChain command; disabling reverses these steps and disposes the
 * current projection driver. Each read of MiniToolbarInstance disposes the previous driver and
 * builds a fresh driver and mini toolbar bound to the handler's properties. The tool can be
 * enabled only while the active window shows a live sheet with a visible view.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using OblaLio.Drawing;
using DevComponents.DotNetBar;

using Command = OblaLio.UICommands.UICommand;
using OblaLio.UICommands;
using OblaLio.Collections;
using ExecuteSetterDelegateListCommand = OblaLio.Commands.ExecuteSetterDelegateListCommand;

namespace OblaLio.UserInterface
{
    public class AddProjectedViewTool : WindowTool, IContextMenu, ICustomSelection, IHasToolProperties, IMiniToolbar, IHasToolHints
    {

        /// <summary>
        /// Create request for handing various mouse events (e.g. select, move, click, etc.)
        /// </summary>
        /// <param name="window">the interactionWindow</param>
        public AddProjectedViewTool(IInteractionWindow window)
            : base(window)
        {
            // The handler is created once here and never replaced, so every interface member below
            // forwards to the same handler.
            handler = new AddProjectedViewHandler(window, this);
        }

        #region Implementation of IHasToolHints

        string IHasToolHints.Hint
        {
            get
            {
                if (this.handler == null)
                    return string.Empty;
                return ((IHasToolHints)this.handler).Hint;
            }
        }

        #endregion

        public static bool CanBeInvoked
        {
            get
            {
                IDrawingSheet drawingSheet = DrawingWindowHelper.TryGetSheet(InteractionWindow.ActiveWindow);
                if (drawingSheet == null || drawingSheet.IsDeleted)
                    return false;
                // Returns true as soon as the sheet yields one visible view; the loop body returns
                // on the first item.
                foreach (var drawingView in drawingSheet.VisibleViews)
                {
                    return true;
                }
                return false;
            }
        }

        #region Implementation of Tool

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ITool"/> is enabled.
        /// </summary>
        /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Ignoring unchanged values keeps the post-filter push and pop paired; a second
                // enable would otherwise push the handler twice.
                if (value == IsEnabled)
                    return;
                // can only set to true if there is the appropriate context
                if (value && !CanBeInvoked)
                    return;
                // Enabling that fails the CanBeInvoked check has already returned above, so the
                // tool silently stays disabled.
                base.IsEnabled = value;
                this.EnableHandler(value);

                // The same flag registers or removes the command handlers, so
                // EndProjectedViewChain responds only while the tool is enabled.
                UICommandHelper.SetCommandHandlers("EndProjectedViewChain", endProjectedViewChainCommand_Execute, endProjectedViewChainCommand_Update, value);
                if (!value)
                {
                    // Disabling drops the mini toolbar's driver; a later read of
                    // MiniToolbarInstance creates a new one.
                    if (drawingViewProjectedDriver != null)
                    {
                        drawingViewProjectedDriver.Dispose();
                        drawingViewProjectedDriver = null;
                    }
                }
            }
        }
        #endregion Implementation of Tool   

        private void EnableHandler(bool enable)
        {
            base.EnableHandler(this.handler, enable);
            if (enable)
            {
                // While the tool is enabled, the handler sits on the window's selection
                // post-filter stack; disabling pops it again.
                this.Window.PushSelectionPostFilter(this.handler, true);
            }
            else
            {
                this.Window.PopSelectionPostFilter(this.handler, true);
            }
        }

        #region IContextMenu Members

        /// <summary>   Menu opening. </summary>
        /// <param name="e">    Menu event information. </param>
        public virtual void MenuOpening(MenuEventArgs e)
        {
            int i = 0;
            // Inserts the EndProjectedViewChain item and a separator at positions zero and one of
            // the context menu.
            e.InsertMenuItem(i++, "EndProjectedViewChain");
            e.InsertMenuSeparator(i++);
        }

        #endregion

        /// <summary>
        /// Ending the chain is enabled only while the handler reports that it is clicked.
        /// </summary>
        private void endProjectedViewChainCommand_Update(object sender, EventArgs e)
        {
            (sender as UICommand).Enabled = this.handler != null && handler.IsClicked;
        }

        private void endProjectedViewChainCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Ending the chain is done by aborting the handler's current mouse operation.
            if (this.handler != null)
            {
                ((AbstractInteractionHandler)this.handler).AbortMouseOperation();
            }
        }

        #region Implementation of ICustomSelection
        public bool? IsSelectionAllowed(CustomSelectionType customSelectionType)
        {
            // With no handler, null is returned so that no choice is made either way about
            // selection.
            return this.handler == null ? (bool?)null : this.handler.IsSelectionAllowed(customSelectionType);
        }
        #endregion

        #region IHasToolProperties Members

        DynamicPropertyList[] IHasToolProperties.Properties
        {
            // A single-element array wrapping the handler's property list, or the shared empty
            // array when there is none.
            get { return this.handler != null && this.handler.Properties != null ? new[] { this.handler.Properties } : Collections.EmptyArray<DynamicPropertyList>.Default; }
        }

        public bool Ignore
        {
            get { return false; }
        }
        public event EventHandler PropertiesChanged;
        protected virtual void OnPropertiesChanged(EventArgs e)
        {
            var handler = PropertiesChanged;
            if (handler != null) handler(this, e);
        }

        public void FireOnPropertiesChanged()
        {
            OnPropertiesChanged(EventArgs.Empty);
        }

        public bool HandlePropertiesChanged(IList<Pair<PropertyData, object>> delegateList)
        {
            // Runs each property setter delegate and always reports the change as handled.
            ExecuteSetterDelegateListCommand.CallSetterDelegates(delegateList);
            return true;
        }
        #endregion

        #region IMiniToolbar Members

        public MiniToolbarBase MiniToolbarInstance
        {
            get
            {
                // Each read replaces the previous driver, so only the newest mini toolbar has a
                // live driver.
                if (drawingViewProjectedDriver != null)
                {
                    drawingViewProjectedDriver.DisposeIfPossible();
                    drawingViewProjectedDriver = null;
                }

                IInteractionWindow ownerWindow = Window;
                IDrawingSheet sheet = DrawingWindowHelper.TryGetSheet(ownerWindow);

                drawingViewProjectedDriver = new DrawingViewProjectDriver(ownerWindow, sheet, null, this.handler.Properties);

                DrawingViewMiniToolbar dvMiniToolbar = new DrawingViewMiniToolbar(drawingViewProjectedDriver);

                // The driver and the toolbar reference each other: the toolbar is built on the
                // driver, and then it is set as the driver's driven toolbar.
                drawingViewProjectedDriver.DrivenMiniToolbar = dvMiniToolbar;

                return dvMiniToolbar;
            }
        }

        private readonly AddProjectedViewHandler handler;
        private DrawingViewProjectDriver drawingViewProjectedDriver;
        #endregion
        public bool DisplayedOnSelection(object selectedObject)
        {
            return false;
        }
    }
}
