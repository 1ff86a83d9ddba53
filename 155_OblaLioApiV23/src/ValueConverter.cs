using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Threading;
using OblaLio.Api.V23.Internal;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23
{
    /// <summary>Describes a generic scheme for converting numbers.</summary>
    public abstract class ValueConverter : KeepAliveObject, INumericPresentation
    {
        /// <summary>Gets the representation of the specified value.</summary>
        /// <param name="value">The value whose representation is desired.</param>
        /// <returns>The representation of the specified value.</returns>
        public abstract string Format(double value);

        /// <summary>Converts the specified representation of a value into its number equivalent.</summary>
        /// <param name="text">A string containing a representation of a number to convert.</param>
        /// <param name="value">When this method returns, contains the double value equivalent to the number in s. If s is not a valid representation of a number, value is NaN.</param>
        /// <returns>true if the string was successfully parsed; otherwise, false.</returns>
        public abstract bool TryParse(string text, out double value);
    }
}
