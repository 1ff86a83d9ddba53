using System;
using System.Linq;
using OblaLio.Geometry;

using OblaLio.Annotations;
using OblaLio;

namespace OblaLio {
    /// <summary>
    /// Location defined relative to an interval. It is either an outside offset, which becomes a
    /// parameter beyond the interval, or an inside offset, which becomes a proportion of the
    /// interval. Each TryGet method returns null when the offset is of the other kind, so at most
    /// one of TryGetOutsideParameter and TryGetInsideProportion yields a value. Both are for code
    /// that does not use jogged extension lines, because the breaks caused by jogs are known only
    /// after evaluating the display. The two _Old_Obsoleted methods keep the older calculation for
    /// offsets passed around without the new intervals. CreateTransformedCopy throws when the
    /// matrix cannot be applied. The instances are equatable and copy-reversible.
    /// </summary>
    public interface IIntervalOffset : IEquatable<IIntervalOffset>, ICopyReversible<IIntervalOffset> {
        /// <summary>
        /// Calculate the parameter from the interval.
        /// </summary>
        /// <param name="interval">Interval for which this specifys a location</param>
        /// <returns>A valid parameter for the interval</returns>
        double GetParameter(Interval interval);

        /// <summary>
        /// Determines if this is an Outside offset which can then be easily converted to another interval. These should be used for anything that does not
        /// use jogged extension lines, because the multiple breaks caused by the jogged lines are not available without evaluating the display.
        /// If you cannot use this method on the new code path then that is a breaking change. 
        /// </summary>
        /// <param name="interval">Interval to get the calculated parameter</param>
        /// <returns>Null if offset is not an outside offset</returns>
        double? TryGetOutsideParameter(Interval interval);

        /// <summary>
        /// Determines if this is an inside offset which can then easily be converted to cover another interval. These should be used for anything that does not
        /// use jogged extension lines, because the multiple breaks caused by the jogged lines. Are not available without evaluating the display.
        /// If you cannot use this method on the new code path then that is a breaking change. 
        /// </summary>
        /// <param name="interval">Interval to get the calculated parameter</param>
        /// <returns>Null if offset is not an inside offset</returns>
        double? TryGetInsideProportion(Interval interval);

        /// <summary>
        /// This function should never be called. It's purpose is to ensure that if you passed the offset data around without
        /// using the new intervals then we calculate the intervals using the same algorithm as before.
        /// </summary>
        /// <param name="interval"></param>
        double? TryGetOutsideParameter_Old_Obsoleted(Interval interval);

        /// <summary>
        /// This function should never be called. It's purpose is to ensure that if you passed the offset data around without
        /// using the new intervals then we calculate the intervals using the same algorithm as before.
        /// </summary>
        /// <param name="interval"></param>
        double? TryGetInsideProportion_Old_Obsoleted(Interval interval);
        #region Creation

        /// <summary>
        /// Copies the offset and sets the parameters for the passed in interval
        /// </summary>
        /// <param name="interval">Interval to create the intervals on.</param>
        /// <param name="parameter">The value to assign to the created offset.</param>
        /// <returns></returns>
        IIntervalOffset CopyAndSetOffset(Interval interval, double parameter);
        #endregion
        /// <summary>
        /// Creates a copy that has been transformed by the matrix provided. 
        /// If the matrix cannot be applied using the method then throw an exception.
        /// </summary>
        IIntervalOffset CreateTransformedCopy(Matrix matrix);
    }
}
