/*
 * Interior aliases Inside (2) and Exterior aliases Outside (4); an enum member may refer to a
 * member declared after it.
 */
using ScriptFoundation.Source;

namespace OblaLio.Api.V17.Scripting.Helpers
{
	public enum PointSetClassificationType
	{   
		On=0,
		Off=1,
		Inside=2,
		Interior=Inside,
		Exterior=Outside,
		Outside=4
	}
}
