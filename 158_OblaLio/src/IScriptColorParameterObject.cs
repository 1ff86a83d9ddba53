/*
 * A script parameter holding a settable System.Drawing.Color.
 */
using System.Drawing;

namespace OblaLio
{
	public interface IScriptColorParameterObject : IScriptParameterObject
	{
		Color Color{ get; set; }
	}
}
