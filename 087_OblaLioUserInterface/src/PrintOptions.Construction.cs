using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace OblaLio.UserInterface
{
    public partial class PrintOptions
    {
        /// <summary>
        /// The options the print dialog edits, taken from the current print settings: the printer,
        /// copies of the scale, margins and shaded quality (so that the dialog's edits stay apart
        /// until it takes them), the edge overlay, sheet range and PDF and image choices. The
        /// proxies' change events redraw the dialog's grid.
        /// </summary>
        internal PrintOptions(PrintControl control)
        {
            this.control = control;
            printerSettings = GraphicsSceneContext.PrinterSettings;
            printScale = CopyOf(GraphicsSceneContext.PrintScale);
            printMargins = new PrintMargins(GraphicsSceneContext.PrintMargins);
            shadedQuality = new ShadedQuality(GraphicsSceneContext.ShadedQuality);
            overlayEdges = UserSettings.Default.OverlayVectorEdges;
            drawingSheetRange = GraphicsSceneContext.PrintDrawingSheetRange;
            printToPdf = GraphicsSceneContext.PrintToPdf;
            printAsImage = GraphicsSceneContext.PrintAsImage;

            marginsProxy = new MarginsProxy(this);
            marginsProxy.MarginsChanged += MarginsProxy_MarginsChanged;
            scaleProxy = new PrintScaleProxy(this);
            scaleProxy.ScaleTextChanged += ScaleProxy_ScaleTextChanged;
            shadedQualityProxy = new ShadedQualityProxy(this);
            shadedQualityProxy.DpiChanged += ShadedQualityProxy_DpiChanged;

            Initialize();
        }

        /// <summary>
        /// A print scale has no public constructor; being serializable, it is copied through a
        /// binary round trip.
        /// </summary>
        private static PrintScale CopyOf(PrintScale scale)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, scale);
                stream.Position = 0;
                return (PrintScale)formatter.Deserialize(stream);
            }
        }
    }
}
