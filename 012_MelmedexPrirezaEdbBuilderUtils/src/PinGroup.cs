/*
 * Describes a named pin group of one component. The group is read from XML as a list of Net names
 * and a list of Pin names, and it keeps both lists, so one group may hold both.
 */
using System.Collections.Generic;
using System.Xml;

namespace Melmedex.Prireza.EdbBuilderUtils
{
    public class PinGroup
    {
        public string Name { get; set; }
        public string RefDes { get; set; }
        // pin group assigned to net
        public IList<string> Nets { get; set; }
        // pin group defined with pins
        public IList<string> Pins { get; set; }

        public PinGroup(string nm, string refdes)
        {
            Name = nm;
            RefDes = refdes;
            Nets = new List<string>();
            Pins = new List<string>();
        }

        public static PinGroup ReadXml(string refdes, XmlReader reader)
        {
            var name = reader["Name"];
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            // Returns null, without reading any children, when Name is missing or empty. Net and
            // Pin elements at any depth are added in document order, and a missing Name attribute
            // on one of them adds null.
            var grp = new PinGroup(name, refdes);
            var pingroupreader = reader.ReadSubtree();

            while (pingroupreader.Read())
            {
                if (!pingroupreader.IsStartElement()) continue;
                switch (pingroupreader.Name)
                {
                    case "Net":
                        grp.Nets.Add(pingroupreader["Name"]);
                        break;
                    case "Pin":
                        grp.Pins.Add(pingroupreader["Name"]);
                        break;
                }
            }

            return grp;
        }
    }
}
