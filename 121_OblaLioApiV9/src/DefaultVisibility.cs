/*
 * Used by IAppearanceState.DefaultVisibility and RestoreVisibility; Visible is zero, so it is the
 * default.
 */
namespace OblaLio.Api.V9
{
  public enum DefaultVisibility
  {
    Visible,
    Hidden,
    Unchanged
  }
}
