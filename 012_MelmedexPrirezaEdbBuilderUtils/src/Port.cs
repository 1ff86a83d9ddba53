/*
 * Models a component port between two terminals, each either a single pin of the component or a
 * named pin group, with a reference impedance Z0. PinPort.ReadXml reads Name and Z0, then collects
 * Pin and PinGroup children in document order: the first child becomes the positive terminal and
 * the second becomes the reference terminal.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Melmedex.Prireza.EdbBuilderUtils
{
    public abstract class Terminal
    {

    }

    public class PinTerminal : Terminal
    {
        public string Pin { get; set; }
        public string RefDes { get; set; }

        public PinTerminal(string pinName, string refdes)
        {
            this.Pin = pinName;
            this.RefDes = refdes;
        }
    }

    public class PinGroupTerminal : Terminal
    {
        public string PinGroup { get; set; }
        public PinGroupTerminal(string pg)
        {
            this.PinGroup = pg;
        }
    }

    public class PinPort
    {
        public string Name { get; set; }
        public double Z0 { get; set; }
        public Terminal PosTerminal { get; set; }
        public Terminal RefTerminal { get; set; }

        public PinPort(string nm, double z0, Terminal pos, Terminal neg)
        {
            Name = nm;
            Z0 = z0;
            PosTerminal = pos;
            RefTerminal = neg;
        }

        /// <summary>
        /// Returns null when there is no Name, or unless exactly two terminals are found; a port
        /// with one Pin and two PinGroups, for example, is dropped. Z0 is parsed with the invariant
        /// culture, so "50.5" means fifty and a half on any machine, and a missing Z0 gives 0.
        /// </summary>
        public static PinPort ReadXml(string refdes, XmlReader reader)
        {
            var name = reader["Name"];
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            double z0 = Convert.ToDouble(reader["Z0"], CultureInfo.InvariantCulture);
            var terminals = new List<Terminal>();
            // read Port info
            var portreader = reader.ReadSubtree();
            while (portreader.Read())
            {
                if (!portreader.IsStartElement()) continue;
                switch (portreader.Name)
                {
                    case "PinGroup":
                        terminals.Add(new PinGroupTerminal(portreader["Name"]));
                        break;
                    case "Pin":
                        terminals.Add(new PinTerminal(portreader["Name"], refdes));
                        break;
                }
            }

            if (terminals.Count != 2) return null;

            return new PinPort(name, z0, terminals[0], terminals[1]);
        }
    }
}
