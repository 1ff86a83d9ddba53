using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected reference images as the properties panel shows them, read only:
    /// transparency, keep aspect, lock, video, source. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class RefImagePropertiesProxy : SelectionPropertiesProxy<IRefImage>
    {

        protected override string Category { get { return "Image"; } }

        public RefImagePropertiesProxy(ICollection<IRefImage> items)
            : base(items)
        {
            Add("Transparency", "Transparency", typeof(double), x => x.Transparency);
            Add("Keep Aspect", "KeepAspect", typeof(string), x => x.KeepAspect);
            Add("Lock", "Lock", typeof(string), x => x.Lock);
            Add("Video", "IsVideo", typeof(string), x => x.IsVideo);
            Add("Source", "MediaSource", typeof(string), x => x.MediaSource);
        }

        public override string JournalIdentifier
        {
            get { return "RefImage"; }
        }
    }
}
