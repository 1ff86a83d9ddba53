using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Journal;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    public partial class DimensionTool : DynamicDatumTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, IHasToolOptions, IMiniToolbar, IJournalValidateClassProvider, ICustomSelection, IHasToolProperties, ITool, IToolGuide, IHasToolHints
    {
        /// <summary>
        /// Class that takes the last click and prepares to the first Dimension creation action
        /// </summary>
        public partial class DimensionToolLookForPlacementState : AbstractMouseInteractionHandler, IDimensionStateHandle, ICustomRender, IClickInteractionHandler, IMultipleClickInteractionHandler, IInteractionHandler, IDrag, IMouseHandler, ISelectionPostFilter
        {
            IDimensionWorkflowManager manager;
            Point3D cursorPosition;
            ILine cursorRay;

            /// <summary>
            /// Reset to null on every Enter.
            /// </summary>
            ICollection<DerivedGeometryPickResult> secondTrimmedCurves = null;

            #region IDimensionStateHandle Members
            /// <summary>
            /// Gets a value indicating whether this instance needs protection from disappearing plane.
            /// </summary>
            /// <value>
            ///   <c>true</c> if this instance needs protection from disappearing plane; otherwise, <c>false</c>.
            /// </value>
            public bool NeedsProtectionFromDisappearingPlane
            {
                get
                {
                    return true; 
                }
            }

            /// <summary>
            /// Removes the rendering.
            /// </summary>
            public void RemoveRendering()
            {
                ((IHostWindow)this.Window).ActiveTool.RemoveHandle((IInteractionHandler)(this));
            }

            /// <summary>
            /// Adds the rendering.
            /// </summary>
            public void AddRendering()
            {
                ((IHostWindow)this.Window).ActiveTool.AddHandle((IInteractionHandler)(this));
            }

            public DimensionToolLookForPlacementState(IInteractionWindow window)
                : base(window) { }

            /// <summary>
            /// Enters the specified manager.
            /// </summary>
            /// <param name="manager">The manager.</param>
            public void Enter(IDimensionWorkflowManager manager)
            {
                this.manager = manager;

                this.secondTrimmedCurves = null;
                manager.FilterOnEnter(this);
                // Preview refreshes on hover changes; Exit unsubscribes the same handler.
                this.Window.PreselectionChanged += Window_PreselectionChanged;
                // Forces an idle pass so the preselection is evaluated right after entering.
                System.Windows.Forms.Application.RaiseIdle(ForcedIdleEventArgs.Empty);

            }

            /// <summary>
            /// Exits the specified manager.
            /// </summary>
            /// <param name="manager">The manager.</param>
            public void Exit(IDimensionWorkflowManager manager)
            {
                this.Window.PreselectionChanged -= Window_PreselectionChanged;
                manager.FilterOnExit(this);
                RemoveRendering();
            }

            #endregion
        }
    }
}
