using System;

namespace OblaLio.Api.V17.Scripting.Commands
{
    /// <summary>
    /// Maps the scripting hole fit onto the program's, member by name (as V23's helper does).
    /// </summary>
    [OblaLio.Commands.ScriptEnumConverter]
    static class HoleFitHelper
    {
        /// <summary>
        /// The program's fit for a scripting one; null stays null.
        /// </summary>
        public static OblaLio.HoleFit? GetInternal(this HoleFit? fit)
        {
            if (!fit.HasValue)
            {
                return default(OblaLio.HoleFit?);
            }
            switch (fit.Value)
            {
                case HoleFit.Nominal:
                    return OblaLio.HoleFit.Nominal;
                case HoleFit.Close:
                    return OblaLio.HoleFit.Close;
                case HoleFit.Medium:
                    return OblaLio.HoleFit.Medium;
                case HoleFit.Free:
                    return OblaLio.HoleFit.Free;
            }
            throw new ArgumentOutOfRangeException("HoleFit", fit, null);
        }
    }
}
