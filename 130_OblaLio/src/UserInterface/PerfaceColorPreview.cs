/*
 * A Dictionary from any object key to a ColorValue that adds no members.
 */
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
	public class PerfaceColorPreview : Dictionary<object, ColorValue>
	{
	}
}
