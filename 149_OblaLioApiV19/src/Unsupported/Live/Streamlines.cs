/*
 * Passes streamline settings and export on to the application's current streamlines through a
 * lazily created StreamlinesStatic. The location comes from a frame, the size from a UV box, and
 * export writes the active streamlines to a file. Invalid sizes and failed exports raise
 * InvalidOperationException.
 */
namespace OblaLio.Api.V19.Unsupported.Live
{
    using OblaLio.Api.V19;
    using OblaLio.Api.V19.Extensibility;
    using OblaLio.Api.V19.Geometry;
    using OblaLio.Api.V20.Scripting;
    using System.IO;

    public static class Streamlines
    {
        private static StreamlinesStatic factory;

        private static StreamlinesStatic Static
        {
            get { return factory ?? (factory = SingleCall.Create<StreamlinesStatic>()); }
        }

        public static void SetLocation(Frame frame)
        {
            Static.SetLocation(frame);
        }

        public static void SetSize(BoxUV boxUV)
        {
            Static.SetSize(boxUV);
        }

        public static void Export(string filePath)
        {
            Static.ExportActive(filePath);
        }
    }
}

namespace OblaLio.Api.V19.Unsupported.Live
{
    using OblaLio.Api.V19;
    using OblaLio.Api.V19.Geometry;
    using System;
    using System.IO;

    internal class StreamlinesStatic : RemoteStatic
    {
        public void SetLocation(Frame frame)
        {
            var geomFrame = Frame.Unwrap("frame", frame);
            ApplicationHelper.Instance.SrSetLocationForCurrentStreamlines(geomFrame);
        }

        /// <summary>
        /// The helper receives half of each span. For example, a box with U from 0 to 4 and V from
        /// 1 to 3 gives sizes 2 and 1. An empty box, or a zero span in either direction, throws
        /// before the helper is called.
        /// </summary>
        public void SetSize(BoxUV boxUV)
        {
            var geomBoxUV = BoxUV.Unwrap("boxUV", boxUV);

            if (geomBoxUV.IsEmpty)
            {
                throw new InvalidOperationException("Size is invalid.");
            }

            double sizeU = geomBoxUV.IntervalU.Span / 2;
            double sizeV = geomBoxUV.IntervalV.Span / 2;

            if (sizeU <= 0 || sizeV <= 0)
            {
                throw new InvalidOperationException("Size is invalid.");
            }

            ApplicationHelper.Instance.SrSetSizeForCurrentStreamlines(sizeU, sizeV);
        }

        /// <summary>
        /// Success requires both a true result from the helper and the file existing afterwards; if
        /// either check fails, the method throws.
        /// </summary>
        public void ExportActive(string filePath)
        {
            bool success = ApplicationHelper.Instance.SrExportActiveStreamlines(filePath);

            if (!success || !File.Exists(filePath))
            {
                throw new InvalidOperationException("There was an error while exporting the active streamlines.");
            }
        }
    }
}
