namespace RalvoLio.Controls.Overlays
{
	/// <summary>
	/// Displays the tile for the <c>StructureTreeNodeControl</c> and the  <c>ToolDetailsControl</c>
	/// within the special results tool
	/// </summary>
	public class ToolDetatilsTileControl : System.Windows.Controls.HeaderedContentControl
    {
        /// <summary>
        /// Adds nothing to HeaderedContentControl; the constructor performs no setup.
        /// </summary>
        public ToolDetatilsTileControl()
        {
        }
    }
}
