/*
 * Writes and reads per-view render lists as XML. RenderListWriter emits a RenderList root holding
 * the serializer version and the view count, then one View element per view with its id and item
 * count, and each list writes its own items. RenderListReader finds the root and goes on only when
 * the version matches exactly. It splits each View id at a colon into a guid and an index, and
 * stores each list that loads into the scene context, keyed by document and id. The reader reads
 * counts by attribute position, so it depends on the writer's attribute order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Globalization;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
	public class RenderListWriter : IRenderListWriter
	{
		private IList<ViewIdWithRenderList> viewsToStream;

		public RenderListWriter(IList<ViewIdWithRenderList> views)
		{
            viewsToStream = views;
        }
		

		/// <summary>
		/// Attribute order matters: Read takes the view count and each item count from the second
		/// attribute of its element.
		/// </summary>
		public void Write(Stream stream)
		{
			using (XmlWriter writer = XmlWriter.Create(stream))
			{
				writer.WriteStartDocument();
				using (new StartElement(writer, "RenderList"))
				{
					writer.WriteAttributeString("Version", String.Format(CultureInfo.InvariantCulture, "{0}", GraphicsSceneContext.RenderListSerializer.Version));
					writer.WriteAttributeString("Views", String.Format(CultureInfo.InvariantCulture, "{0}", viewsToStream.Count));

					foreach (ViewIdWithRenderList viewAndDisplay in viewsToStream)
					{
						string viewIdString = viewAndDisplay.Id.ToString();
						using (new StartElement(writer, "View"))
						{
							writer.WriteAttributeString("Id", viewIdString);
							writer.WriteAttributeString("Items", String.Format(CultureInfo.InvariantCulture, "{0}", viewAndDisplay.List.items.Count));
							// An empty list writes only its attributes; Read also loads a list
							// only when its item count is above 0.
							if (viewAndDisplay.List.items.Count > 0)
							{
								viewAndDisplay.List.ToStream(writer);
							}
						}
					}
				}
			}
		}
	}

	public class RenderListReader : IRenderListReader
	{
		private readonly IDocPackage docPackage;
		private readonly IDocument document;

		public RenderListReader(IDocPackage docPackage, IDocument document)
		{
			this.docPackage = docPackage;
			this.document = document;
		}

		public void Read(Stream stream)
		{
			using (XmlReader reader = XmlReader.Create(stream))
			{
				// If there is no RenderList element, the reader is left with no attributes and
				// nothing is loaded.
				reader.ReadToFollowing("RenderList");
				if (reader.HasAttributes)
				{
					// The versions are compared as doubles with exact equality. On a mismatch the
					// whole stream is skipped without an error.
					if (XmlConvert.ToDouble(reader.GetAttribute("Version")) == GraphicsSceneContext.RenderListSerializer.Version)
					{
						// reader[1] is the Views attribute, which Write emits second.
						int listCount = XmlConvert.ToInt32(reader[1]);
						for (int listIndex = 0; listIndex < listCount; ++listIndex)
						{
							reader.ReadToFollowing("View");

							Guid guid;
							int index;
							// Expects the Id text as a guid and an integer index separated by a
							// colon. Text without a colon makes parts[1] throw.
							string[] parts = reader[0].Split(':');
							guid = new Guid(parts[0]);
							index = XmlConvert.ToInt32(parts[1]);
							PersistentId id = new PersistentId(guid, index);

							int itemCount = XmlConvert.ToInt32(reader[1]);
							if (itemCount > 0)
							{
								RenderListIncomplete renderList = RenderListIncomplete.CreateForRetrieval(document);
								// Only lists that FromStream reports as loaded are stored in the
								// scene context.
								if (renderList.FromStream(reader, itemCount))
								{
									TargetId<PersistentId> displayId = new TargetId<PersistentId>(document, id);
									GraphicsSceneContext.RenderListsIncomplete[displayId] = renderList;
								}
							}
						}
					}
				}
			}
		}
	}
}
