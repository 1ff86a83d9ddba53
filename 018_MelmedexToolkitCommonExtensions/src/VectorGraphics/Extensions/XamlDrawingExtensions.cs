using Melmedex.Toolkit.Common.Extensions.VectorGraphics.Svg;
using Melmedex.Toolkit.Common.Extensions.VectorGraphics.Xaml;

using System;
using System.Collections.Generic;
using System.Linq;

namespace Melmedex.Toolkit.Common.Extensions.VectorGraphics.Extensions
{
    /// <summary>
    /// VectorGraphics XamlDrawing Class extension.
    /// </summary>
    public static class XamlDrawingExtensions
    {
        /// <summary>
        /// Converts a <see cref="XamlDrawing"/> (a drawing group or a single geometry drawing) to an svg group of type
        /// <typeparamref name="T"/>. Gradients, clip paths and masks the shapes refer to are gathered in one defs element,
        /// the first child of the result.
        /// </summary>
        /// <typeparam name="T">The svg group type to create, e.g. <see cref="SvgRoot"/>.</typeparam>
        /// <param name="self"><see cref="XamlDrawing"/> instance to convert.</param>
        /// <param name="rect">Location and size of the graphics device.</param>
        public static T Convert<T>(this XamlDrawing self, SvgRect rect)
            where T : SvgGroup, new()
        {
            var defs = new SvgDefinitions();
            var items = new List<object>();
            var names = new List<ItemsChoiceType>();

            if (self.Item is XamlDrawingGroup group)
            {
                var svgGroup = group.Convert(ref defs, rect);
                Add(items, names, svgGroup);
            }
            else if (self.Item is XamlGeometryDrawing geometryDrawing)
            {
                foreach (var shape in geometryDrawing.Convert(ref defs, rect))
                {
                    Add(items, names, shape);
                }
            }

            if (defs.Items != null && defs.Items.Any())
            {
                items.Insert(0, defs);
                names.Insert(0, ItemsChoiceType.defs);
            }

            return new T
            {
                Items = items.ToArray(),
                ItemsElementName = names.ToArray()
            };
        }

        /// <summary>
        /// Converts a <see cref="XamlDrawingGroup"/> to an svg "g" element: its drawings become the children, its clip
        /// geometry a clip-path, its transform the transform attribute and its opacity the opacity attribute.
        /// </summary>
        /// <param name="self"><see cref="XamlDrawingGroup"/> instance to convert.</param>
        /// <param name="defs"><see cref="SvgDefinitions"/> containing gradients and similar defined resources.</param>
        /// <param name="rect">Location and size of graphics device.</param>
        public static SvgGroup Convert(this XamlDrawingGroup self, ref SvgDefinitions defs, SvgRect rect)
        {
            var svgGroup = new SvgGroup();
            var items = new List<object>();
            var names = new List<ItemsChoiceType>();

            if (self.OpacitySpecified)
            {
                svgGroup.opacity = self.Opacity;
                svgGroup.opacitySpecified = true;
            }

            AddChildren(self, ref defs, rect, svgGroup, items, names);

            svgGroup.Items = items.ToArray();
            svgGroup.ItemsElementName = names.ToArray();
            return svgGroup;
        }

        private static void AddChildren(XamlDrawingGroup self, ref SvgDefinitions defs, SvgRect rect, SvgGroup svgGroup, List<object> items, List<ItemsChoiceType> names)
        {
            if (self.Items == null)
            {
                return;
            }

            for (int i = 0; i < self.Items.Length; i++)
            {
                var item = self.Items[i];
                var name = self.ItemsElementName != null && i < self.ItemsElementName.Length
                    ? self.ItemsElementName[i]
                    : Xaml.ItemsChoiceType.DrawingGroup;

                if (item is XamlGeometryDrawing geometryDrawing)
                {
                    foreach (var shape in geometryDrawing.Convert(ref defs, rect))
                    {
                        Add(items, names, shape);
                    }
                }
                else if (item is XamlDrawingGroup childGroup)
                {
                    // DrawingGroup.Children and DrawingCollection only wrap the drawings of this group; a DrawingGroup
                    // is a group of its own.
                    if (name == Xaml.ItemsChoiceType.DrawingGroup)
                    {
                        Add(items, names, childGroup.Convert(ref defs, rect));
                    }
                    else
                    {
                        AddChildren(childGroup, ref defs, rect, svgGroup, items, names);
                    }
                }
                else if (item is XamlGeometryProperty clipGeometry)
                {
                    svgGroup.clippath = clipGeometry.ConvertToClipPath(ref defs);
                }
                else if (item is XamlTransform transform)
                {
                    svgGroup.transform = transform.Convert();
                }
                else
                {
                    throw new NotImplementedException();
                }
            }
        }

        private static void Add(List<object> items, List<ItemsChoiceType> names, SvgElementBase element)
        {
            items.Add(element);
            names.Add(GetElementName(element));
        }

        private static ItemsChoiceType GetElementName(SvgElementBase element)
        {
            switch (element)
            {
                case SvgPath _:
                    return ItemsChoiceType.path;
                case SvgRect _:
                    return ItemsChoiceType.rect;
                case SvgEllipse _:
                    return ItemsChoiceType.ellipse;
                case SvgLine _:
                    return ItemsChoiceType.line;
                case SvgCircle _:
                    return ItemsChoiceType.circle;
                case SvgPolygon _:
                    return ItemsChoiceType.polygon;
                case SvgForeignObject _:
                    return ItemsChoiceType.foreignObject;
                case SvgReuse _:
                    return ItemsChoiceType.use;
                case SvgRoot _:
                    return ItemsChoiceType.svg;
                case SvgSymbol _:
                    return ItemsChoiceType.symbol;
                default:
                    return ItemsChoiceType.g;
            }
        }
    }
}
