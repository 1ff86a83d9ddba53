/*
 * Equal-length constraint tool whose constructor creates the equal-length handler and registers a
 * sketch-only pickbox plugin, so box selections reach that handler through
 * ConstraintTool.OnPickboxSelect.
 */
using OblaLio.DCMSketch;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Sketch;
using DevComponents.DotNetBar;


namespace OblaLio.UserInterface
{
	internal class EqualLengthConstraintTool : ConstraintTool
	{
		public EqualLengthConstraintTool(IInteractionWindow window)
			: base(window, DCMConstraintType.dcmConstraintEqualLength)
		{
			Handler = new EqualLengthConstraintHandler(window);
			SetHandler(Handler);
			PickBoxPlugin = new ConstraintToolPickboxPlugin(this, PickBoxFilter.Sketches, null);
			RegisterPlugin(PickBoxPlugin);
		}

		public IToolPlugin PickBoxPlugin { get; set; }
	}
}
