/*
 * Builds a dynamic mini toolbar from an XML string, choosing a reader by ribbon version. The
 * constructor parses the string, and Read then dispatches to one ReadVxx method per supported
 * version. Each reader finds the first direct child of the root named miniToolbar and passes it,
 * with this toolbar, to a MiniToolbarXml builder from a Ribbon version namespace. Versions 14 to
 * 16 share the V14 builder, 17 to 20 each have their own, and 21 to 23 share the V21 builder. A
 * version outside V14 to V23 reads nothing.
 */
using System;
using System.Diagnostics;
using System.Xml;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Parse XML creating a miniToolbar
    /// </summary>
    internal class XmlMiniToolbar : DynamicMiniToolbar
    {
        /// <summary>
        /// Uses the given ribbon version to parse the xml
        /// </summary>
        public XmlMiniToolbar(string xml, RibbonVersion ribbonVersion)
        {
            // Any failure in parsing or reading, such as malformed XML making LoadXml throw, is
            // written to the trace output and swallowed, so the toolbar is left without the parsed
            // content rather than the constructor throwing.
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                Read(doc, ribbonVersion);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
            }
        }

        /// <summary>
        /// Can also be called with an already loaded document; when it is called directly,
        /// exceptions other than FileNotFoundException from the readers reach the caller, because
        /// only the constructor wraps this in a catch-all.
        /// </summary>
        public void Read(XmlDocument doc, RibbonVersion ribbonVersion)
        {
            // The enum is compared as integers, and each case picks one reader; the default branch
            // reads nothing, so an unlisted version leaves the toolbar unread with no error.
            switch ((int)ribbonVersion)
            {
                case (int)RibbonVersion.V14:
                    ReadV14(doc);
                    break;
                case (int)RibbonVersion.V15:
                    ReadV15(doc);
                    break;
                case (int)RibbonVersion.V16:
                    ReadV16(doc);
                    break;
                case (int)RibbonVersion.V17:
                    ReadV17(doc);
                    break;
                case (int)RibbonVersion.V18:
                    ReadV18(doc);
                    break;
                case (int)RibbonVersion.V19:
                    ReadV19(doc);
                    break;
                case (int)RibbonVersion.V20:
                    ReadV20(doc);
                    break;
                case (int)RibbonVersion.V21:
                    ReadV21(doc);
                    break;
                case (int)RibbonVersion.V22:
                    ReadV22(doc);
                    break;
                case (int)RibbonVersion.V23:
                    ReadV23(doc);
                    break;
                default:
                    break;
            }
        }

        private void ReadV14(XmlDocument doc)
        {
            // Only FileNotFoundException is swallowed here, which leaves whatever the builder had
            // already added; any other exception propagates to the caller.
            try
            {
                // A null document, or one without a root element, is tolerated and reads nothing.
                XmlNode root = doc?.DocumentElement;
                if (root != null)
                {
                    // Only direct children of the root are searched, with a case-sensitive name
                    // match, so a miniToolbar element nested deeper is not found.
                    foreach (XmlNode node in root.ChildNodes)
                    {
                        if (node.Name == "miniToolbar")
                        {
                            Ribbon.V14.MiniToolbarXml toolbarBuilder = new Ribbon.V14.MiniToolbarXml();
                            // The builder fills this toolbar in place, and the break stops after
                            // the first match, so any further miniToolbar elements are ignored.
                            toolbarBuilder.Read(this, node);
                            break;
                        }
                    }
                }
            }
            catch (System.IO.FileNotFoundException) { }
        }

        // Version 15 has no mini toolbar reader of its own and keeps the version 14 format.
        private void ReadV15(XmlDocument doc)
        {
            // Same search and error handling as ReadV14: the first direct miniToolbar child of the
            // root is used, and FileNotFoundException is ignored.
            try
            {
                XmlNode root = doc?.DocumentElement;
                if (root != null)
                {
                    foreach (XmlNode node in root.ChildNodes)
                    {
                        if (node.Name == "miniToolbar")
                        {
                            Ribbon.V14.MiniToolbarXml toolbarBuilder = new Ribbon.V14.MiniToolbarXml();
                            toolbarBuilder.Read(this, node);
                            break;
                        }
                    }
                }
            }
            catch (System.IO.FileNotFoundException) { }
        }

        // Version 16 has no mini toolbar reader of its own and keeps the version 14 format.
        private void ReadV16(XmlDocument doc)
        {
            try
            {
                XmlNode root = doc?.DocumentElement;
                if (root != null)
                {
                    foreach (XmlNode node in root.ChildNodes)
                    {
                        if (node.Name == "miniToolbar")
                        {
                            // Shares the builder type with ReadV14 and ReadV15, so a change to the
                            // V14 reader affects all three versions.
                            Ribbon.V14.MiniToolbarXml toolbarBuilder = new Ribbon.V14.MiniToolbarXml();
                            toolbarBuilder.Read(this, node);
                            break;
                        }
                    }
                }
            }
            catch (System.IO.FileNotFoundException) { }
        }

        private void ReadV17(XmlDocument doc)
        {
            try
            {
                XmlNode root = doc?.DocumentElement;
                if (root != null)
                {
                    foreach (XmlNode node in root.ChildNodes)
                    {
                        if (node.Name == "miniToolbar")
                        {
                            // First version with its own builder; from here through V20, each
                            // version reads with the MiniToolbarXml of its own namespace.
                            Ribbon.V17.MiniToolbarXml toolbarBuilder = new Ribbon.V17.MiniToolbarXml();
                            toolbarBuilder.Read(this, node);
                            break;
                        }
                    }
                }
            }
            catch (System.IO.FileNotFoundException) { }
        }

        private void ReadV18(XmlDocument doc)
        {
            try
            {
                XmlNode root = doc?.DocumentElement;
                if (root != null)
                {
                    foreach (XmlNode node in root.ChildNodes)
                    {
                        if (node.Name == "miniToolbar")
                        {
                            // The V18 builder interprets the element, but the search around it is
                            // the same as in the other readers, so a change to how the miniToolbar
                            // element is located has to be repeated in every ReadVxx method.
                            Ribbon.V18.MiniToolbarXml toolbarBuilder = new Ribbon.V18.MiniToolbarXml();
                            toolbarBuilder.Read(this, node);
                            break;
                        }
                    }
                }
            }
            catch (System.IO.FileNotFoundException) { }
        }

        private void ReadV19(XmlDocument doc)
        {
            try
            {
                XmlNode root = doc?.DocumentElement;
                if (root != null)
                {
                    foreach (XmlNode node in root.ChildNodes)
                    {
                        if (node.Name == "miniToolbar")
                        {
                            // Uses the V19 builder; the rest mirrors ReadV17.
                            Ribbon.V19.MiniToolbarXml toolbarBuilder = new Ribbon.V19.MiniToolbarXml();
                            toolbarBuilder.Read(this, node);
                            break;
                        }
                    }
                }
            }
            catch (System.IO.FileNotFoundException) { }
        }

        private void ReadV20(XmlDocument doc)
        {
            try
            {
                XmlNode root = doc?.DocumentElement;
                if (root != null)
                {
                    foreach (XmlNode node in root.ChildNodes)
                    {
                        if (node.Name == "miniToolbar")
                        {
                            // Uses the V20 builder, the last one tied to a single version.
                            Ribbon.V20.MiniToolbarXml toolbarBuilder = new Ribbon.V20.MiniToolbarXml();
                            toolbarBuilder.Read(this, node);
                            break;
                        }
                    }
                }
            }
            catch (System.IO.FileNotFoundException) { }
        }

        private void ReadV21(XmlDocument doc)
        {
            try
            {
                XmlNode root = doc?.DocumentElement;
                if (root != null)
                {
                    foreach (XmlNode node in root.ChildNodes)
                    {
                        if (node.Name == "miniToolbar")
                        {
                            // The V21 builder also serves ReadV22 and ReadV23, so a change to it
                            // applies to all three versions.
                            Ribbon.V21.MiniToolbarXml toolbarBuilder = new Ribbon.V21.MiniToolbarXml();
                            toolbarBuilder.Read(this, node);
                            break;
                        }
                    }
                }
            }
            catch (System.IO.FileNotFoundException) { }
        }

        // Version 22 has no mini toolbar reader of its own and keeps the version 21 format.
        private void ReadV22(XmlDocument doc)
        {
            try
            {
                XmlNode root = doc?.DocumentElement;
                if (root != null)
                {
                    foreach (XmlNode node in root.ChildNodes)
                    {
                        if (node.Name == "miniToolbar")
                        {
                            // Same V21 builder as ReadV21; only the method name and its switch
                            // case differ.
                            Ribbon.V21.MiniToolbarXml toolbarBuilder = new Ribbon.V21.MiniToolbarXml();
                            toolbarBuilder.Read(this, node);
                            break;
                        }
                    }
                }
            }
            catch (System.IO.FileNotFoundException) { }
        }

        // Version 23 has no mini toolbar reader of its own and keeps the version 21 format.
        private void ReadV23(XmlDocument doc)
        {
            try
            {
                XmlNode root = doc?.DocumentElement;
                if (root != null)
                {
                    foreach (XmlNode node in root.ChildNodes)
                    {
                        if (node.Name == "miniToolbar")
                        {
                            // Last supported version; a new ribbon version needs both a case in
                            // Read and a reader like this one, or it falls into the default branch
                            // and reads nothing.
                            Ribbon.V21.MiniToolbarXml toolbarBuilder = new Ribbon.V21.MiniToolbarXml();
                            toolbarBuilder.Read(this, node);
                            break;
                        }
                    }
                }
            }
            catch (System.IO.FileNotFoundException) { }
        }
    }
}
