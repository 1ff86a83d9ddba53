/*
 * Turns one XAML geometry drawing into SVG shapes that carry stroke and fill attributes, and adds
 * any masks, clip paths and gradients they need to the shared definitions passed by reference.
 * Convert first builds shapes from the geometry: a path string, a path geometry, an ellipse, a
 * line, or a combined geometry expressed through masks. It then applies the pen and brush to each
 * shape. GetBrush resolves a brush into a CSS variable, a hex colour or a gradient URL,
 * registering gradients in the definitions on the way. A circular gradient replaces all shapes
 * with one clipped foreign object.
 */
using Melmedex.Toolkit.Common.Extensions.Parsers;
using Melmedex.Toolkit.Common.Extensions.VectorGraphics.Svg;
using Melmedex.Toolkit.Common.Extensions.VectorGraphics.Xaml;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace Melmedex.Toolkit.Common.Extensions.VectorGraphics.Extensions
{
    /// <summary>
    /// Static extensions class for converting a <see cref="XamlGeometryDrawing"/> to a collection a <see cref="SvgShapeBase"/>.
    /// </summary>
    public static class XamlGeometryDrawingExtensions
    {
        /// <summary>
        /// Format for referring to an svg lineargradient.
        /// </summary>
        public const string GradientUrlFormat = "url('#{0}')";

        /// <summary>
        /// Converts a <see cref="XamlGeometryDrawing"/> to a collection of <see cref="SvgShapeBase"/> implementations.
        /// </summary>
        /// <param name="self"><see cref="XamlGeometryDrawing"/> instance to convert.</param>
        /// <param name="defs"><see cref="SvgDefinitions"/> containing gradients and similar defined resources.</param>
        /// <param name="rect">Location and size of graphics device.</param>
        public static IEnumerable<SvgShapeBase> Convert(this XamlGeometryDrawing self, ref SvgDefinitions defs, SvgRect rect)
        {
            // Holds the outline as path data so the circular-gradient branch further down can clip
            // to it, whichever geometry branch produced it.
            string pathData = null;
            var svgShapes = new List<SvgShapeBase>();
            // The branches are tried in order, so a non-empty Geometry string takes precedence
            // over any geometry element.
            if (!string.IsNullOrEmpty(self.Geometry) || self.GeometryDrawingGeometry?.Item is XamlPathGeometry)
            {
                pathData = !string.IsNullOrEmpty(self.Geometry) ? self.Geometry : (self.GeometryDrawingGeometry?.Item as XamlPathGeometry)?.Convert();
                // The circular-gradient clip path below receives pathData; the ellipse and line
                // branches give theirs as path data too, but a combined shape leaves it null.
                pathData = pathData.ConvertPathData();
                svgShapes.Add(new SvgPath
                {
                    d = pathData
                });
            }
            else if (self.GeometryDrawingGeometry?.Item is XamlEllipseGeometry eg)
            {
                var center = ParseFunctions.ParsePoint(eg.Center);
                // Draws the ellipse as two half arcs from the leftmost point to the rightmost and
                // back. For centre (10,20) with radii 5 and 3 this gives "M5,20 A5,3 0 1 0 15,20
                // A5,3 0 1 0 5,20 Z".
                pathData = string.Format(CultureInfo.InvariantCulture, "M{0},{1} A{2},{3} 0 1 0 {4},{1} A{2},{3} 0 1 0 {0},{1} Z", center.Item1 - eg.RadiusX, center.Item2, eg.RadiusX, eg.RadiusY, center.Item1 + eg.RadiusX);
                svgShapes.Add(new SvgEllipse
                {
                    cx = center.Item1,
                    cy = center.Item2,
                    rx = eg.RadiusX,
                    ry = eg.RadiusY
                });
            }
            else if (self.GeometryDrawingGeometry?.Item is XamlLineGeometry lg)
            {
                var start = ParseFunctions.ParsePoint(lg.StartPoint);
                var end = ParseFunctions.ParsePoint(lg.EndPoint);
                // Uses the point strings exactly as written in XAML rather than the parsed
                // numbers.
                pathData = $"M{lg.StartPoint} L{lg.EndPoint}";
                svgShapes.Add(new SvgLine
                {
                    x1 = start.Item1,
                    y1 = start.Item2,
                    x2 = end.Item1,
                    y2 = end.Item2
                });
            }
            else if (self.GeometryDrawingGeometry?.Item is XamlCombinedGeometry cg)
            {
                // Both operands are reduced to path data so each can serve either as a drawn shape
                // or as a mask cut-out.
                var data1 = cg.Geometry1.ConvertPathData();
                var data2 = cg.Geometry2.ConvertPathData();
                // Each combination is emulated with SVG masks, where white keeps and black hides.
                // Every ConvertToMask call appends a new mask to defs. A mode not handled here
                // adds no shape, so the returned list stays empty.
                switch (cg.GeometryCombineMode)
                {
                    case XamlGeometryCombineMode.Exclude:
                        {
                            // A white device-sized rectangle with Geometry2 painted black leaves
                            // Geometry1 visible only outside Geometry2, giving Geometry1 minus
                            // Geometry2.
                            var maskSvg = new SvgGroup {Items = new object[]
                            {
                                new SvgRect {x = rect.x, y = rect.y, width = rect.width, height = rect.height, fill = "white"},
                                new SvgPath {d = data2, fill = "black" }
                            }, ItemsElementName = new ItemsChoiceType[] { ItemsChoiceType.rect, ItemsChoiceType.path }
                            };
                            svgShapes.Add(new SvgPath
                            {
                                d = data1,
                                mask = XamlGeometryPropertyExtensions.ConvertToMask(maskSvg, ref defs)
                            });
                            break;
                        }

                    case XamlGeometryCombineMode.Intersect:
                        {
                            // A black background with Geometry2 painted white shows Geometry1 only
                            // where it overlaps Geometry2.
                            var maskSvg = new SvgGroup
                            {
                                Items = new object[]
                                {
                                    new SvgRect {x = rect.x, y = rect.y, width = rect.width, height = rect.height, fill = "black"},
                                    new SvgPath {d = data2, fill = "white" }
                                },
                                ItemsElementName = new ItemsChoiceType[] { ItemsChoiceType.rect, ItemsChoiceType.path }
                            };
                            svgShapes.Add(new SvgPath
                            {
                                d = data1,
                                mask = XamlGeometryPropertyExtensions.ConvertToMask(maskSvg, ref defs)
                            });
                            break;
                        }

                    case XamlGeometryCombineMode.Union:
                        {
                            var maskSvg = new SvgGroup
                            {
                                Items = new object[]
                                {
                                    new SvgRect {x = rect.x, y = rect.y, width = rect.width, height = rect.height, fill = "black"},
                                    new SvgPath {d = data1, fill = "white" },
                                    new SvgPath {d = data2, fill = "white" }
                                },
                                ItemsElementName = new ItemsChoiceType[] { ItemsChoiceType.rect, ItemsChoiceType.path, ItemsChoiceType.path }
                            };
                            // The union is drawn as a rectangle covering the whole device, with a
                            // mask that reveals it wherever either geometry is white.
                            svgShapes.Add(new SvgRect
                            {
                                x = rect.x,
                                y = rect.y,
                                width = rect.width,
                                height = rect.height,
                                mask = XamlGeometryPropertyExtensions.ConvertToMask(maskSvg, ref defs)
                            });
                            break;
                        }

                    case XamlGeometryCombineMode.Xor:
                        {
                            // XOR is built from two shapes: Geometry1 minus Geometry2 and
                            // Geometry2 minus Geometry1. Each shape gets its own mask, so two
                            // masks are added to defs.
                            var maskSvg1 = new SvgGroup
                            {
                                Items = new object[]
                                {
                                    new SvgRect {x = rect.x, y = rect.y, width = rect.width, height = rect.height, fill = "white"},
                                    new SvgPath {d = data2, fill = "black" }
                                },
                                ItemsElementName = new ItemsChoiceType[] { ItemsChoiceType.rect, ItemsChoiceType.path }
                            };
                            var maskSvg2 = new SvgGroup
                            {
                                Items = new object[]
                                {
                                    new SvgRect {x = rect.x, y = rect.y, width = rect.width, height = rect.height, fill = "white"},
                                    new SvgPath {d = data1, fill = "black" }
                                },
                                ItemsElementName = new ItemsChoiceType[] { ItemsChoiceType.rect, ItemsChoiceType.path }
                            };
                            svgShapes.Add(new SvgPath
                            {
                                d = data1,
                                mask = XamlGeometryPropertyExtensions.ConvertToMask(maskSvg1, ref defs)
                            });
                            svgShapes.Add(new SvgPath
                            {
                                d = data2,
                                mask = XamlGeometryPropertyExtensions.ConvertToMask(maskSvg2, ref defs)
                            });
                            break;
                        }
                }
            }
            else
            {
                // Any other geometry element, or none at all, is rejected before pen or brush
                // handling.
                throw new NotImplementedException();
            }

            // A brush given as attribute text wins over a brush element. Only a solid colour
            // element is reduced to text here; gradient elements reach GetBrush through the
            // element argument instead.
            var brush = self.Brush ?? (self.GeometryDrawingBrush?.Item as XamlSolidColorBrush)?.Color;

            // Every shape, including both XOR halves, receives the same stroke and fill settings.
            foreach (var item in svgShapes)
            {
                if (self.GeometryDrawingPen != null && self.GeometryDrawingPen.Pen != null)
                {
                    var pen = self.GeometryDrawingPen.Pen;
                    item.stroke = GetBrush(pen.Brush, pen.PenBrush?.Item, ref defs, out var strokeopacity);
                    if (strokeopacity.HasValue)
                    {
                        item.strokeopacity = strokeopacity.Value;
                        item.strokeopacitySpecified = true;
                    }
                    if (pen.LineJoinSpecified)
                    {
                        // The dictionary is rebuilt for each shape. A join value outside these
                        // four keys makes the indexer throw KeyNotFoundException.
                        var strokeLinejoin =
                            new Dictionary<XamlPenLineJoin, SvgLineJoin>()
                            {
                                {XamlPenLineJoin.Round, SvgLineJoin.round },
                                {XamlPenLineJoin.Miter, SvgLineJoin.miter },
                                {XamlPenLineJoin.MiterClipped, SvgLineJoin.miterclip },
                                {XamlPenLineJoin.Bevel, SvgLineJoin.bevel }
                            };
                        item.strokelinejoin = strokeLinejoin[pen.LineJoin];
                        item.strokelinejoinSpecified = true;
                    }
                    var dashes = pen.PenDashStyle?.DashStyle?.Dashes;
                    if (!string.IsNullOrEmpty(dashes))
                    {
                        // XAML dash lengths are multiples of the pen thickness, while SVG wants
                        // absolute lengths. With dashes "2 1" and thickness 3 the result is "6,3".
                        // Without a thickness, the multiplier defaults to 1.
                        var dashWidth = pen.ThicknessSpecified ? pen.Thickness : 1.0;
                        var strokeDashArray = dashes.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(t => System.Convert.ToDouble(t, CultureInfo.InvariantCulture) * dashWidth);
                        // Values are written with the invariant culture and without group
                        // separators, so the result does not depend on the thread culture.
                        var strokeDashArrayString = string.Join(",", strokeDashArray.Select(v => v.ToString(CultureInfo.InvariantCulture)));
                        item.strokedasharray = strokeDashArrayString;
                    }
                    if (pen.MiterLimitSpecified)
                    {
                        item.strokemiterlimit = pen.MiterLimit;
                        item.strokemiterlimitSpecified = true;
                    }
                    if (pen.EndLineCapSpecified || pen.StartLineCapSpecified)
                    {
                        // If only one cap is specified, the other still holds its default value,
                        // so that default takes part in the comparison.
                        if (pen.StartLineCap != pen.EndLineCap)
                        {
                            throw new InvalidOperationException("Svg spec does not allow for different start and end line caps");
                        }

                        // A Flat cap corresponds to SVG "butt"; any cap not in this map throws
                        // KeyNotFoundException.
                        var lineCap = new Dictionary<XamlPenLineCap, SvgLineCap>()
                        {
                            {XamlPenLineCap.Round, SvgLineCap.round },
                            {XamlPenLineCap.Flat, SvgLineCap.butt },
                            {XamlPenLineCap.Square, SvgLineCap.square },
                        };

                        item.strokelinecap = lineCap[pen.StartLineCap];
                        item.strokelinecapSpecified = true;
                    }
                    // Thickness is copied even when it was not specified. A zero width is left
                    // unspecified so the SVG default stroke width applies.
                    item.strokewidth = pen.Thickness;
                    item.strokewidthSpecified = !item.strokewidth.IsEqualTo(0);
                }

                // This check runs inside the loop, so the method returns on the first shape. The
                // shapes built so far, and their stroke settings, are dropped in favour of a
                // single foreign object.
                if (self.CircularGradientGradientStops != null)
                {
                    var conicGradient = self.CircularGradientGradientStops.ConvertToConicGradient();
                    // SVG has no conic gradient, so an HTML div painted with a CSS conic-gradient
                    // background fills the device area.
                    var htmlDiv = new HtmlDiv
                    {
                        style = $"background: {conicGradient}; width:100%; height:100%;",
                        Text = new[] { " " }
                    };
                    return new SvgForeignObject[]
                    {
                        new SvgForeignObject
                        {
                            // The clip path limits the div to the drawing's outline. Each call
                            // adds one clip path to defs and advances ClipIdCount.
                            clippath = XamlGeometryPropertyExtensions.ConvertToClipPath(pathData, ref defs),
                            Item = htmlDiv,
                            width = rect.width,
                            widthSpecified = true,
                            height = rect.height,
                            heightSpecified = true,
                            x = rect.x,
                            xSpecified = true,
                            y = rect.y,
                            ySpecified = true,
                        }
                    };
                }

                // Fill is resolved separately for each shape. When gradients are involved, this
                // means each shape adds its own copy of the gradient to defs.
                item.fill = GetBrush(brush, self.GeometryDrawingBrush?.Item, ref defs, out var fillopacity);
                // With no fill colour, fill opacity is forced to 0 so SVG does not paint its
                // default black fill.
                if (string.IsNullOrEmpty(item.fill))
                {
                    item.fillopacity = 0.0;
                    item.fillopacitySpecified = true;
                }
                else if (fillopacity.HasValue)
                {
                    item.fillopacity = fillopacity.Value;
                    item.fillopacitySpecified = true;
                }
            }


            return svgShapes;
        }

        /// <summary>
        /// Resolves a brush to an SVG paint value. Text is tried first and wins over the element.
        /// Only colour text sets the opacity output; gradients and CSS variables leave it null.
        /// </summary>
        private static string GetBrush(string text, object element, ref SvgDefinitions defs, out double? opacity)
        {
            opacity = default;
            if (!string.IsNullOrEmpty(text))
            {
                // Maps a theme brush reference such as "{DynamicResource {x:Static
                // r:BrushKeys.Accent}}" to the CSS custom property "var(--Accent)".
                var dynamicResourceMatch = Regex.IsMatch(text, @"^\{\s*DynamicResource\s+\{\s*x:Static\s+\w+:BrushKeys.(?<id>\w+)\}\}$");
                if (dynamicResourceMatch)
                {
                    var dynamicResourceGroup = Regex.Match(text, @"^\{\s*DynamicResource\s+\{\s*x:Static\s+\w+:BrushKeys.(?<id>\w+)\}\}$")
                        .Groups["id"];
                    return $"var(--{dynamicResourceGroup.Value})";
                }

                var color = SimpleColor.FromString(text);
                // SVG colours here are written without alpha, so any transparency moves into a
                // separate opacity attribute. For example, alpha 128 gives an opacity of about
                // 0.502, and a fully opaque colour leaves the opacity null.
                if (color.A != 255)
                {
                    opacity = color.A / 255.0;
                }

                var fillColor = new SimpleColor(255, color.R, color.G, color.B);
                return fillColor.ToHtmlString();
            }

            if (element is XamlLinearGradientBrush lgb)
            {
                var svgLinearGradient = lgb.Convert();
                // Definitions are grown by building a new array, so earlier entries keep their
                // order and the new gradient comes last.
                if (defs.Items != null && defs.Items.Any())
                {
                    defs.Items = defs.Items.Concat(new[] { svgLinearGradient }).ToArray();
                }
                else
                {
                    defs.Items = new[] { svgLinearGradient };
                }

                // The reference matches the gradient by its id inside defs, so the id produced by
                // the gradient's own Convert must be unique within the document.
                return string.Format(GradientUrlFormat, svgLinearGradient.id);
            }

            if (element is XamlRadialGradientBrush rgb)
            {
                var svgRadialGradient = rgb.Convert();
                if (defs.Items != null && defs.Items.Any())
                {
                    defs.Items = defs.Items.Concat(new[] { svgRadialGradient }).ToArray();
                }
                else
                {
                    defs.Items = new[] { svgRadialGradient };
                }

                return string.Format(GradientUrlFormat, svgRadialGradient.id);
            }

            // Returned when there is neither text nor a gradient element; the caller then treats
            // the fill as empty.
            return null;
        }
    }
}
