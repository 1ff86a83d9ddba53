/*
 * Supplies the current layer and an optional colour for creating a nominal body.
 */
using System.Drawing;

namespace OblaLio
{
	public interface INominalBodyCreationContext
	{
		ILayer CurrentLayer { get; }

		Color? CreationColor { get; }
	}
}
