/*
 * Holds one document's render list before it is resolved against the scene: a bounding box and
 * items, each a part with bodies and references to other documents. It is filled either by
 * BuildRenderList, which makes one identity-placed item from a list of body displays, or by
 * FromStream, which reads XML values by attribute position. Bodies are kept only as ids. The doc
 * field both resolves component references and, later in RenderList, is used to look up body
 * displays.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Xml;

using OblaLio;
using OblaLio.Geometry;
using OblaLio.Rasterizer;

namespace Preview
{
    /// <summary>
    /// Class contains all the data required to render a render list.
    /// </summary>
    public class RenderListIncomplete
    {
        internal IDocument doc;
        internal Box box;
        internal RenderItemIncomplete[] items = EmptyArray<RenderItemIncomplete>.Default;

        public Box EntireBoundBox
        {
            get { return this.box; }
        }

        public static RenderListIncomplete CreateForRetrieval(IDocument doc)
        {
            return new RenderListIncomplete(doc);
        }

        public RenderListIncomplete(IDocument doc)
        {
            this.doc = doc;
        }

        /// <summary>
        /// Makes a single item with an identity transform and an empty component path, holding one
        /// visible, opaque sub item with a fixed colour per pair. It sets box to the union of the
        /// pairs' bounding boxes. An empty list gives one item with no bodies and an empty box.
        /// Only the ObjectId is kept, so the body displays must be found again by document and id
        /// when the render list is built.
        /// </summary>
        public void BuildRenderList(IList<Pair<Preview.BodyDisplay, ObjectId>> bodyDisplayList)
        {
            this.box = Box.Empty;

            RenderItemIncomplete partItem = new RenderItemIncomplete();
            partItem.compPath = new ObjectId[0];
            partItem.isDimmed = false;
            partItem.transform = Matrix.Identity;

            partItem.subItems = new RenderSubItemIncomplete[bodyDisplayList.Count];
            int subItemIndex = 0;
            foreach (Pair<Preview.BodyDisplay, ObjectId> itemPair in bodyDisplayList)
            {
                RenderSubItemIncomplete subItem = new RenderSubItemIncomplete(partItem);
                subItem.visible = true;
                subItem.bodyType = DesignBodyType.OpenForm;
                subItem.color = Color.FromArgb(143, 143, 175);
                subItem.fillStyle = FillStyle.Opaque;
                subItem.objectId = itemPair.Second;
                this.box += itemPair.First.BoundingBox;
                partItem.subItems[subItemIndex++] = subItem;
            }

            partItem.externalComponents = EmptyArray<ExternalComponent>.Default;
            this.items = new RenderItemIncomplete[] { partItem };
        }

        /// <summary>
        /// Expects the reader on the list element and reads itemsCount Item elements, each followed
        /// by its Body and Component elements. Attributes are taken by index, so their order in the
        /// XML is fixed, and parse errors from XmlConvert propagate. When scene.cancel is set, the
        /// loops stop and the unread slots of items and subItems stay null. The method returns true
        /// in every case.
        /// </summary>
        public bool FromStream(Scene scene, XmlReader reader, int itemsCount)
        {
            int i;
            int j;
            int k;
            string[] strArray;
            int num3;
            int num4;
            // An optional third attribute holds six comma-separated numbers, passed in order to
            // the Box constructor; without it, box is left unchanged.
            if (reader.AttributeCount > 2)
            {
                string[] strArray1 = reader[2].Split(new char[] { ',' });
                double num = XmlConvert.ToDouble(strArray1[0]);
                double num1 = XmlConvert.ToDouble(strArray1[1]);
                double num2 = XmlConvert.ToDouble(strArray1[2]);
                double num31 = XmlConvert.ToDouble(strArray1[3]);
                double num41 = XmlConvert.ToDouble(strArray1[4]);
                double num5 = XmlConvert.ToDouble(strArray1[5]);
                this.box = new Box(num, num1, num2, num31, num41, num5);
            }

            this.items = new RenderItemIncomplete[itemsCount];
            for (i = 0; i < itemsCount && !scene.cancel; i++)
            {
                reader.ReadToFollowing("Item");
                RenderItemIncomplete renderItemIncomplete = new RenderItemIncomplete();
                // Ids are written as two colon-separated integers; for example, "12:34" gives
                // ObjectId(12, 34).
                strArray = reader[0].Split(new char[] { ':' });
                num3 = XmlConvert.ToInt32(strArray[0]);
                num4 = XmlConvert.ToInt32(strArray[1]);
                renderItemIncomplete.partId = new ObjectId(num3, num4);
                // Only the value 1 counts as dimmed; any other integer gives false.
                renderItemIncomplete.isDimmed = XmlConvert.ToInt32(reader[1]) == 1;
                // The transform is a comma-separated list of numbers of any length, handed to
                // Matrix.Create as is.
                strArray = reader[2].Split(new char[] { ',' });
                double[] numArray = new double[strArray.Length];
                for (j = 0; j < numArray.Length; j++)
                {
                    numArray[j] = XmlConvert.ToDouble(strArray[j]);
                }
                renderItemIncomplete.transform = Matrix.Create(numArray);

                // Attributes 3 and 4 give how many Body and Component elements follow for this
                // item.
                int num5 = XmlConvert.ToInt32(reader[3]);
                int num6 = XmlConvert.ToInt32(reader[4]);

                // The optional sixth attribute is the component path as comma-separated ids; an
                // empty value keeps the shared empty array.
                if (reader.AttributeCount > 5)
                {
                    string str = reader[5];
                    if (str.Length > 0)
                    {
                        string[] strArray2 = str.Split(new char[] { ',' });
                        renderItemIncomplete.compPath = new ObjectId[strArray2.Length];
                        j = 0;
                        while (j < strArray2.Length)
                        {
                            strArray = strArray2[j].Split(new char[] { ':' });
                            num3 = XmlConvert.ToInt32(strArray[0]);
                            num4 = XmlConvert.ToInt32(strArray[1]);
                            renderItemIncomplete.compPath[j] = new ObjectId(num3, num4);
                            j++;
                        }
                    }
                }

                renderItemIncomplete.subItems = new RenderSubItemIncomplete[num5];
                for (j = 0; j < num5 && !scene.cancel; j++)
                {
                    reader.ReadToFollowing("Body");
                    RenderSubItemIncomplete subItemIncomplete = new RenderSubItemIncomplete(renderItemIncomplete);
                    renderItemIncomplete.subItems[j] = subItemIncomplete;
                    strArray = reader[0].Split(new char[] { ':' });
                    num3 = XmlConvert.ToInt32(strArray[0]);
                    num4 = XmlConvert.ToInt32(strArray[1]);
                    subItemIncomplete.objectId = new ObjectId(num3, num4);
                    subItemIncomplete.visible = XmlConvert.ToInt32(reader[1]) == 1;
                    // The colour is a single 32-bit ARGB integer, and its alpha byte later decides
                    // whether RenderList treats the body as transparent.
                    subItemIncomplete.color = Color.FromArgb(XmlConvert.ToInt32(reader[2]));
                    subItemIncomplete.fillStyle = (FillStyle)XmlConvert.ToInt32(reader[3]);
                    subItemIncomplete.bodyType = (DesignBodyType)XmlConvert.ToInt32(reader[4]);
                    // The attributes after the fifth are optional. Without them, the rendering
                    // style keeps its default, the finish style falls back to MediumGloss, and the
                    // transform stays null, which RenderList treats as no body transform.
                    if (reader.AttributeCount > 5)
                    {
                        subItemIncomplete.renderingStyle = (RenderingStyle)XmlConvert.ToInt32(reader[5]);
                    }

                    if (reader.AttributeCount > 6)
                    {
                        subItemIncomplete.finishStyle = (FinishStyle)XmlConvert.ToInt32(reader[6]);
                    }
                    else
                    {
                        subItemIncomplete.finishStyle = FinishStyle.MediumGloss;
                    }

                    if (reader.AttributeCount > 7)
                    {
                        strArray = reader[7].Split(new char[] { ',' });
                        numArray = new double[strArray.Length];
                        for (int s = 0; s < numArray.Length; s++)
                        {
                            numArray[s] = XmlConvert.ToDouble(strArray[s]);
                        }
                        subItemIncomplete.transform = Matrix.Create(numArray);
                    }
                }

                if (num6 > 0 && !scene.cancel)
                {
                    renderItemIncomplete.externalComponents = new ExternalComponent[num6];
                    j = 0;
                    while (j < num6 && !scene.cancel)
                    {
                        // The first attribute holds three colon-separated parts: a GUID, an
                        // integer, and the id of the external document in this document's table.
                        // The second attribute is the placement transform.
                        reader.ReadToFollowing("Component");
                        strArray = reader[0].Split(new char[] { ':' });
                        Guid guid = new Guid(strArray[0]);
                        num4 = XmlConvert.ToInt32(strArray[1]);
                        PersistentId persistentId = new PersistentId(guid, num4);
                        string str1 = strArray[2];
                        strArray = reader[1].Split(new char[] { ',' });
                        numArray = new double[strArray.Length];
                        for (k = 0; k < numArray.Length; k++)
                        {
                            numArray[k] = XmlConvert.ToDouble(strArray[k]);
                        }

                        Matrix matrix = Matrix.Create(numArray);
                        IDocument docExternal;
                        // A component whose document id is unknown leaves its slot null, and
                        // RenderList skips such entries.
                        if (this.doc.TryGetExternalDocument(str1, out docExternal))
                        {
                            renderItemIncomplete.externalComponents[j] = new ExternalComponent(docExternal, matrix);
                        }

                        j++;
                    }
                }

                this.items[i] = renderItemIncomplete;
            }
            return true;
        }
    }
}
