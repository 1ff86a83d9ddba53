/*
 * Runs standard-hole identification in creator mode. The constructor creates the handler and
 * registers a pickbox plugin limited to cylinder picks, and tree clicks are passed straight to the
 * handler's TreeClicked.
 */
using System.Runtime.CompilerServices;

namespace OblaLio.UserInterface
{
	internal class StandardHoleIdentifyTool : BaseTool<StandardHoleIdentifyHandler>, ITreeHandler
	{
		protected override string CompleteCommandNameInternal
		{
			get
			{
				return "ToolGuideStandardHoleIdentifyComplete";
			}
		}

		public override SectionMode SupportedModes
		{
			get
			{
				return SectionMode.Creator;
			}
		}

		public StandardHoleIdentifyTool(IInteractionWindow window) : base(window)
		{
			this.Handler = new StandardHoleIdentifyHandler(window);
			PickboxPlugin.RegisterStandardPickboxPlugin(this, PickBoxFilter.Cylinder);
		}

		bool ITreeHandler.TreeClicked(IEvaluation obj)
		{
			return base.Handler.TreeClicked(obj);
		}
	}
}
