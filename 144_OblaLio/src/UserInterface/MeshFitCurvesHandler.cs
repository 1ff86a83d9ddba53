/*
 * Starts the fit curves tool on each click. Whenever the base would report a drag, it reports no
 * mouse operation instead.
 */
namespace OblaLio.UserInterface
{
	using OblaLio.Geometry;

	/// <summary>
	/// Click handler for the mesh fit curves tool.
	/// </summary>
	internal class MeshFitCurvesHandler : AbstractClickInteractionHandler
	{
		private readonly MeshFitCurvesTool tool;

		public MeshFitCurvesHandler(MeshFitCurvesTool tool)
			: base(tool.Window)
		{
			this.tool = tool;
		}

		public override void StartClick(ILine cursorRay)
		{
			tool.Click();
		}

		public override MouseOperation MouseOperation
		{
			get
			{
				// Every operation other than a drag passes through unchanged.
				if (base.MouseOperation != MouseOperation.Drag)
					return base.MouseOperation;
				return MouseOperation.None;
			}
		}
	}
}
