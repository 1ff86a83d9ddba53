/*
 * Exposes the display layer's arrow primitive through the public API as a typed wrapper over
 * Primitive. Wrap turns raw arrows into wrappers and Unwrap goes back; both cast what the
 * Primitive versions return. The collection overloads apply the single-item form to each element
 * through ToArray. Create hands its frame, length and width unchanged to Primitive.Static. The
 * nested Creator builds a wrapper for a raw object, and its Extension attribute ties it to the raw
 * arrow type.
 */
using OblaLio.Api.V19.Geometry;
using OblaLio.Collections;
using OblaLio.Display;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace OblaLio.Api.V19.Display
{
    public class ArrowPrimitive : Primitive
    {
        internal ArrowPrimitive(OblaLio.Display.ArrowPrimitive subject) : base(subject)
        {
        }
        
		/// <summary>
		/// Hides the base property so callers get the raw arrow type; the cast throws
		/// InvalidCastException if the stored subject is another type.
		/// </summary>
		internal new OblaLio.Display.ArrowPrimitive RawSubject
        {
            get { return (OblaLio.Display.ArrowPrimitive)base.RawSubject; }
        }

        /// <summary>
        /// Resolves the raw arrow through Unwrap with the argument name "this" rather than reading
        /// RawSubject directly.
        /// </summary>
        private OblaLio.Display.ArrowPrimitive Subject { get { return Unwrap("this", this); } }

        internal static new ArrowPrimitive Wrap(OblaLio.Display.ArrowPrimitive subject)
        {
            return (ArrowPrimitive)Primitive.Wrap(subject);
        }

        internal static ICollection<ArrowPrimitive> Wrap(ICollection<OblaLio.Display.ArrowPrimitive> subjects)
        {
            return subjects.ToArray<OblaLio.Display.ArrowPrimitive, ArrowPrimitive>(Wrap);
        }

        internal static IList<ArrowPrimitive> Wrap(IList<OblaLio.Display.ArrowPrimitive> subjects)
        {
            return subjects.ToArray<OblaLio.Display.ArrowPrimitive, ArrowPrimitive>(Wrap);
        }

        internal static new OblaLio.Display.ArrowPrimitive Unwrap(string argName, ArrowPrimitive wrapper)
        {
            return (OblaLio.Display.ArrowPrimitive)Primitive.Unwrap(argName, wrapper);
        }

        internal static ICollection<OblaLio.Display.ArrowPrimitive> Unwrap(string argName, ICollection<ArrowPrimitive> wrappers)
        {
            return wrappers.ToArray<ArrowPrimitive, OblaLio.Display.ArrowPrimitive>(wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<OblaLio.Display.ArrowPrimitive> Unwrap(string argName, IList<ArrowPrimitive> wrappers)
        {
            return wrappers.ToArray<ArrowPrimitive, OblaLio.Display.ArrowPrimitive>(wrapper => Unwrap(argName, wrapper));
        }
        
		public static ArrowPrimitive Create(Frame frame, double length, double width)
        {
            return Primitive.Static.CreateArrowPrimitive(frame, length, width);
        }

        [Extension(typeof(OblaLio.Display.ArrowPrimitive))]
        internal class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                // Casts the incoming object first, so a subject that is not a raw arrow primitive
                // throws InvalidCastException here.
                return new ArrowPrimitive((OblaLio.Display.ArrowPrimitive)subject);
            }
        }
	}
}
