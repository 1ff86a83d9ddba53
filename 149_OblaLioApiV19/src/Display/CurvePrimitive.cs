/*
 * Wraps the display layer's curve primitive for the public API. The single-item Wrap and Unwrap
 * defer to Primitive and cast the result to the curve types. The collection overloads map each
 * element through that single-item form and return what ToArray builds. Create forwards the
 * trimmed curve segment to Primitive.Static. Creator, whose Extension attribute names the raw
 * curve type, constructs a new wrapper around a raw object.
 */
using OblaLio.Api.V19.Geometry;
using OblaLio.Collections;
using OblaLio.Display;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace OblaLio.Api.V19.Display
{
    public class CurvePrimitive : Primitive
    {
        internal CurvePrimitive(OblaLio.Display.CurvePrimitive subject) : base(subject)
        {
        }
        
		internal new OblaLio.Display.CurvePrimitive RawSubject
        {
            get { return (OblaLio.Display.CurvePrimitive)base.RawSubject; }
        }

        private OblaLio.Display.CurvePrimitive Subject { get { return Unwrap("this", this); } }

        internal static new CurvePrimitive Wrap(OblaLio.Display.CurvePrimitive subject)
        {
            return (CurvePrimitive)Primitive.Wrap(subject);
        }

        internal static ICollection<CurvePrimitive> Wrap(ICollection<OblaLio.Display.CurvePrimitive> subjects)
        {
            return subjects.ToArray<OblaLio.Display.CurvePrimitive, CurvePrimitive>(Wrap);
        }

        internal static IList<CurvePrimitive> Wrap(IList<OblaLio.Display.CurvePrimitive> subjects)
        {
            return subjects.ToArray<OblaLio.Display.CurvePrimitive, CurvePrimitive>(Wrap);
        }

        /// <summary>
        /// Casts what Primitive.Unwrap returns, so a wrapper whose subject is not a raw curve
        /// primitive throws InvalidCastException here.
        /// </summary>
        internal static new OblaLio.Display.CurvePrimitive Unwrap(string argName, CurvePrimitive wrapper)
        {
            return (OblaLio.Display.CurvePrimitive)Primitive.Unwrap(argName, wrapper);
        }

        internal static ICollection<OblaLio.Display.CurvePrimitive> Unwrap(string argName, ICollection<CurvePrimitive> wrappers)
        {
            // The lambda captures argName, so every element is unwrapped under the same argument
            // name.
            return wrappers.ToArray<CurvePrimitive, OblaLio.Display.CurvePrimitive>(wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<OblaLio.Display.CurvePrimitive> Unwrap(string argName, IList<CurvePrimitive> wrappers)
        {
            return wrappers.ToArray<CurvePrimitive, OblaLio.Display.CurvePrimitive>(wrapper => Unwrap(argName, wrapper));
        }
        
		/// <summary>
		/// The segment is passed on as given; this wrapper adds no validation of its own.
		/// </summary>
		public static CurvePrimitive Create(ITrimmedCurve segment)
        {
            return Primitive.Static.CreateCurvePrimitive(segment);
        }

        [Extension(typeof(OblaLio.Display.CurvePrimitive))]
        internal class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return new CurvePrimitive((OblaLio.Display.CurvePrimitive)subject);
            }
        }
	}
}
