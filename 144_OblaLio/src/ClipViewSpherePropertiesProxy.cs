using System;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected clip view spheres as the properties panel shows them, read only:
    /// center. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class ClipViewSpherePropertiesProxy : SelectionPropertiesProxy<IClipView>
    {
        readonly bool fromTool;

        protected override string Category { get { return "Clip Sphere"; } }

        public ClipViewSpherePropertiesProxy(IClipView[] items)
            : this(items, false)
        {
        }

        public ClipViewSpherePropertiesProxy(IClipView[] items, bool fromTool)
            : base(items)
        {
            this.fromTool = fromTool;

            Add("Center", "Center", typeof(string), x => x.Center);
        }

        public override string JournalIdentifier
        {
            get { return fromTool ? "ClipViewTool" : "ClipView"; }
        }
    }
}
