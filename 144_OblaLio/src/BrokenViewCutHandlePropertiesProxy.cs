using System;
using System.Linq;
using OblaLio.Drawing;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected cut handles of broken views as the properties panel shows them, read only:
    /// angle. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class BrokenViewCutHandlePropertiesProxy : SelectionPropertiesProxy<IBrokenViewCutHandle>
    {

        protected override string Category { get { return "Broken View"; } }

        public BrokenViewCutHandlePropertiesProxy(IBrokenViewCutHandle[] items)
            : base(items)
        {
            Add("Angle", "Angle", typeof(double), x => x.Angle);
        }

        public override string JournalIdentifier
        {
            get { return "BrokenViewCut"; }
        }
    }
}
