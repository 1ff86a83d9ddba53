/*
 * Collects the completion list for a location: the given keywords first, then each named entry of
 * the namespace scope at the context's location, and optionally every referenced type that is not
 * yet loaded, together with the filters the list offers. The referenced types are cached in the
 * context's PropertyCache under "ReferencedTypes", so later calls that share the same cache reuse
 * them.
 */
using System.Collections.Generic;
using IronPythonScriptingContext.Intellisense.Member;
using ScriptingContext.Intellisense;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Types;
using ScriptFoundation.Source;
using PythonDerivationContracts.Expressions;
using PythonDerivationContracts.Types;
using IronPythonTypeDerivationEngine.Types;

namespace IronPythonScriptingContext.Intellisense
{
	/// <summary>
	/// The scope provider.
	/// </summary>
	public class ScopeProvider : IScopeProvider
	{
		#region Public methods

		/// <summary>
		/// Gets the scope members.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="keywords">The keywords.</param>
		/// <param name="includeNonLoadedTypes">if set to <c>true</c> include none loaded types.</param>
		/// <param name="members">The members.</param>
		/// <param name="filters">The filters.</param>
		public void GetScopeMembers(IContext context, IEnumerable<IIntellisenseMember> keywords, bool includeNonLoadedTypes, out IList<IIntellisenseMember> members, out IList<IIntellisenseFilter> filters)
		{
			members = new List<IIntellisenseMember>();
			filters = new List<IIntellisenseFilter>();

			foreach (var keyword in keywords)
			{
				members.Add(keyword);
			}

			// When there is no context or no scope, the list holds only the keywords and no
			// filters are offered.
			var scope = context?.Namespace.GetScope(context.Location, true);
			if (scope == null)
			{
				return;
			}

			foreach (var kvp in scope)
			{
				if (kvp.Key != null && kvp.Value != null)
				{
					members.Add(new IntellisenseMember(kvp.Key, kvp.Value));
				}
			}

			filters.Add(new IntellisenseFilter(m => m != null && m.Filter == ScriptFoundation.Source.UsageFilter.Common, "Common"));
			
			if (includeNonLoadedTypes)
			{
				ICollection<IParsedType> referencedTypes = null;
				// A cached value of another type is ignored, then recomputed through GetTypeBranch
				// and overwritten below.
				if (context.PropertyCache.TryGetValue("ReferencedTypes", out object value))
				{
					if (value is ICollection<IParsedType> referencedTypesInner)
					{
						referencedTypes = referencedTypesInner;
					}
				}

				if (referencedTypes == null)
				{
					context.Namespace.GetTypeBranch(null, context.Location, out var _, out referencedTypes);
				}

				context.PropertyCache["ReferencedTypes"] = referencedTypes;

				foreach (var parsedType in referencedTypes)
				{
					if (parsedType != null)
					{
						var name = parsedType.Name;
						var tIm = new TypeIntellisenseMember(name, parsedType, false, true, null);
						members.Add(tIm);
						// These entries are tagged NotLoaded so the Loaded filter added below
						// hides them.
						tIm.CustomFilter = "NotLoaded";
					}
				}

				filters.Add(new IntellisenseFilter(m => m != null && m.CustomFilter != "NotLoaded", "Loaded"));
			}
		}
		#endregion
	}
}
