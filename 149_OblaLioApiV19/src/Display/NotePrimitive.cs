/*
 * Presents the display layer's note primitive, a text label, as a public API wrapper derived from
 * Primitive. Create passes text, font name, font size, anchor point, frame and padding unchanged
 * to Primitive.Static.CreateNotePrimitive. Wrap and Unwrap reuse the Primitive versions and cast
 * the result. The collection overloads apply them per element through ToArray. The nested Creator
 * is keyed to the raw note type by its Extension attribute and builds the wrapper around a raw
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
    public class NotePrimitive : Primitive
    {
        internal NotePrimitive(OblaLio.Display.NotePrimitive subject) : base(subject)
        {
        }
        
		/// <summary>
		/// The new modifier hides Primitive.RawSubject with the note-specific type; a mismatched
		/// subject makes the cast throw InvalidCastException.
		/// </summary>
		internal new OblaLio.Display.NotePrimitive RawSubject
        {
            get { return (OblaLio.Display.NotePrimitive)base.RawSubject; }
        }

        /// <summary>
        /// Private, so only this class reads the raw note; it resolves through Unwrap with "this"
        /// as the argument name.
        /// </summary>
        private OblaLio.Display.NotePrimitive Subject { get { return Unwrap("this", this); } }

        internal static new NotePrimitive Wrap(OblaLio.Display.NotePrimitive subject)
        {
            return (NotePrimitive)Primitive.Wrap(subject);
        }

        internal static ICollection<NotePrimitive> Wrap(ICollection<OblaLio.Display.NotePrimitive> subjects)
        {
            return subjects.ToArray<OblaLio.Display.NotePrimitive, NotePrimitive>(Wrap);
        }

        internal static IList<NotePrimitive> Wrap(IList<OblaLio.Display.NotePrimitive> subjects)
        {
            return subjects.ToArray<OblaLio.Display.NotePrimitive, NotePrimitive>(Wrap);
        }

        internal static new OblaLio.Display.NotePrimitive Unwrap(string argName, NotePrimitive wrapper)
        {
            return (OblaLio.Display.NotePrimitive)Primitive.Unwrap(argName, wrapper);
        }

        internal static ICollection<OblaLio.Display.NotePrimitive> Unwrap(string argName, ICollection<NotePrimitive> wrappers)
        {
            // Each element is unwrapped separately, under the single argName given by the caller.
            return wrappers.ToArray<NotePrimitive, OblaLio.Display.NotePrimitive>(wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<OblaLio.Display.NotePrimitive> Unwrap(string argName, IList<NotePrimitive> wrappers)
        {
            return wrappers.ToArray<NotePrimitive, OblaLio.Display.NotePrimitive>(wrapper => Unwrap(argName, wrapper));
        }
        
		public static NotePrimitive Create(string text, string fontName, double fontSize, LocationPoint anchorPoint, Frame frame, Spacing padding)
        {
            return Primitive.Static.CreateNotePrimitive(text, fontName, fontSize, anchorPoint, frame, padding);
        }

        [Extension(typeof(OblaLio.Display.NotePrimitive))]
        internal class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return new NotePrimitive((OblaLio.Display.NotePrimitive)subject);
            }
        }
	}
}
