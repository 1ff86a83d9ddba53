/*
 * Converts XAML vector drawings into SVG object models. A single Viewbox document becomes one
 * serialized SVG stream. A resource dictionary of DrawingImage entries becomes a map from each
 * entry's name to its converted SvgRoot. Both paths deserialize with namespaces ignored, so the
 * XAML markup's namespace need not match the serializer classes.
 */
using Melmedex.Toolkit.Common.Extensions.VectorGraphics.Extensions;
using Melmedex.Toolkit.Common.Extensions.VectorGraphics.Svg;
using Melmedex.Toolkit.Common.Extensions.VectorGraphics.Xaml;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Melmedex.Toolkit.Common.Extensions.VectorGraphics
{
    public class SvgConverter
    {
        public Stream FromXaml(Stream xaml)
        {
            XamlViewbox viewbox = XmlSerializerExtensions.Deserialize<XamlViewbox>(xaml, true);
            // The input stream is rewound after reading, so the caller can read it again.
            xaml.Position = 0;
            SvgRoot svg = viewbox.Convert();
            MemoryStream outputStream = new MemoryStream();
            XmlSerializerExtensions.Serialize<SvgRoot>(svg, System.Text.Encoding.UTF8, outputStream, svg.Namespaces);
            // Rewound so the returned stream reads from the start; the caller owns the stream and
            // disposes it.
            outputStream.Position = 0;

            return outputStream;
        }

        public Dictionary<string, SvgRoot> FromResourceDictionary(Stream xaml, Func<string, SvgRect> sizeCallback)
        {
            Dictionary<string, SvgRoot> output = new Dictionary<string, SvgRoot>();
            XamlResourceDictionary resourceDictionary = XmlSerializerExtensions.Deserialize<XamlResourceDictionary>(xaml, true);
            if (resourceDictionary.Items != null)
            {
                foreach (XamlDrawingImage di in resourceDictionary.Items)
                {
                    string name = di.GetName();
                    try
                    {
                        // The callback supplies the target size for each entry name. An exception
                        // from it or from the conversion only skips that entry. A duplicate name
                        // makes Add throw, and that entry is skipped the same way.
                        SvgRect size = sizeCallback.Invoke(name);

                        SvgRoot svg = di.Convert(size);
                        output.Add(name, svg);
                    }
#pragma warning disable CA1031 // Do not catch general exception types (we do not want to stop the entire process)
                    catch (Exception ex)
                    {
                        Console.Out.WriteLine("Could not convert to Svg: {0}", name);
                        Console.Out.WriteLine(ex.Message);
                        Console.Out.WriteLine(ex.StackTrace);
                    }
#pragma warning restore CA1031 // Do not catch general exception types
                }
            }

            return output;
        }
    }
}
