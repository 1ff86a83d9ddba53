/*
 * Abstract base for mesh tools that works only in section mode and supplies empty defaults for its
 * HUD and options members. It forwards tree clicks to the current handler when that handler is a
 * BaseMeshClickHandler.
 */
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal abstract class BaseMeshTool : BaseTool, ITreeHandler, IHasHudViewModelInfo
    {
        protected BaseMeshTool(IInteractionWindow window) : base(window)
        {
        }

        public override SectionMode SupportedModes
        {
            get
            {
                return SectionMode.Section;
            }
        }

        /// <summary>
        /// Returns false, so the click counts as unhandled, when the active handler is not a
        /// BaseMeshClickHandler or when the handler rejects the object.
        /// </summary>
        bool ITreeHandler.TreeClicked(IEvaluation obj)
        {
            var baseMeshClickHandler = Handler as BaseMeshClickHandler;
            return baseMeshClickHandler != null && baseMeshClickHandler.TreeClicked(obj);
        }

        public virtual string CommandName
        {
            // Default command name; subclasses override it to give their own.
            get { return "GenericFacetsTool"; }
        }

        public bool IsExpanded { get; set; }

        public virtual string ToolState
        {
            get { return string.Empty; }
        }

        public virtual IList<UICommand> GestureHints
        {
            get
            {
                // Defaults to no gesture hints.
                return EmptyCollection<UICommand>.Default.ToList();
            }
        }

        /// <summary>
        /// Both option-panel hooks do nothing by default and are left for subclasses to fill.
        /// </summary>
        public virtual void InitializeExtendedOptions(IDynamicToolOptionsPanel panel, bool enable)
        {
        }

        public virtual void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
        }
    }
}
