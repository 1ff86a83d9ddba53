using Melmedex.Toolkit.Common.Extensions.VectorGraphics.Svg;
using Melmedex.Toolkit.Common.Extensions.VectorGraphics.Xaml;

using System.Linq;

namespace Melmedex.Toolkit.Common.Extensions.VectorGraphics.Extensions
{
    /// <summary>
    /// Static extensions for converting <see cref="XamlGeometryProperty"/> to multiple possible values.
    /// </summary>
    public static class XamlGeometryPropertyExtensions
    {
        /// <summary>
        /// Incremental ID for clip paths.
        /// </summary>
        public static int ClipIdCount { get; set; } = 0;
        /// <summary>
        /// Incremental ID for mask elements.
        /// </summary>
        public static int MaskIdCount { get; set; } = 0;

        /// <summary>
        /// Converts a <see cref="XamlGeometryProperty"/> instance to a clipping path <see cref="string"/>.
        /// </summary>
        /// <param name="self"><see cref="XamlGeometryProperty"/> instance to convert.</param>
        /// <param name="defs"><see cref="SvgDefinitions"/> containing resusable element declarations.</param>
        public static string ConvertToClipPath(this XamlGeometryProperty self, ref SvgDefinitions defs)
        {
            // Only path geometries produce data. Any other geometry still registers a clip path,
            // with null data.
            var data = (self.Item as XamlPathGeometry)?.Convert();
            return ConvertToClipPath(data, ref defs);
        }

        /// <summary>
        /// Converts a path data <see cref="string"/> instance to a clipping path <see cref="string"/>.
        /// </summary>
        /// <param name="data">Path data <see cref="string"/> instance to convert.</param>
        /// <param name="defs"><see cref="SvgDefinitions"/> containing resusable element declarations.</param>
        public static string ConvertToClipPath(string data, ref SvgDefinitions defs)
        {
            // The post-increment means the first id is "clip0". The id is taken before the
            // definition is added, so each call registers exactly one new entry.
            var clipId = string.Format("clip{0}", ClipIdCount++);
            var innerPath = new SvgPath { d = data };
            var clipPath = new SvgClipPath
            {
                id = clipId,
                Items = new[] { innerPath },
                ItemsElementName = new[]{
                    ItemsChoiceType.path
                }
            };

            // Definitions are appended, never replaced, because earlier clip paths, masks and
            // gradients in defs are still referenced by id.
            if (defs.Items != null && defs.Items.Any())
            {
                defs.Items = defs.Items.Concat(new object[] { clipPath }).ToArray();
            }
            else
            {
                defs.Items = new object[] { clipPath };
            }

            // The result has the form "url(#clip0)", matching the id registered above.
            var returnValue = string.Format("url({0})", string.Format("#{0}", clipId));
            return returnValue;
        }
        /// <summary>
        /// Converts a <see cref="SvgGroup"/> instance to a mask reference <see cref="string"/>.
        /// </summary>
        /// <param name="data"><see cref="SvgGroup"/> instance to convert.</param>
        /// <param name="defs"><see cref="SvgDefinitions"/> containing resusable element declarations.</param>
        public static string ConvertToMask(SvgGroup data, ref SvgDefinitions defs)
        {
            // Mask ids follow the same scheme as clip ids, e.g. "mask0", "mask1", with their own
            // counter.
            var maskId = string.Format("mask{0}", MaskIdCount++);
            var svgMask = new SvgMask
            {
                id = maskId,
                Items = data.Items,
                ItemsElementName = data.ItemsElementName
            };

            if (defs.Items != null && defs.Items.Any())
            {
                defs.Items = defs.Items.Concat(new object[] { svgMask }).ToArray();
            }
            else
            {
                defs.Items = new object[] { svgMask };
            }

            var returnValue = string.Format("url({0})", string.Format("#{0}", maskId));
            return returnValue;
        }
    }
}
