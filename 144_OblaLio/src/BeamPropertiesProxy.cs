using System;
using System.Linq;
using OblaLio.Commands;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected beams as the properties panel shows them: where the
    /// section is anchored, as X and Y in the section's plane. A value that differs between the
    /// beams is shown empty.
    /// </summary>
    public class BeamPropertiesProxy : DynamicPropertyList
    {
        readonly IBeam[] beams;

        public static string Translated_X { get { return "X"; } }
        public static string Translated_Y { get { return "Y"; } }
        public static string Translated_ChangeBeamSectionAnchor { get { return "Change Beam Section Anchor"; } }

        static string Category { get { return "Section Anchor"; } }

        public BeamPropertiesProxy(IBeam[] beams)
        {
            this.beams = beams.Where(b => b != null).ToArray();

            // X is the anchor location's U, Y its V; a change moves each beam's anchor by the difference.
            Add(Translated_X, "AnchorX", b => b.AnchorLocation.U, (b, value) => BeamHelper.ChangeAnchorLocation(b, value - b.AnchorLocation.U, 0.0));
            Add(Translated_Y, "AnchorY", b => b.AnchorLocation.V, (b, value) => BeamHelper.ChangeAnchorLocation(b, 0.0, value - b.AnchorLocation.V));
        }

        public override string JournalIdentifier
        {
            get { return "Beam"; }
        }

        void Add(string name, string journalName, Func<IBeam, double> get, Action<IBeam, double> set)
        {
            Properties.Add(new PropertyData
            {
                Name = name,
                CategoryAttribute = Category,
                TypeName = typeof(double).AssemblyQualifiedName,
                JournalName = journalName,
                UndoTag = Translated_ChangeBeamSectionAnchor,
                GetterDelegate = () =>
                {
                    var values = beams.Select(get).Distinct().ToArray();
                    return values.Length == 1 ? (object) values[0] : null;
                },
                SetterDelegate = value =>
                {
                    foreach (IBeam beam in beams)
                        set(beam, Convert.ToDouble(value));
                }
            });
        }
    }
}
