/*
 * Converts handle axis values in both directions between the user-interface enum, aliased here as
 * HandleAxisInternal, and the scripting API's HandleAxis enum. Each method maps X, Y and Z to the
 * member of the same name, so a member added to either enum needs a case in both switches.
 */
using OblaLio.Commands;
using OblaLio.Scripting;
using OblaLio.Api.V23;
using System;
using HandleAxisInternal = OblaLio.UserInterface.HandleAxis;

namespace OblaLio.Api.V23.Scripting.Commands
{
    [ScriptEnumConverter]
    static class HandleAxisTypeHelper
    {
        public static HandleAxis GetExternal(this HandleAxisInternal axis)
        {
            switch (axis)
            {
                case HandleAxisInternal.X:
                    return HandleAxis.X;
                case HandleAxisInternal.Y:
                    return HandleAxis.Y;
                case HandleAxisInternal.Z:
                    return HandleAxis.Z;
            }
            // Reached for any value other than X, Y or Z, such as an integer cast to the enum, and
            // the exception carries that value.
            throw new ArgumentOutOfRangeException("axis", axis, null);
        }

        public static HandleAxisInternal GetInternal(this HandleAxis axis)
        {
            switch (axis)
            {
                case HandleAxis.X:
                    return HandleAxisInternal.X;
                case HandleAxis.Y:
                    return HandleAxisInternal.Y;
                case HandleAxis.Z:
                    return HandleAxisInternal.Z;
            }
            throw new ArgumentOutOfRangeException("axis", axis, null);
        }
    }
}
