/*
 * Keeps per-net setup choices (import, ports, power/ground class, floating) and definition data
 * (wirebond files, part models, padstacks), and moves them between XML, a layout and plain net
 * lists. GetFromLayout builds one NetSetupInfo per layout net, adds a pseudo-entry for "no net"
 * and sorts them. WriteXml and ReadXml carry the entries as "Net" elements. GetEdbNets sorts the
 * imported entries into signal, power, port, non-port and floating lists. When the options ask for
 * it, GetEdbNets also follows R, L and C components through the recursive GetXNets to add the nets
 * on their far sides as signals.
 */
using Melmedex.Prireza.Edb;
using Melmedex.Prireza.Edb.Cell;
using Melmedex.Prireza.Edb.Cell.Hierarchy;
using Melmedex.Prireza.Edb.Cell.Primitive;
using Melmedex.Prireza.Edb.Definition;
using Melmedex.Prireza.Edb.Geometry;
using Melmedex.Prireza.Edb.Utility;
using Melmedex.Prireza.SimSetupData;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;

namespace Melmedex.Prireza.EdbBuilderUtils
{
    /// <summary>
    /// Holds one net's import settings by name; entries are matched to layout nets by name only,
    /// through Net.FindByName.
    /// </summary>
    public class NetSetupInfo
    {
        public const string PwrGndNetClass = "Power/Ground";
        /// <summary>
        /// Name of a pseudo-entry that stands for "no net". GetEdbNets keeps it even when
        /// Net.FindByName finds no net of that name.
        /// </summary>
        public const string NoNet = "_NO-NET_";
        public string Name { get; set; }
        public bool Import { get; set; }
        public bool CreatePorts { get; set; }
        public bool IsPwrGnd { get; set; }
        public bool IsFloating { get; set; }

        /// <summary>
        /// A new entry is imported by default and has every other flag off, so entries built from a
        /// layout start out as imported signal nets without ports.
        /// </summary>
        public NetSetupInfo(string nm)
        {
            this.Name = nm;
            this.Import = true;
            this.IsPwrGnd = this.IsFloating = this.CreatePorts = false;
        }


        /// <summary>
        /// PinsBecomePorts, Class and Floating are written only when set, and Import is always
        /// written. A reader must therefore treat a missing attribute as false. Convert.ToString
        /// writes the flags as "True" or "False".
        /// </summary>
        public static XmlElement WriteXml(XmlDocument doc, IEnumerable<NetSetupInfo> nets)
        {
            XmlElement nl = doc.CreateElement("Nets");

            foreach (NetSetupInfo net in nets)
            {
                XmlElement ne = doc.CreateElement("Net");
                ne.SetAttribute("Name", net.Name);

                if (net.CreatePorts)
                    ne.SetAttribute("PinsBecomePorts", Convert.ToString(net.CreatePorts));

                if (net.IsPwrGnd)
                    ne.SetAttribute("Class", PwrGndNetClass);

                if (net.IsFloating)
                    ne.SetAttribute("Floating", Convert.ToString(net.IsFloating));  

                ne.SetAttribute("Import", Convert.ToString(net.Import));
                nl.AppendChild(ne);
            }

            return nl;
        }


        /// <summary>
        /// Reads every following "Net" inside the current element's subtree. A missing attribute
        /// becomes false, because Convert.ToBoolean of a null string returns false. An entry with
        /// no Import attribute is therefore read back as not imported, unlike the constructor
        /// default.
        /// </summary>
        public static IList<NetSetupInfo> ReadXml(XmlReader reader)
        {
            List<NetSetupInfo> ninfos = new List<NetSetupInfo>();

            XmlReader nodes = reader.ReadSubtree();
            // The do/while runs only when a first Net was found, so a section with no Net adds
            // nothing.
            if (nodes.ReadToFollowing("Net"))
            do
            {
                // A value that Convert.ToBoolean cannot parse, such as "yes", throws
                // FormatException. The catch drops only that Net, and the loop goes on to the next
                // one.
                try
                {
                    string nm = nodes["Name"];
                    bool becomesPorts = Convert.ToBoolean(nodes["PinsBecomePorts"]);
                    // The Class match ignores case, so "power/ground" also marks a power net; any
                    // other class or a missing one gives false.
                    bool isPwrGnd = string.Compare(nodes["Class"], PwrGndNetClass, true) == 0;

                    NetSetupInfo netinf = new NetSetupInfo(nm);
                    netinf.CreatePorts = becomesPorts;
                    netinf.IsPwrGnd = isPwrGnd;
                    netinf.Import = Convert.ToBoolean(nodes["Import"]);
                    // Convert.ToBoolean throws on an empty or blank string, so this check keeps a
                    // blank Floating attribute from discarding the whole entry.
                    if (!string.IsNullOrWhiteSpace(nodes["Floating"]))
                        netinf.IsFloating = Convert.ToBoolean(nodes["Floating"]);
                    ninfos.Add(netinf);
                }
                catch (Exception) { }
            }
            while (nodes.ReadToFollowing("Net"));

            return ninfos;
        }


        /// <summary>
        /// A null layout yields an empty list, without even the NoNet entry. Otherwise there is one
        /// entry per layout net plus NoNet, with the power flag taken from membership in the class
        /// named PwrGndNetClass.
        /// </summary>
        public static IList<NetSetupInfo> GetFromLayout(Layout layout)
        {
            List<NetSetupInfo> nis = new List<NetSetupInfo>();
            if (layout != null)
            {
                var pwrGndNetClass = NetClass.FindByName(layout, PwrGndNetClass);

                foreach (Net net in layout.Nets)
                {
                    var tmp = new NetSetupInfo(net.GetName());
                    tmp.IsPwrGnd = pwrGndNetClass.ContainsNet(net);
                    nis.Add(tmp);
                }

                // Spec "no net"
                nis.Add(new NetSetupInfo(NoNet));
            }

            // NoNet is sorted along with the real names, so its position depends on the comparer
            // rather than always being last.
            nis.Sort(new NetComparer());
            return nis;
        }

        /// <summary>
        /// All five output lists are new on every call, and a null netInfo leaves them empty. Each
        /// imported entry that resolves goes into exactly one of power or signal, exactly one of
        /// port or noPort, and also into floating if flagged. The opts argument matters only for
        /// the x-net expansion.
        /// </summary>
        public static void GetEdbNets(Layout layout, IList<NetSetupInfo> netInfo,
            out IList<Net> signalNets, out IList<Net> powerNets, out IList<Net> portNets, out IList<Net> noPortNets, out IList<Net> floatingNets, Options opts = null)
        {
            signalNets = new List<Net>();
            powerNets = new List<Net>();
            portNets = new List<Net>();
            noPortNets = new List<Net>();
            floatingNets = new List<Net>();

            if (netInfo == null)
                return;

            var imports = netInfo.Where(n => n.Import == true);

            foreach (var ni in imports)
            {
                var net = Net.FindByName(layout, ni.Name);
                // An entry whose name is not in the layout is skipped, except NoNet. NoNet is
                // added with whatever object the failed lookup returned.
                if (net.IsNull() == false || ni.Name.CompareTo(NoNet) == 0)
                {
                    if (ni.IsPwrGnd)
                        powerNets.Add(net);
                    else
                        signalNets.Add(net);

                    if (ni.CreatePorts)
                        portNets.Add(net);
                    else
                        noPortNets.Add(net);

                    if (ni.IsFloating)
                        floatingNets.Add(net);
                }
            }

            // Expansion starts only from imported non-power entries. importedSignalNets dedups by
            // name, so a net reached from two start nets is added once. That net takes its port
            // choice from the first start net that reaches it. Start nets are already in the set,
            // so the first element of ref_nets is never added twice.
            if ((opts != null) && opts.ImportXNets)
            {
                var importedSignalNets = new HashSet<string>(signalNets.Select(n => n.GetName()));
                var nicandidates = netInfo.Where(n => (n.Import == true) && (n.IsPwrGnd == false));
                foreach (NetSetupInfo ni in nicandidates)
                {
                    var net = Net.FindByName(layout, ni.Name);
                    if (net.IsNull() == true)
                        continue;

                    var ref_nets = new List<Net>() { net };

                    // powerNets was created above as a List<Net>, so this cast succeeds. Power
                    // nets act as stop points for the traversal.
                    GetXNets(net, powerNets as List<Net>, ref ref_nets, opts);

                    foreach (var xnet in ref_nets)
                    {
                        if (importedSignalNets.Add(xnet.GetName()))
                        {
                            signalNets.Add(xnet);

                            if (ni.CreatePorts)
                                portNets.Add(xnet);
                            else
                                noPortNets.Add(xnet);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the pin paired with pinst in the component's pin-pair model, or null when there
        /// is no RLC property, no usable pairs, or no pair naming the pin. If the model is missing,
        /// pairs are parsed from a product property string split on ';'. For example, "(1, 2);(3,
        /// 4)" gives the pairs 1–2 and 3–4, each with a default Rlc.
        /// </summary>
        private static PadstackInstance GetConnectedComponentPin(PadstackInstance pinst, Component cmp)
        {
            var rlc = cmp.GetComponentProperty() as RLCComponentProperty;
            if (rlc == null || rlc.IsNull())
                return null;
            var ppmod = rlc.GetModel() as PinPairModel;
            if (ppmod == null || ppmod.IsNull())
            {
                string str;
                if (cmp.GetProductProperty(ProductId.Designer, 101, out str))
                {
                    ppmod = new PinPairModel();
                    var strSplit = str.Split(';');
                    foreach (var s in strSplit)
                    {
                        var r = Regex.Match(s, @"\((?<p1>.*),\s*(?<p2>.*)\)");
                        if (r.Success)
                        {
                            string p1 = r.Groups["p1"].Value;
                            string p2 = r.Groups["p2"].Value;
                            ppmod.SetPinPairRlc(new PinPair(p1, p2), new Rlc());
                        }
                    }
                }
                if (ppmod == null || ppmod.IsNull() || !ppmod.PinPairs.Any())
                    return null;
            }

            string pinNm = pinst.GetName();
            string connectedPinNm = "";
            // The first pair that names the pin decides the result, whichever side of the pair the
            // pin is on.
            foreach (var ppr in ppmod.PinPairs)
            {
                if (ppr.FirstPin == pinNm)
                {
                    connectedPinNm = ppr.SecondPin;
                    break;
                }
                else if (ppr.SecondPin == pinNm)
                {
                    connectedPinNm = ppr.FirstPin;
                    break;
                }
            }
            if (string.IsNullOrEmpty(connectedPinNm))
                return null;

            // The partner is looked up among the component's own padstack instances by name; if no
            // instance has that name, FirstOrDefault returns null.
            var prim = cmp.LayoutObjs.Where(o => o.GetObjType() == LayoutObjType.PadstackInstance).Select(o => o as Melmedex.Prireza.Edb.Cell.Primitive.PadstackInstance);

            return prim.Where(p => p.GetName() == connectedPinNm).FirstOrDefault();
        }

        /// <summary>
        /// Depth-first walk that collects, in xnets, every net reachable through R, L or C
        /// components without passing a power/ground net. edbnl is a deferred query over xnets, so
        /// each Contains sees nets added by deeper recursion. This is what stops cycles such as
        /// A–R1–B–R2–A. opts is read whenever a component has no S-parameter model, so callers pass
        /// a non-null Options.
        /// </summary>
        public static void GetXNets(Net net, List<Net> pwrGnd, ref List<Net> xnets, Options opts)
        {
            string nm1 = net.GetName();
            var edbnl = xnets.Select(n => n.GetName());
            var pgnl = pwrGnd.Select(n => n.GetName());

            if (!edbnl.Contains(nm1))
                xnets.Add(net);

            // A power/ground net is kept in the list but not walked past, so supply rails never
            // pull in everything attached to them.
            if (pgnl.Contains(nm1))
                return;

            foreach (var pinst in net.PadstackInstances)
            {
                string pinNm = pinst.GetName();
                var cmp = pinst.GetComponent();
                string cmpName = cmp.GetName();
                ComponentType compType = cmp.GetComponentType();

                if (compType == ComponentType.Resistor || compType == ComponentType.Inductor || compType == ComponentType.Capacitor)
                {
                    PadstackInstance connectedPinst = null;
                    // For two-pin parts, the other side is simply the padstack instance whose name
                    // differs from this pin. Parts with more pins need the pin-pair lookup.
                    if (cmp.GetNumberOfPins() == 2)
                    {
                        connectedPinst = cmp.LayoutObjs.Where(o => o.GetObjType() == LayoutObjType.PadstackInstance).Select(o => o as Melmedex.Prireza.Edb.Cell.Primitive.PadstackInstance).Where(p => p.GetName() != pinNm)
                            .FirstOrDefault();
                    }
                    else
                    {
                        connectedPinst = GetConnectedComponentPin(pinst, cmp);
                    }

                    if (connectedPinst != null && !connectedPinst.IsNull())
                    {
                        var xnet = connectedPinst.GetNet();
                        var nm2 = xnet.GetName();

                        if (!pgnl.Contains(nm2) && !edbnl.Contains(nm2)) // this net is not already identified as power/gnd and is not already in edb nets
                        {
                            // Components with an S-parameter model skip the value thresholds
                            // entirely and are always followed.
                            if (HfssUtilities.GetSParameterModel(cmp) == null)// There is no S Parameter model for this component
                            {
                                // Check values for this R,L or C against thresholds.
                                var RThr = string.IsNullOrWhiteSpace(opts.XNetRThreshold) ? null: new Value(opts.XNetRThreshold);
                                var LThr = string.IsNullOrWhiteSpace(opts.XNetLThreshold) ? null : new Value(opts.XNetLThreshold);
                                var CThr = string.IsNullOrWhiteSpace(opts.XNetCThreshold) ? null : new Value(opts.XNetCThreshold);

                                // Resistors and inductors are followed only at or below their
                                // threshold, and capacitors only at or above theirs. For example,
                                // with a resistor threshold of 10 a 33 resistor stops the walk,
                                // while a 0 resistor passes. When a threshold is set, a part whose
                                // value cannot be read is never followed.
                                if (RThr != null && compType == ComponentType.Resistor)
                                {
                                    Value rval = HfssUtilities.GetRlcPinPairValue(cmp, compType, new PinPair(pinNm, connectedPinst.GetName()));
                                    if (rval == null)
                                        continue;
                                    if (RThr != null && rval.ToDouble() > RThr.ToDouble())
                                        continue;
                                }
                                else if (LThr != null && compType == ComponentType.Inductor)
                                {
                                    Value lval = HfssUtilities.GetRlcPinPairValue(cmp, compType, new PinPair(pinNm, connectedPinst.GetName()));
                                    if (lval == null)
                                        continue;
                                    if (LThr != null && lval.ToDouble() > LThr.ToDouble())
                                        continue;
                                }
                                else if (CThr != null && compType == ComponentType.Capacitor)
                                {
                                    Value cval = HfssUtilities.GetRlcPinPairValue(cmp, compType, new PinPair(pinNm, connectedPinst.GetName()));
                                    if (cval == null || (CThr != null && cval.ToDouble() < CThr.ToDouble()))
                                        continue;
                                }
                            }



                            Logger.Info(string.Format("Xnet: \"{0}\" connected from {1}.{2}.{3}",
                                nm2, cmpName, pinNm, nm1), "");
                            // The net is added before the recursive call, so the deeper call sees
                            // it as already collected and does not re-add or re-enter it.
                            xnets.Add(xnet);
                            GetXNets(xnet, pwrGnd, ref xnets, opts);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Orders entries by Name alone through AlphanumComparatorFast, so two entries with the same
    /// name compare equal.
    /// </summary>
    public class NetComparer : Comparer<NetSetupInfo>
    {
        public override int Compare(NetSetupInfo x, NetSetupInfo y)
        {
            return new AlphanumComparatorFast().Compare(x.Name, y.Name);
        }
    }


    /// <summary>
    /// The collections start empty rather than null, so callers can add to them straight away.
    /// </summary>
    public class DefinitionsInfo
    {
        public IList<string> CDNWirebonds { get; set; }
        public IDictionary<string, ModelInfo> PartModelDefs { get; set; }
        public IDictionary<string, PadstackInfo> PadstackDefs { get; set; }

        public DefinitionsInfo()
        {
            CDNWirebonds = new List<string>();
            PartModelDefs = new Dictionary<string, ModelInfo>();
            PadstackDefs = new Dictionary<string, PadstackInfo>();
        }

        /// <summary>
        /// Each wirebond file becomes one "CDNWirebond" element. Padstacks follow in dictionary
        /// order and are skipped when PadstackInfo.WriteXml returns null.
        /// </summary>
        public static XmlElement WriteXml(XmlDocument doc, DefinitionsInfo inf)
        {
            XmlElement defsEl = doc.CreateElement("Definitions");

            foreach (string cdns in inf.CDNWirebonds)
            {
                XmlElement wbNode = doc.CreateElement("CDNWirebond");
                wbNode.SetAttribute("File", cdns);
                defsEl.AppendChild(wbNode);
            }

            foreach (KeyValuePair<string, PadstackInfo> pdstack in inf.PadstackDefs)
            {
                XmlElement pdNode = PadstackInfo.WriteXml(doc, pdstack.Value);
                if (pdNode != null)
                    defsEl.AppendChild(pdNode);
            }

            return defsEl;
        }

        /// <summary>
        /// Walks every node of the subtree and dispatches on its name, so end tags are visited too.
        /// An end tag has no File attribute, which makes the blank check skip it.
        /// </summary>
        public static DefinitionsInfo ReadXml(XmlReader reader, FilePathResolver resolver=null)
        {
            DefinitionsInfo inf = new DefinitionsInfo();

            XmlReader nodes = reader.ReadSubtree();

            while (nodes.Read())
            {
                switch (nodes.Name)
                {
                    case "CDNWirebond":
                        string cdns = nodes["File"];
                        if (!string.IsNullOrWhiteSpace(cdns))
                            inf.CDNWirebonds.Add(cdns);
                        break;

                    case "PartMap":
                        XmlReader part = nodes.ReadSubtree();
                        while (part.Read())
                        {
                            switch (part.Name)
                            {
                                case "Part":
                                    // The Name is read from the outer reader, which sits on the
                                    // same "Part" element that the inner subtree reader is
                                    // reading.
                                    string nm = nodes["Name"];
                                    ModelInfo minf = null;

                                    XmlReader model = part.ReadSubtree();
                                    while (model.Read())
                                    {
                                        switch (model.Name)
                                        {
                                            case "RLCModel":
                                            case "NPortModel":
                                            case "NetlistModel":
                                                // If a Part holds several model elements, the last
                                                // one read replaces the earlier ones.
                                                minf = ModelInfo.ReadXml(model, resolver);// one of the 3
                                                break;
                                        }
                                    }

                                    // Parts without a name or a recognised model are dropped.
                                    // Dictionary.Add throws ArgumentException on a repeated part
                                    // name.
                                    if (!string.IsNullOrWhiteSpace(nm) && minf != null)
                                        inf.PartModelDefs.Add(nm, minf);
                                    break;
                            }
                        }
                        break;

                    case "Padstack":
                        var ps = PadstackInfo.ReadXml(nodes);
                        // Padstacks are keyed by their own Name, so two padstacks with the same
                        // name make Add throw.
                        if (ps != null)
                            inf.PadstackDefs.Add(ps.Name, ps);
                        break;
                }
            }

            return inf;
        }
    }
}
