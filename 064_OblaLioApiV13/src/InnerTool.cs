namespace OblaLio.Api.V13
{
	/// <summary>
	/// Main-domain side of an add-in tool: the program's tool that the tool's handles belong to.
	/// V9's and V19's InnerTool also take the application's callbacks for the add-in's Tool; this
	/// version holds no Tool, so only what Handle uses is here.
	/// </summary>
	internal class InnerTool
	{
		private readonly UserInterface.IAddInTool addInTool;

		public InnerTool(UserInterface.IAddInTool addInTool)
		{
			this.addInTool = addInTool;
		}

		public UserInterface.IAddInTool InteractionTool
		{
			get { return addInTool; }
		}
	}
}
