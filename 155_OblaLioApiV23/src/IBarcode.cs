using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// A barcode annotation; V13's members and bases with what V19's barcodes add (copy, module width,
    /// check digit, text formatting), as Barcode and BarcodeGeneral implement them.
    /// </summary>
    public interface IBarcode : IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IBlockAnnotation, IHasText, IHasVisibility, ITextFormattingAttributes
    {
        Moniker<IBarcode> Moniker { get; }

        Barcode Master { get; }

        IBarcode Original { get; }

        IAnnotationParent Parent { get; }

        AnnotationSpace AnnotationSpace { get; set; }

        BarcodeType Type { get; set; }

        string Data { get; set; }

        bool ShowText { get; set; }

        bool IsValid { get; }

        ICollection<RectangleProfile> Bars { get; }

        double ModuleWidth { get; set; }

        CheckDigitType CheckDigitType { get; set; }

        IBarcode Copy();

        IBarcode GetOccurrence(IList<Instance> pathToMaster);

        IBarcode GetOccurrence(Instance instance);

        IBarcode GetOccurrence(IDocObject companionOcc);
    }
}
