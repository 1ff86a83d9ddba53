/*
 * Flattens render lists into the lists used for drawing. Starting from one document's list and a
 * transform, it walks each item. It first recurses into the lists of referenced documents, with
 * each placement composed onto the transform. It then turns each visible body whose display the
 * scene knows into a body item, sorted as opaque or transparent. It also builds a part item per
 * item and grows sceneBox by the transformed bounds of every body it adds.
 */
using System.Collections.Generic;

using OblaLio;
using OblaLio.Geometry;

namespace Preview
{
    public class RenderList
    {
        internal Box sceneBox;
        internal List<RenderBodyItem> bodies = new List<RenderBodyItem>();
        internal List<RenderBodyItem> transparentBodies = new List<RenderBodyItem>();
        internal List<RenderPartItem> parts = new List<RenderPartItem>();

        internal RenderList()
        {
        }

        /// <summary>
        /// Starts sceneBox empty, so the box covers only the bodies added by this traversal.
        /// </summary>
        internal void BuildRenderList(Scene scene, RenderListIncomplete list, Matrix transform)
        {
            this.sceneBox = Box.Empty;
            TraverseRenderList(scene, list, transform);
        }

        internal void TraverseRenderList(Scene scene, RenderListIncomplete list, Matrix transform)
        {
            foreach (RenderItemIncomplete item in list.items)
            {
                // Null entries are components whose document FromStream could not resolve; they
                // are skipped, and so are documents without a render list in the scene. The parent
                // transform stays on the left of the composition.
                foreach (ExternalComponent et in item.externalComponents)
                {
                    if (et == null)
                    {
                        continue;
                    }

                    RenderListIncomplete subItem;
                    if (scene.renderLists.TryGetValue(et.doc, out subItem))
                    {
                        TraverseRenderList(scene, subItem, transform * et.transform);
                    }
                }

                if (item.subItems != null)
                {
                    // Body items refer to this part item. Its transform composes the incoming
                    // transform with the item's own, and isTransformed is false only when the
                    // result is the identity.
                    RenderPartItem partItem = new RenderPartItem(null, null, null, null);
                    partItem.transform = transform * item.transform;
                    partItem.isTransformed = !partItem.transform.IsIdentity;
                    // Remembers the opaque body count before this item, so we can tell afterwards
                    // whether it added any.
                    int index = this.bodies.Count;
                    for (int i = 0; i < item.subItems.Length; i++)
                    {
                        RenderSubItemIncomplete subItem = item.subItems[i];
                        if (!subItem.visible)
                        {
                            continue;
                        }

                        TargetId<ObjectId> target = new TargetId<ObjectId>(list.doc, subItem.objectId);
                        BodyDisplay body;
                        // Bodies are looked up by this list's document and the body id, so a body
                        // without a registered display is left out without notice.
                        if (scene.bodyDisplays.TryGetValue(target, out body))
                        {
                            RenderBodyItem bodyItem = new RenderBodyItem(partItem);
                            bodyItem.fillStyle = subItem.fillStyle;
                            bodyItem.SetColors(subItem.color, OblaLio.ColorValue.Empty);
                            bodyItem.bodyDisplay = body;
                            bodyItem.transform = subItem.transform;

                            // A body counts as transparent by its fill style or by its colour's
                            // alpha; for example, an opaque fill with alpha 128 still goes to
                            // transparentBodies.
                            if (bodyItem.fillStyle == FillStyle.Transparent || bodyItem.bodyColor.A < 255)
                            {
                                this.transparentBodies.Add(bodyItem);
                            }
                            else
                            {
                                this.bodies.Add(bodyItem);
                            }

                            // The bounds get the body's own transform first, when it has one,
                            // and then the part transform, as the bodies are drawn.
                            Box box = body.BoundingBox;
                            if (bodyItem.transform != null)
                            {
                                box = bodyItem.transform * box;
                            }
                            box = partItem.transform * box;

                            this.sceneBox += box;
                        }
                    }

                    // The part is listed only when it added an opaque body. A part with only
                    // transparent bodies is left out of parts, though its body items still refer
                    // to it.
                    if (index < this.bodies.Count)
                    {
                        this.parts.Add(partItem);
                    }
                }
            }
        }
    }
}
