using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Globalization;
using System.IO.Compression;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Streaming implementations to serialize hidden line data
    /// </summary>
    public class HiddenLineSerializer : IHiddenLineWriter, IHiddenLineReader
    {
        /// <summary>
        /// A reader instance is built with null views. Only Write reads viewsToStream.
        /// </summary>
        private HiddenLineSerializer(IDocument document, List<ViewIdWithHiddenLineData> views)
        {
            this.document = document;
            this.viewsToStream = views;
        }

        static IEvalContext GetEvalContext(IDocument doc)
        {
            return doc != null ? DocManager.Instance.GetContext(doc) : null;
        }

        /// <summary>
        /// Create a writer with all the hidden line data for the specified document
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        public static IHiddenLineWriter CreateWriter(IDocument document)
        {
            // Stays null when writing is switched off or no view has valid hidden-line data, so
            // callers must handle a null writer.
            IHiddenLineWriter writer = null;
            if (createWriter)
            {
                var views = new List<ViewIdWithHiddenLineData>();

                foreach (var drawing in Drawing.Drawing.GetDrawings(GetEvalContext(document)))
                {
                    // Format drawings are never written.
                    if (!drawing.IsFormat)
                    {
                        foreach (var sheet in drawing.Sheets)
                        {
                            foreach (var view in sheet.Views)
                            {
                                //serialize if the hidden line view context is valid
                                if (view.HiddenLineContext.IsValid())
                                {
                                    // Drawing views are keyed by their definition's PersistentId.
                                    // Design views below use the scene's own PersistentId. Read
                                    // pairs each id with the document again.
                                    var id = view.Definition.PersistentId;
                                    var data = view.HiddenLineContext.GetHiddenLineData();
                                    views.Add(new ViewIdWithHiddenLineData(id, data));
                                }
                            }
                        }
                    }
                }

                // Design-window views are collected after all drawing views, so they follow them
                // in the stream.
                foreach (DesignWindow window in InteractionWindow.GetDocumentWindows(document).OfType<DesignWindow>())
                {
                    foreach (DesignScene view in window.Views)
                    {
                        if (view.HiddenLineContext.IsValid())
                        {
                            var id = view.PersistentId;
                            var data = view.HiddenLineContext.GetHiddenLineData();
                            views.Add(new ViewIdWithHiddenLineData(id, data));
                        }
                    }
                }

                //if there are no views with hidden line data don't write anything
                if (views.Count != 0)
                {
                    writer = new HiddenLineSerializer(document, views);
                }
            }

            return writer;
        }

        /// <summary>
        /// Write the content to the given stream
        /// </summary>
        /// <param name="stream"></param>
        public void Write(Stream stream)
        {
            XmlWriterSettings settings = new XmlWriterSettings { };
            using (var writer = XmlWriter.Create(stream, settings))
            {
                writer.WriteStartDocument();
                using (new StartElement(writer, "HiddenLineData"))
                {
                    // "R" (round-trip) formatting lets Read's exact == comparison against
                    // HiddenLineData.Version match after parsing.
                    writer.WriteAttributeString("Version", String.Format(CultureInfo.InvariantCulture, "{0:R}", HiddenLineData.Version));
                    // Read loops exactly this many times, so this count must equal the number of
                    // View elements written below.
                    writer.WriteAttributeString("Views", String.Format(CultureInfo.InvariantCulture, "{0}", viewsToStream.Count));
                    foreach (var viewData in viewsToStream)
                    {
                        string id = viewData.Id.ToString();
                        using (new StartElement(writer, "View"))
                        {
                            writer.WriteAttributeString("Id", id);
                            viewData.Data.ToStream(writer);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Create a reader object that will use the source to load hidden line data to a document
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        public static IHiddenLineReader CreateReader(IDocument document)
        {
            return new HiddenLineSerializer(document, null);
        }

        /// <summary>
        /// Read the content from the stream
        /// </summary>
        /// <param name="stream"></param>
        public void Read(Stream stream)
        {
            using (XmlReader reader = XmlReader.Create(stream))
            {
                // If no HiddenLineData element is found, HasAttributes is false and nothing is
                // loaded.
                reader.ReadToFollowing("HiddenLineData");
                // On a version mismatch the whole stream is ignored rather than partly read.
                if (reader.HasAttributes &&
                    XmlConvert.ToDouble(reader.GetAttribute("Version")) == HiddenLineData.Version)
                {
                    XmlDocument doc = new XmlDocument();
                    // Index 1 is the Views attribute only because Write emits Version before
                    // Views. Change both together.
                    int views = XmlConvert.ToInt32(reader[1]);
                    for (int i = 0; i < views; i++)
                    {
                        PersistentId id;
                        HiddenLineData data;
                        // An entry that fails to parse is skipped but still uses up one iteration
                        // of the count.
                        if (HiddenLineData.FromStream(reader, doc, out id, out data))
                        {
                            // Pairing the id with the document keeps equal ids from different
                            // documents apart.
                            var key = new TargetId<PersistentId>(document, id);
                            // The first data stored for a key wins. A later duplicate id or a
                            // later load does not overwrite it.
                            if (!GraphicsSceneContext.IncompleteHiddenLines.ContainsKey(key))
                            {
                                GraphicsSceneContext.IncompleteHiddenLines[key] = data;
                            }
                        }
                    }

                }
            }
        }


        IDocument document;
        List<ViewIdWithHiddenLineData> viewsToStream;
        //Flag used to control if we should write out the hidden lines at the end of a save.
        static bool createWriter = true;
    }
}
