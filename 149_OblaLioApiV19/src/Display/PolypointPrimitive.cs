/*
 * Wraps the display layer's polypoint primitive, created from a point list and one radius, for the
 * public API. Create forwards the points and radius unchanged to
 * Primitive.Static.CreatePolypointPrimitive. The typed Wrap and Unwrap cast what the Primitive
 * versions return, and the collection forms convert element by element through ToArray. Creator,
 * tied to the raw polypoint type by its Extension attribute, makes a new wrapper from a raw
 * object.
 */
using OblaLio.Api.V19.Geometry;
using OblaLio.Collections;
using OblaLio.Display;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace OblaLio.Api.V19.Display
{
    public class PolypointPrimitive : Primitive
    {
        internal PolypointPrimitive(OblaLio.Display.PolypointPrimitive subject) : base(subject)
        {
        }
        
		/// <summary>
		/// Gives the raw subject its polypoint type by casting Primitive's value; any other type
		/// there throws InvalidCastException.
		/// </summary>
		internal new OblaLio.Display.PolypointPrimitive RawSubject
        {
            get { return (OblaLio.Display.PolypointPrimitive)base.RawSubject; }
        }

        private OblaLio.Display.PolypointPrimitive Subject { get { return Unwrap("this", this); } }

        /// <summary>
        /// The result of Primitive.Wrap is cast, so it must be a PolypointPrimitive for a raw
        /// polypoint subject.
        /// </summary>
        internal static new PolypointPrimitive Wrap(OblaLio.Display.PolypointPrimitive subject)
        {
            return (PolypointPrimitive)Primitive.Wrap(subject);
        }

        internal static ICollection<PolypointPrimitive> Wrap(ICollection<OblaLio.Display.PolypointPrimitive> subjects)
        {
            return subjects.ToArray<OblaLio.Display.PolypointPrimitive, PolypointPrimitive>(Wrap);
        }

        internal static IList<PolypointPrimitive> Wrap(IList<OblaLio.Display.PolypointPrimitive> subjects)
        {
            return subjects.ToArray<OblaLio.Display.PolypointPrimitive, PolypointPrimitive>(Wrap);
        }

        internal static new OblaLio.Display.PolypointPrimitive Unwrap(string argName, PolypointPrimitive wrapper)
        {
            return (OblaLio.Display.PolypointPrimitive)Primitive.Unwrap(argName, wrapper);
        }

        internal static ICollection<OblaLio.Display.PolypointPrimitive> Unwrap(string argName, ICollection<PolypointPrimitive> wrappers)
        {
            // argName is captured by the lambda and applied to each wrapper in turn.
            return wrappers.ToArray<PolypointPrimitive, OblaLio.Display.PolypointPrimitive>(wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<OblaLio.Display.PolypointPrimitive> Unwrap(string argName, IList<PolypointPrimitive> wrappers)
        {
            return wrappers.ToArray<PolypointPrimitive, OblaLio.Display.PolypointPrimitive>(wrapper => Unwrap(argName, wrapper));
        }
        
		public static PolypointPrimitive Create(IList<Point> points, float radius)
        {
            return Primitive.Static.CreatePolypointPrimitive(points, radius);
        }

        [Extension(typeof(OblaLio.Display.PolypointPrimitive))]
        internal class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                // Casts the incoming object, so a subject of another type throws
                // InvalidCastException.
                return new PolypointPrimitive((OblaLio.Display.PolypointPrimitive)subject);
            }
        }
	}
}
