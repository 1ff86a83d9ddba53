namespace OblaLio.Api.V9
{
    /// <summary>
    /// Maps the API's default visibility to the program's restore behaviour of a named view.
    /// </summary>
    internal static class DefaultVisibilityHelper
    {
        public static DefaultVisibility ToExternal(RestoreVisibilityBehavior behavior)
        {
            switch (behavior)
            {
                default:
                case RestoreVisibilityBehavior.DoNotRestore:
                    return DefaultVisibility.Unchanged;
                case RestoreVisibilityBehavior.Hide:
                    return DefaultVisibility.Hidden;
                case RestoreVisibilityBehavior.Show:
                    return DefaultVisibility.Visible;
            }
        }

        public static RestoreVisibilityBehavior ToInternal(DefaultVisibility visibility)
        {
            switch (visibility)
            {
                default:
                case DefaultVisibility.Unchanged:
                    return RestoreVisibilityBehavior.DoNotRestore;
                case DefaultVisibility.Hidden:
                    return RestoreVisibilityBehavior.Hide;
                case DefaultVisibility.Visible:
                    return RestoreVisibilityBehavior.Show;
            }
        }
    }
}
