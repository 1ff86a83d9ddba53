/*
 * Returns the context's API version id, or 17 when the context's version is not an ApiVersion.
 */
using System;
using ScriptingContext.Api;

namespace OblaLio
{
	public static class ScriptApiHelper
	{
		public static int VersionId( this IApiContext context )
		{
			var version = context.Version as OblaLio.Scripting.ApiVersion;
			if ( version == null )
				return 17;

			return version.Id;
		}
	}
}
