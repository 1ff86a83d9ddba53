/*
 * Wraps the internal display curve primitive for the public API. Single wrap and unwrap calls go
 * through the Primitive base methods and cast the result. The collection overloads map each
 * element through those methods using CollectionHelper.ToArray. Create hands a trimmed curve to
 * Primitive.Static.CreateCurvePrimitive. The nested Creator, registered with the Extension
 * attribute for the internal type, constructs the CurvePrimitive wrapper around a raw subject.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using OblaLio.Api.V23.Geometry;
using OblaLio.Collections;

namespace OblaLio.Api.V23.Display
{
    public class CurvePrimitive : Primitive
    {
        internal CurvePrimitive(OblaLio.Display.CurvePrimitive subject)
            : base(subject)
        {
        }

        internal new OblaLio.Display.CurvePrimitive RawSubject
        {
            get { return (OblaLio.Display.CurvePrimitive)base.RawSubject; }
        }

        private OblaLio.Display.CurvePrimitive Subject
        {
            // Unlike RawSubject, which only casts the stored base value, this goes through Unwrap
            // with the name "this", so any check Primitive.Unwrap makes on a wrapper also applies
            // here.
            get { return Unwrap("this", this); }
        }

        internal static CurvePrimitive Wrap(OblaLio.Display.CurvePrimitive subject)
        {
            // The cast holds only when the base returns a CurvePrimitive for this subject, which
            // is what the Creator below builds.
            return (CurvePrimitive)Primitive.Wrap(subject);
        }

        internal static ICollection<CurvePrimitive> Wrap(ICollection<OblaLio.Display.CurvePrimitive> subjects)
        {
            return CollectionHelper.ToArray<OblaLio.Display.CurvePrimitive, CurvePrimitive>(subjects, Wrap);
        }

        internal static IList<CurvePrimitive> Wrap(IList<OblaLio.Display.CurvePrimitive> subjects)
        {
            return CollectionHelper.ToArray<OblaLio.Display.CurvePrimitive, CurvePrimitive>(subjects, Wrap);
        }

        internal static OblaLio.Display.CurvePrimitive Unwrap(string argName, CurvePrimitive wrapper)
        {
            return (OblaLio.Display.CurvePrimitive)Primitive.Unwrap(argName, (Primitive)wrapper);
        }

        internal static ICollection<OblaLio.Display.CurvePrimitive> Unwrap(string argName, ICollection<CurvePrimitive> wrappers)
        {
            return CollectionHelper.ToArray<CurvePrimitive, OblaLio.Display.CurvePrimitive>(
                wrappers, wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<OblaLio.Display.CurvePrimitive> Unwrap(string argName, IList<CurvePrimitive> wrappers)
        {
            return CollectionHelper.ToArray<CurvePrimitive, OblaLio.Display.CurvePrimitive>(
                wrappers, wrapper => Unwrap(argName, wrapper));
        }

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
