/*
 * Exposes the Master, TransformToMaster, Instance, Original and PathToMaster properties of
 * IDocObject as extension methods that return each value unchanged, with no checks of their own,
 * so a null receiver raises NullReferenceException.
 */
using ScriptFoundation.Source;
using OblaLio.Api.V23.Geometry;
using System.Collections.Generic;

namespace OblaLio.Api.V23.Scripting.Extensions
{
	public static class DocObjectExtensions
	{
		[ScriptIntellisenseUsage(UsageFilter.IncludeInternal)]
		public static IDocObject GetMaster(this IDocObject obj)
		{
			return obj.Master;
		}

		/// <summary>
		/// The matrix comes straight from the object; no inversion, and no composition along the
		/// path, is done here.
		/// </summary>
		[ScriptIntellisenseUsage(UsageFilter.IncludeInternal)]
		public static Matrix GetTransformToMaster(this IDocObject obj)
		{
			return obj.TransformToMaster;
		}

		[ScriptIntellisenseUsage(UsageFilter.IncludeInternal)]
		public static Instance GetInstance(this IDocObject obj)
		{
			return obj.Instance;
		}

		[ScriptIntellisenseUsage(UsageFilter.IncludeInternal)]
		public static IDocObject GetOriginal(this IDocObject obj)
		{
			return obj.Original;
		}

		[ScriptIntellisenseUsage(UsageFilter.IncludeInternal)]
		public static IList<Instance> GetPathToMaster(this IDocObject obj)
		{
			return obj.PathToMaster;
		}
	}
}
