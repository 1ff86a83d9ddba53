/*
 * Returns the first child of the requested type whose Name equals attributeName exactly, or null
 * when none matches.
 */
namespace OblaLio
{
	public static class CustomAttributeHelper
	{
		public static TCustomAttribute GetCustomAttribute<TCustomAttribute>(IEvaluation obj, string attributeName)
			where TCustomAttribute : class, ICustomAttribute
		{
			foreach (TCustomAttribute child in obj.GetChildren<TCustomAttribute>())
				if (child.Name == attributeName)
					return child;
			return null;
		}
	}
}
