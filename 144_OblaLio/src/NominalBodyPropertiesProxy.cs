using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected bodies as the properties panel shows them. A value
    /// that differs between the bodies is shown empty.
    /// </summary>
    public class NominalBodyPropertiesProxy : DynamicPropertyList
    {
        readonly INominalBody[] bodies;

        public static string ColorJournalName { get { return "Color"; } }
        public static string TessellationJournalName { get { return "TessellationQuality"; } }

        public NominalBodyPropertiesProxy(INominalBody[] bodies)
        {
            this.bodies = bodies.Where(b => b != null).ToArray();

            Properties.Add(new PropertyData
            {
                Name = "Rendering Style",
                CategoryAttribute = NominalFacePropertiesProxy.AppearanceGroup,
                TypeName = typeof(RenderingStyle).AssemblyQualifiedName,
                JournalName = "RenderingStyle",
                UndoTag = "Change Body Rendering Style",
                GetterDelegate = () =>
                {
                    var values = this.bodies.Select(b => b.RenderingStyle).Distinct().ToArray();
                    return values.Length == 1 ? (object) values[0] : null;
                },
                SetterDelegate = value =>
                {
                    foreach (INominalBody body in this.bodies)
                        body.RenderingStyle = (RenderingStyle) value;
                }
            });
        }

        /// <summary>The bodies whose properties are shown.</summary>
        public INominalBody[] Bodies
        {
            get { return bodies; }
        }

        public override string JournalIdentifier
        {
            get { return "Body"; }
        }
    }
}
