/*
 * Inline snippet that wraps the selected expression in Selection.Create. It is offered when the
 * assumed type, or its single generic argument if enumerable, can be assigned to an IDocObject
 * type from APIHelper or to IScriptSmartVariable.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using OblaLio.Scripting;
using OblaLio;

namespace ScriptEditor
{
	public class ToSelectionSnippet : ContextSensitiveSnippet
	{
		public ToSelectionSnippet() : base("ToSelection", "python", "Selection.Create($selected$)$end$")
		{
			ActivateType = typeof(object);
		}

		public override bool Inline { get { return true; } }

		public override bool IsValid(IScriptTypeInfo info, string line)
		{
			if (info == null)
			{
				return false;
			}

			var type = info.AssumedType as Type;

			if (type == null)
			{
				return false;
			}

			try
			{
				// If this is enumerable object, get generic argument of type
				if (typeof(IEnumerable).IsAssignableFrom(type))
				{
					Type[] genericArguments = type.GetGenericArguments();

					// Only one-argument generics unwrap: List<T> tests T, while a two-argument
					// Dictionary or a non-generic collection is tested as itself.
					if (genericArguments.Length == 1)
					{
						type = genericArguments.First();
					}
				}

				return APIHelper.DocObjectTypes.Any(t => t.IsAssignableFrom(type)) || typeof(IScriptSmartVariable).IsAssignableFrom(type);
			}
			catch
			{
				return false;
			}
		}
	}
}
