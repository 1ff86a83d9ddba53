namespace OblaLio.Api.V23.Scripting.Commands
{
    using System;
    
    /// <summary>
    /// Extension methods for the type <see cref="HoleFit"/>.
    /// </summary>
    [OblaLio.Commands.ScriptEnumConverter]
    static class HoleFitHelper
    {
        /// <summary>
        /// Gets an external instance equivalent.
        /// </summary>
        /// <param name="fit"> The fit to get the corresponding external instance for. </param>
        /// <returns> An external instance. </returns>
        public static HoleFit? GetExternal(this OblaLio.HoleFit? fit)
        {
            // A null fit maps to null rather than throwing, so an unset tolerance passes through
            // unchanged.
            if (!fit.HasValue)
            {
                return default(HoleFit?);
            }
            // Each member is mapped by name, not by numeric value, so the two enums may number
            // their members differently.
            switch (fit.Value)
            {
                case OblaLio.HoleFit.Nominal:
                    return HoleFit.Nominal;

                case OblaLio.HoleFit.Close:
                    return HoleFit.Close;

                case OblaLio.HoleFit.Medium:
                    return HoleFit.Medium;

                case OblaLio.HoleFit.Free:
                    return HoleFit.Free;
            }

            // Any value outside the four named members, such as an integer cast to the enum, ends
            // here.
            throw new ArgumentOutOfRangeException("HoleFit", fit, null);
        }
        
        /// <summary>
        /// Gets the internal instance equivalent.
        /// </summary>
        /// <param name="fit"> The fit to get the corresponding internal instance for. </param>
        /// <returns> An internal instance. </returns>
        public static OblaLio.HoleFit? GetInternal(this HoleFit? fit)
        {
            // Null maps to null, mirroring GetExternal, so a round trip keeps an unset fit unset.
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

            // Any value outside the four named members, such as an integer cast to the enum, ends
            // here.
            throw new ArgumentOutOfRangeException("HoleFit", fit, null);
        }

        /// <summary>
        /// Gets an external instance equivalent.
        /// </summary>
        /// <param name="fit"> The fit to get the corresponding external instance for. </param>
        /// <returns> An external instance. </returns>
        public static HoleFit? GetApiInternal(this  OblaLio.Api.V23.HoleFit? fit)
        {
            if (!fit.HasValue)
            {
                return default(HoleFit?);
            }
            switch (fit.Value)
            {
                case OblaLio.Api.V23.HoleFit.Nominal:
                    return HoleFit.Nominal;

                case OblaLio.Api.V23.HoleFit.Close:
                    return HoleFit.Close;

                case OblaLio.Api.V23.HoleFit.Medium:
                    return HoleFit.Medium;

                case OblaLio.Api.V23.HoleFit.Free:
                    return HoleFit.Free;
            }

            // Any public API value outside the four named members ends here.
            throw new ArgumentOutOfRangeException("HoleDepthMeasurementType", fit, null);
        }

        /// <summary>
        /// Gets the internal instance equivalent.
        /// </summary>
        /// <param name="fit"> The fit to get the corresponding internal instance for. </param>
        /// <returns> An internal instance. </returns>
        public static OblaLio.Api.V23.HoleFit? GetApiExternal(this HoleFit? fit)
        {
            if (!fit.HasValue)
            {
                return default(OblaLio.Api.V23.HoleFit?);
            }
            switch (fit.Value)
            {
                case HoleFit.Nominal:
                    return OblaLio.Api.V23.HoleFit.Nominal;

                case HoleFit.Close:
                    return OblaLio.Api.V23.HoleFit.Close;

                case HoleFit.Medium:
                    return OblaLio.Api.V23.HoleFit.Medium;

                case HoleFit.Free:
                    return OblaLio.Api.V23.HoleFit.Free;
            }

            // Any script value outside the four named members ends here.
            throw new ArgumentOutOfRangeException("HoleDepthMeasurementType", fit, null);
        }
    }
}
