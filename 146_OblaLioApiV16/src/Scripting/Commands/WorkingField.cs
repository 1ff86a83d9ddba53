/*
 * Names two working fields: CurrentPart at 0 and RootPart at 1.
 */
using OblaLio.Api.V16.Scripting.Commands;

namespace OblaLio.Api.V16.Scripting.Commands
{
    #region SetWorkingFieldCommand
    public enum WorkingField
    {
        CurrentPart = 0,
        RootPart = 1
    }
    #endregion 
}
