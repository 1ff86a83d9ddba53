using OblaLio.Collections;
using System.Collections.Generic;

namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// Wrapper over a modeller shell.
    /// </summary>
    public class Shell : Topology
    {
        internal Shell(OblaLio.Modeler.IShell subject) : base(subject)
        {
        }

        internal static new Shell Wrap(OblaLio.Modeler.IShell subject) { return (Shell)Topology.Wrap(subject); }
        internal static new ICollection<Shell> Wrap(ICollection<OblaLio.Modeler.IShell> subjects) { return subjects.ToArray(Wrap); }

        /// <summary>
        /// Registers this creator for IShell subjects, so the Wrap overloads can cast the result to
        /// Shell.
        /// </summary>
        [Extension(typeof(OblaLio.Modeler.IShell))]
        internal class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return new Shell((OblaLio.Modeler.IShell)subject);
            }
        }
    }
}
