/*
 * Base for subdivision tools: it limits them to the 3D section mode and passes tree clicks to the
 * current handler when that handler is a BaseSubDClickHandler. It also supplies empty defaults for
 * the command name, HUD state, gesture hints and option panels.
 */
using OblaLio.UICommands;
using OblaLio.Collections;
using OblaLio.UserInterface;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
	internal abstract class BaseSubDTool : BaseTool, ITreeHandler, IHasHudViewModelInfo
	{

		protected BaseSubDTool(IInteractionWindow window) : base(window)
		{
		}

		public override SectionMode SupportedModes
		{
			get
			{
				return SectionMode.ThreeD;
			}
		}

		/// <summary>
		/// Returns false when the handler is missing or of another type, so the tree click is not
		/// consumed.
		/// </summary>
		bool ITreeHandler.TreeClicked(IEvaluation obj)
		{
			BaseSubDClickHandler handler = base.Handler as BaseSubDClickHandler;
			return handler != null && handler.TreeClicked(obj);
		}

		public virtual string CommandName
		{
			get
			{
				return "GenericSubDTool";
			}
		}

		public bool IsExpanded { get; set; }

		public virtual string ToolState
		{
			get
			{
				return string.Empty;
			}
		}

		public virtual IList<UICommand> GestureHints
		{
			get
			{
				// Returns a new empty list on each call.
				return EmptyCollection<UICommand>.Default.ToList<UICommand>();
			}
		}

		public virtual void InitializeExtendedOptions(IDynamicToolOptionsPanel panel, bool enable)
		{
		}

		public virtual void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
		{
		}
	}
}
