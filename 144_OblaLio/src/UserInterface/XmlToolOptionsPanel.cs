/*
 * A tool options panel whose groups come from layout XML. The constructor parses the string and
 * calls Read, which picks the reader for the given ribbon version. Each reader hands the root
 * element's "panel" children to that version's PanelXml. The group readers then call FindGroup and
 * AddGroup to reuse or add groups in the ExplorerBar. Groups accumulate: reading another document
 * adds to the existing groups instead of replacing them.
 */
using System.Linq;
using System.Xml;
using DevComponents.DotNetBar;
using Microsoft.Win32;

namespace OblaLio.UserInterface
{
    class XmlToolOptionsPanel : DynamicToolOptionsPanel
    {
        /// <summary>
        /// Builds the groups from the add-in's layout XML, read as the ribbon version says (as the XML mini
        /// toolbar reads its layout).
        /// </summary>
        public XmlToolOptionsPanel(string xml, RibbonVersion ribbonVersion)
        {
            XmlDocument doc = new XmlDocument();
            // LoadXml throws XmlException on malformed text. Nothing here catches it, so the
            // constructor fails before any group is added.
            doc.LoadXml(xml);
            Read(doc, ribbonVersion);
        }

        public DynamicToolOptionsPanelGroup FindGroup(string name)
        {
            // Groups are matched by exact, case-sensitive Name, and the first match is returned.
            // Groups of other types in the bar are skipped. No match returns null, which tells the
            // group reader to create a new group.
            return ExplorerBar.Groups.OfType<DynamicToolOptionsPanelGroup>().FirstOrDefault(groupItem => groupItem.Name == name);
        }

        public void AddGroup(DynamicToolOptionsPanelGroup group)
        {
            // The group is initialised before it joins the bar.
            InitializeGroup(group);

            ExplorerBar.Groups.Add(group);
        }

        public void Read(XmlDocument doc, RibbonVersion ribbonVersion)
        {
            // A version with no case falls through the switch, nothing is read, and the panel
            // keeps only the groups it already had.
            switch (ribbonVersion)
            {
                case RibbonVersion.V14:
                    ReadV14(doc);
                    return;

                case RibbonVersion.V15:
                    ReadV15(doc);
                    return;

                case RibbonVersion.V16:
                    ReadV16(doc);
                    return;

                case RibbonVersion.V17:
                    ReadV17(doc);
                    return;

                case RibbonVersion.V18:
                    ReadV18(doc);
                    return;

				case RibbonVersion.V19:
					ReadV19(doc);
					return;

				case RibbonVersion.V20:
					ReadV20(doc);
					return;

				case RibbonVersion.V21:
					ReadV21(doc);
					return;

				case RibbonVersion.V22:
					ReadV22(doc);
					return;

				case RibbonVersion.V23:
					ReadV23(doc);
					return;
			}
        }

        private void ReadV14(XmlDocument doc)
        {
            // Only FileNotFoundException is caught; any other exception from a panel reader
            // propagates. Groups added before the exception stay in the bar.
            try
            {
                // The constructor never passes null here, but Read is public and may be called
                // with a null document.
                if (doc == null)
                {
                    return;
                }
                XmlNode documentElement = doc.DocumentElement;
                if (documentElement == null)
                {
                    return;
                }
                // Only direct children of the root are examined, and "panel" is compared with ==,
                // so the match is case-sensitive and nested panel elements are not found.
                foreach (XmlNode child in documentElement.ChildNodes)
                {
                    if (child.Name == "panel")
                    {
                        // A new reader is created for each panel element; the readers hold no
                        // state between elements.
                        var panel = new Ribbon.V14.PanelXml();
                        panel.Read(this, child);
                    }
                }
            }
            catch (System.IO.FileNotFoundException)
            {
            }
        }

        /// <summary>
        /// Same as ReadV14: version 15 has no panel reader of its own and keeps the version 14 format.
        /// </summary>
        private void ReadV15(XmlDocument doc)
        {
            try
            {
                if (doc == null)
                {
                    return;
                }
                XmlNode documentElement = doc.DocumentElement;
                if (documentElement == null)
                {
                    return;
                }
                foreach (XmlNode child in documentElement.ChildNodes)
                {
                    if (child.Name == "panel")
                    {
                        var panel = new Ribbon.V14.PanelXml();
                        panel.Read(this, child);
                    }
                }
            }
            catch (System.IO.FileNotFoundException)
            {
            }
        }

        /// <summary>
        /// Same as ReadV14: version 16 has no panel reader of its own and keeps the version 14 format.
        /// </summary>
        private void ReadV16(XmlDocument doc)
        {
            try
            {
                if (doc == null)
                {
                    return;
                }
                XmlNode documentElement = doc.DocumentElement;
                if (documentElement == null)
                {
                    return;
                }
                foreach (XmlNode child in documentElement.ChildNodes)
                {
                    if (child.Name == "panel")
                    {
                        var panel = new Ribbon.V14.PanelXml();
                        panel.Read(this, child);
                    }
                }
            }
            catch (System.IO.FileNotFoundException)
            {
            }
        }

        /// <summary>
        /// Version 17 has its own panel reader; apart from that, the null guards, the loop and the
        /// exception handling match ReadV14.
        /// </summary>
        private void ReadV17(XmlDocument doc)
        {
            try
            {
                if (doc == null)
                {
                    return;
                }
                XmlNode documentElement = doc.DocumentElement;
                if (documentElement == null)
                {
                    return;
                }
                foreach (XmlNode child in documentElement.ChildNodes)
                {
                    if (child.Name == "panel")
                    {
                        // This is the only line that differs from the version 14 reader.
                        var panel = new Ribbon.V17.PanelXml();
                        panel.Read(this, child);
                    }
                }
            }
            catch (System.IO.FileNotFoundException)
            {
            }
        }

        /// <summary>
        /// Same structure as ReadV14, but it uses the version 18 panel reader.
        /// </summary>
        private void ReadV18(XmlDocument doc)
        {
            try
            {
                if (doc == null)
                {
                    return;
                }
                XmlNode documentElement = doc.DocumentElement;
                if (documentElement == null)
                {
                    return;
                }
                foreach (XmlNode child in documentElement.ChildNodes)
                {
                    if (child.Name == "panel")
                    {
                        var panel = new Ribbon.V18.PanelXml();
                        panel.Read(this, child);
                    }
                }
            }
            catch (System.IO.FileNotFoundException)
            {
            }
        }

		/// <summary>
		/// Same structure as ReadV14, but it uses the version 19 panel reader.
		/// </summary>
		private void ReadV19(XmlDocument doc)
		{
            try
            {
                if (doc == null)
                {
                    return;
                }
                XmlNode documentElement = doc.DocumentElement;
                if (documentElement == null)
                {
                    return;
                }
                foreach (XmlNode child in documentElement.ChildNodes)
                {
                    if (child.Name == "panel")
                    {
                        var panel = new Ribbon.V19.PanelXml();
                        panel.Read(this, child);
                    }
                }
            }
            catch (System.IO.FileNotFoundException)
            {
            }
		}

		/// <summary>
		/// Same structure as ReadV14, but it uses the version 20 panel reader.
		/// </summary>
		private void ReadV20(XmlDocument doc)
		{
			try
			{
				if (doc == null)
				{
					return;
				}
				XmlNode documentElement = doc.DocumentElement;
				if (documentElement == null)
				{
					return;
				}
				foreach (XmlNode child in documentElement.ChildNodes)
				{
					if (child.Name == "panel")
					{
						var panel = new Ribbon.V20.PanelXml();
						panel.Read(this, child);
					}
				}
			}
			catch (System.IO.FileNotFoundException)
			{
			}
		}

		/// <summary>
		/// Same structure as ReadV14, but it uses the version 21 panel reader, which ReadV22 and
		/// ReadV23 also use.
		/// </summary>
		private void ReadV21(XmlDocument doc)
		{
			try
			{
				if (doc == null)
				{
					return;
				}
				XmlNode documentElement = doc.DocumentElement;
				if (documentElement == null)
				{
					return;
				}
				foreach (XmlNode child in documentElement.ChildNodes)
				{
					if (child.Name == "panel")
					{
						var panel = new Ribbon.V21.PanelXml();
						panel.Read(this, child);
					}
				}
			}
			catch (System.IO.FileNotFoundException)
			{
			}
		}

		/// <summary>
		/// Same as ReadV14 but with the version 21 panel reader, which the version 22 readers share.
		/// </summary>
		private void ReadV22(XmlDocument doc)
		{
			try
			{
				if (doc == null)
				{
					return;
				}
				XmlNode documentElement = doc.DocumentElement;
				if (documentElement == null)
				{
					return;
				}
				foreach (XmlNode child in documentElement.ChildNodes)
				{
					if (child.Name == "panel")
					{
						var panel = new Ribbon.V21.PanelXml();
						panel.Read(this, child);
					}
				}
			}
			catch (System.IO.FileNotFoundException)
			{
			}
		}

		/// <summary>
		/// Same as ReadV14 but with the version 21 panel reader, the nearest version that has one.
		/// </summary>
		private void ReadV23(XmlDocument doc)
		{
			try
			{
				if (doc == null)
				{
					return;
				}
				XmlNode documentElement = doc.DocumentElement;
				if (documentElement == null)
				{
					return;
				}
				foreach (XmlNode child in documentElement.ChildNodes)
				{
					if (child.Name == "panel")
					{
						var panel = new Ribbon.V21.PanelXml();
						panel.Read(this, child);
					}
				}
			}
			catch (System.IO.FileNotFoundException)
			{
			}
		}
	}
}
