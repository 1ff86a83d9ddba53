using OblaLio.DCMSketch;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Sketch;
using DevComponents.DotNetBar;


namespace OblaLio.UserInterface
{
	internal class EqualLengthConstraintTool : ConstraintTool
	{
		/// <summary>
		/// Plugin used for pickbox selection with this tool.
		/// </summary>
		public IToolPlugin PickBoxPlugin { get; set; }
	}
}
