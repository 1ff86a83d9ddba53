using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Api.V23;
using OblaLio.Collections;
using ScriptFoundation;
using ScriptFoundation.Source;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Geometry
{
    [ScriptIntellisenseUsage(UsageFilter.Nothing)]
    public class Helix : Curve
    {
        internal Helix(IHelix subject) : base(subject) { }
        IHelix Subject { get { return Unwrap("this", this); } }

        /// <summary>
        /// Goes through Curve.Wrap, so the registered Creator below decides the wrapper type and
        /// the cast relies on it producing a Helix.
        /// </summary>
        internal new static Helix Wrap(IHelix subject)
        {
            return (Helix)Curve.Wrap(subject);
        }
        internal static ICollection<Helix> Wrap(ICollection<IHelix> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }
        internal static IList<Helix> Wrap(IList<IHelix> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }
        internal static IHelix Unwrap(string argName, Helix wrapper)
        {
            return (IHelix)Curve.Unwrap(argName, wrapper);
        }
        internal static ICollection<IHelix> Unwrap(string argName, ICollection<Helix> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, (wrapper) => Unwrap(argName, wrapper));
        }
        internal static IList<IHelix> Unwrap(string argName, IList<Helix> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, (wrapper) => Unwrap(argName, wrapper));
        }

        /// <summary>
        /// Registers this creator for IHelix, which is how the base wrapping finds the Helix type.
        /// </summary>
        [Extension(typeof(IHelix))]
        internal new class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return new Helix((IHelix)subject);
            }
        }
    }
}
