using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// The dimension that shows a callout: one text field per callout field, each showing the
    /// dimension's value through that field's converter.
    /// </summary>
    internal class CalloutDimension : MultiFieldUIDimension
    {
        readonly Callout callout;

        public CalloutDimension(UIObject parent, IUIDimensionGeometry geometry, Callout callout)
            : base(parent, geometry)
        {
            this.callout = callout;
            SelectableMode = SelectableModes.Always;
            base.UpdateFields();
        }

        public override IList<OblaLio.Numeric.ValueInfo> ValueInfos
        {
            get
            {
                // The base constructor reads the fields before the callout is set: the base
                // answer stands until then.
                if (callout == null)
                    return base.ValueInfos;
                int fieldCount = callout.Fields.Count;
                var infos = new OblaLio.Numeric.ValueInfo[fieldCount];
                for (int i = 0; i < fieldCount; i++)
                    infos[i] = new CalloutValueInfo(callout, i);
                return infos;
            }
        }

        public override IList<object> Values
        {
            get
            {
                if (callout == null)
                    return base.Values;
                // Every field shows the same dimension value; its converter decides how.
                double value = base.Value;
                int fieldCount = callout.Fields.Count;
                var values = new object[fieldCount];
                for (int i = 0; i < fieldCount; i++)
                    values[i] = value;
                return values;
            }
        }
    }
}
