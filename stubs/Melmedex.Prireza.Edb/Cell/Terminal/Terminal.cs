// Stand-in for the electronics layout database library's Terminal: a named terminal of a layout (a port's end), with
// its reference terminal, impedance, boundary, port flags and per-product solver options, all as set.
using System;
using System.Collections.Generic;
using System.Linq;
using Melmedex.Prireza.Edb.Utility;

namespace Melmedex.Prireza.Edb.Cell.Terminal
{
    public abstract class Terminal : Connectable
    {
        private readonly Dictionary<(ProductId, string), string> solverOptions = new Dictionary<(ProductId, string), string>();
        private string name;
        private Terminal reference;
        private Value impedance = new Value(50);
        private BoundaryType boundary = BoundaryType.PortBoundary;
        private bool circuitPort;
        private bool autoPort;

        protected Terminal(Layout layout, Net net, string name, bool isReference)
            : base(layout, net)
        {
            this.name = name;
            IsReference = isReference;
        }

        internal bool IsReference { get; }

        public override LayoutObjType GetObjType()
        {
            return LayoutObjType.Terminal;
        }

        /// <summary>
        /// The terminal of the layout of that name; a null terminal when none.
        /// </summary>
        public static Terminal FindByName(Layout layout, string name)
        {
            return layout.Terminals.FirstOrDefault(t => t.name == name) ?? PointTerminal.Null;
        }

        public string GetName()
        {
            return name;
        }

        public bool SetName(string newName)
        {
            if (IsNull() || !FindByName(Layout, newName).IsNull())
            {
                return false;
            }
            name = newName;
            return true;
        }

        public bool SetReferenceTerminal(Terminal refTerminal)
        {
            if (IsNull() || refTerminal == null || refTerminal.IsNull() || refTerminal == this)
            {
                return false;
            }
            reference = refTerminal;
            return true;
        }

        public bool SetImpedance(Value value)
        {
            impedance = value;
            return true;
        }

        public bool SetBoundaryType(BoundaryType type)
        {
            boundary = type;
            return true;
        }

        public bool SetIsCircuitPort(bool isCircuitPort)
        {
            circuitPort = isCircuitPort;
            return true;
        }

        public bool SetIsAutoPort(bool isAutoPort)
        {
            autoPort = isAutoPort;
            return true;
        }

        /// <summary>
        /// The product's solver option of that name; an empty string when none was set.
        /// </summary>
        public string GetProductSolverOption(ProductId product, string name)
        {
            string value;
            return solverOptions.TryGetValue((product, name), out value) ? value : "";
        }

        public bool SetProductSolverOption(ProductId product, string name, string value)
        {
            solverOptions[(product, name)] = value;
            return true;
        }

        // A new terminal's name may not be taken in its layout.
        internal static bool NameFree(Layout layout, string name)
        {
            return layout != null && !layout.IsNull() && FindByName(layout, name).IsNull();
        }
    }
}
