// Stand-in for DevComponents.DotNetBar.DotNetBarManager (ribbon suite, no registry serves it): the manager of a form's
// bars and of the dock sites at the form's edges; it saves the bars' layout to a file and reads it back.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace DevComponents.DotNetBar
{
    public class DotNetBarManager : Component
    {
        public delegate void PopupOpenEventHandler(object sender, PopupOpenEventArgs e);

        public delegate void LocalizeStringEventHandler(object sender, LocalizeEventArgs e);

        public DotNetBarManager()
        {
            Bars = new Bars(this);
        }

        public DotNetBarManager(IContainer container) : this()
        {
            container?.Add(this);
        }

        /// <summary>A bar of this manager is closing (hidden); the bar is the sender.</summary>
        public event BarClosingEventHandler BarClosing;

        /// <summary>A floating bar of this manager docked; the bar is the sender.</summary>
        public event EventHandler BarDock;

        /// <summary>A docked bar of this manager became floating; the bar is the sender.</summary>
        public event EventHandler BarUndock;

        /// <summary>A dock tab was torn off a bar into a floating bar of its own; the new bar is the sender.</summary>
        public event EventHandler BarTearOff;

        /// <summary>A dock bar is about to show its dock tabs; the bar is the sender.</summary>
        public event EventHandler BeforeDockTabDisplay;

        /// <summary>A dock bar changed its selected tab; the bar is the sender.</summary>
        public event DockTabChangeEventHandler DockTabChange;

        /// <summary>A dock tab is closing; the bar is the sender.</summary>
        public event DockTabClosingEventHandler DocumentClosing;

        /// <summary>An item was removed from a bar of this manager (or from an item on it); the item is the sender.</summary>
        public event ItemRemovedEventHandler ItemRemoved;

        public Bars Bars { get; }

        public DockSite LeftDockSite { get; set; } = new DockSite(DockStyle.Left);

        public DockSite RightDockSite { get; set; } = new DockSite(DockStyle.Right);

        public DockSite TopDockSite { get; set; } = new DockSite(DockStyle.Top);

        public DockSite BottomDockSite { get; set; } = new DockSite(DockStyle.Bottom);

        public DockSite FillDockSite { get; set; } = new DockSite(DockStyle.Fill);

        public bool IgnoreF10Key { get; set; }

        public bool ShowCustomizeContextMenu { get; set; } = true;

        /// <summary>While set, the bars are not laid out.</summary>
        public bool SuspendLayout { get; set; }

        /// <summary>Takes the bar off its dock site and out of the managed bars.</summary>
        public void RemoveBar(Bar bar)
        {
            if (bar == null) return;
            bar.Parent?.Controls.Remove(bar);
            Bars.Remove(bar);
        }

        internal void OnBarClosing(Bar bar, BarClosingEventArgs e) => BarClosing?.Invoke(bar, e);

        internal void OnBarDock(Bar bar) => BarDock?.Invoke(bar, EventArgs.Empty);

        internal void OnBarUndock(Bar bar) => BarUndock?.Invoke(bar, EventArgs.Empty);

        internal void OnBarTearOff(Bar bar) => BarTearOff?.Invoke(bar, EventArgs.Empty);

        internal void OnBeforeDockTabDisplay(Bar bar) => BeforeDockTabDisplay?.Invoke(bar, EventArgs.Empty);

        internal void OnDockTabChange(Bar bar, DockTabChangeEventArgs e) => DockTabChange?.Invoke(bar, e);

        internal void OnDocumentClosing(Bar bar, DockTabClosingEventArgs e) => DocumentClosing?.Invoke(bar, e);

        internal void OnItemRemoved(BaseItem item, BaseItem parent) => ItemRemoved?.Invoke(item, new ItemRemovedEventArgs { Parent = parent });

        /// <summary>Writes each bar's name, state, dock side, size, selected tab and items (name and visibility).</summary>
        public void SaveLayout(string fileName)
        {
            var settings = new XmlWriterSettings { Indent = true };
            using (XmlWriter writer = XmlWriter.Create(fileName, settings))
            {
                writer.WriteStartElement("dotnetbarlayout");
                foreach (Bar bar in Bars)
                {
                    writer.WriteStartElement("bar");
                    writer.WriteAttributeString("name", bar.Name ?? "");
                    writer.WriteAttributeString("state", bar.BarState.ToString());
                    writer.WriteAttributeString("dockside", bar.DockSide.ToString());
                    writer.WriteAttributeString("width", bar.Width.ToString());
                    writer.WriteAttributeString("height", bar.Height.ToString());
                    writer.WriteAttributeString("selectedtab", bar.SelectedDockTab.ToString());
                    foreach (BaseItem item in bar.Items)
                    {
                        if (item == null) continue;
                        writer.WriteStartElement("item");
                        writer.WriteAttributeString("name", item.Name ?? "");
                        writer.WriteAttributeString("visible", item.Visible.ToString());
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>Puts back what SaveLayout wrote onto the bars of the same names.</summary>
        public void LoadLayout(string fileName)
        {
            var doc = new XmlDocument();
            doc.Load(fileName);
            foreach (XmlElement element in doc.SelectNodes("/dotnetbarlayout/bar"))
            {
                Bar bar = Bars[element.GetAttribute("name")];
                if (bar == null) continue;
                if (Enum.TryParse(element.GetAttribute("state"), out eBarState state)) bar.BarState = state;
                if (Enum.TryParse(element.GetAttribute("dockside"), out eDockSide side)) bar.DockSide = side;
                if (int.TryParse(element.GetAttribute("width"), out int width)) bar.Width = width;
                if (int.TryParse(element.GetAttribute("height"), out int height)) bar.Height = height;
                foreach (XmlElement itemElement in element.SelectNodes("item"))
                {
                    BaseItem item = bar.Items[itemElement.GetAttribute("name")];
                    if (item != null && bool.TryParse(itemElement.GetAttribute("visible"), out bool visible)) item.Visible = visible;
                }
                if (int.TryParse(element.GetAttribute("selectedtab"), out int tab) && tab >= 0) bar.SelectedDockTab = tab;
            }
        }
    }
}
