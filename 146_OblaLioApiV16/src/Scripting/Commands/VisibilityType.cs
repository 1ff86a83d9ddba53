/*
 * Names three visibility states, Show, Hide and AlwaysVisible, numbered 0 to 2.
 */
namespace OblaLio.Api.V16.Scripting.Commands
{
    #region VisibilityCommand
    public enum VisibilityType
    {
        Show = 0,
        Hide = 1,
        AlwaysVisible = 2
    }
    #endregion

}
