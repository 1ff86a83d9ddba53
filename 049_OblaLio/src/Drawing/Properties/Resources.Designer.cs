using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace OblaLio.Drawing.Properties
{
  [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
  [DebuggerNonUserCode]
  internal class Resources
  {
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    internal Resources()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager ResourceManager
    {
      get
      {
        if (resourceMan == null)
          resourceMan = new ResourceManager("OblaLio.Drawing.Properties.Resources", typeof(Resources).Assembly);
        return resourceMan;
      }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static CultureInfo Culture
    {
      get { return resourceCulture; }
      set { resourceCulture = value; }
    }

    internal static string A0SizeLabel => ResourceManager.GetString("A0SizeLabel", resourceCulture);
    internal static string A1SizeLabel => ResourceManager.GetString("A1SizeLabel", resourceCulture);
    internal static string A2SizeLabel => ResourceManager.GetString("A2SizeLabel", resourceCulture);
    internal static string A3SizeLabel => ResourceManager.GetString("A3SizeLabel", resourceCulture);
    internal static string A4SizeLabel => ResourceManager.GetString("A4SizeLabel", resourceCulture);
    internal static string ASizeLabel => ResourceManager.GetString("ASizeLabel", resourceCulture);
    internal static string BSizeLabel => ResourceManager.GetString("BSizeLabel", resourceCulture);
    internal static string CannotDeleteCurrentSheet => ResourceManager.GetString("CannotDeleteCurrentSheet", resourceCulture);
    internal static string CannotMoveViewToSheet => ResourceManager.GetString("CannotMoveViewToSheet", resourceCulture);
    internal static string CannotRenameToEmptyString => ResourceManager.GetString("CannotRenameToEmptyString", resourceCulture);
    internal static string ChangeCarGridLabelString => ResourceManager.GetString("ChangeCarGridLabelString", resourceCulture);
    internal static string ChangeName => ResourceManager.GetString("ChangeName", resourceCulture);
    internal static string ChangeOverrideName => ResourceManager.GetString("ChangeOverrideName", resourceCulture);
    internal static string ChangeSectionPlaneLocation => ResourceManager.GetString("ChangeSectionPlaneLocation", resourceCulture);
    internal static string ChangeSheetOverrideName => ResourceManager.GetString("ChangeSheetOverrideName", resourceCulture);
    internal static string ChangeSheetScaleFormatString => ResourceManager.GetString("ChangeSheetScaleFormatString", resourceCulture);
    internal static string ChangeShowPrefix => ResourceManager.GetString("ChangeShowPrefix", resourceCulture);
    internal static string ChangeViewAlignment => ResourceManager.GetString("ChangeViewAlignment", resourceCulture);
    internal static string ChangeViewOrientation => ResourceManager.GetString("ChangeViewOrientation", resourceCulture);
    internal static string ChangeViewRenderingStyle => ResourceManager.GetString("ChangeViewRenderingStyle", resourceCulture);
    internal static string ChangeViewScale => ResourceManager.GetString("ChangeViewScale", resourceCulture);
    internal static string ChangeViewScaleType => ResourceManager.GetString("ChangeViewScaleType", resourceCulture);
    internal static string ChangeViewSectionType => ResourceManager.GetString("ChangeViewSectionType", resourceCulture);
    internal static string ClippingDetail => ResourceManager.GetString("ClippingDetail", resourceCulture);
    internal static string ClippingPartial => ResourceManager.GetString("ClippingPartial", resourceCulture);
    internal static string CSizeLabel => ResourceManager.GetString("CSizeLabel", resourceCulture);
    internal static string CyclicFormatOverlayException => ResourceManager.GetString("CyclicFormatOverlayException", resourceCulture);
    internal static string Drawing => ResourceManager.GetString("Drawing", resourceCulture);
    internal static string DrawingSheets => ResourceManager.GetString("DrawingSheets", resourceCulture);
    internal static string DrawingViewAuxString => ResourceManager.GetString("DrawingViewAuxString", resourceCulture);
    internal static string DrawingViewNameForStructureView => ResourceManager.GetString("DrawingViewNameForStructureView", resourceCulture);
    internal static string DrawingViewProjectedString => ResourceManager.GetString("DrawingViewProjectedString", resourceCulture);
    internal static string DrawingViewScaleNoteDefaultText => ResourceManager.GetString("DrawingViewScaleNoteDefaultText", resourceCulture);
    internal static string DSizeLabel => ResourceManager.GetString("DSizeLabel", resourceCulture);
    internal static string ESizeLabel => ResourceManager.GetString("ESizeLabel", resourceCulture);
    internal static string ExistingViewName => ResourceManager.GetString("ExistingViewName", resourceCulture);
    internal static string FailedToFindDefaultFormat => ResourceManager.GetString("FailedToFindDefaultFormat", resourceCulture);
    internal static string FailedToLoadDefaultFormat => ResourceManager.GetString("FailedToLoadDefaultFormat", resourceCulture);
    internal static string FromFormattedString => ResourceManager.GetString("FromFormattedString", resourceCulture);
    internal static string FromFormattedStringTwoArgs => ResourceManager.GetString("FromFormattedStringTwoArgs", resourceCulture);
    internal static string HeightTooSmallError => ResourceManager.GetString("HeightTooSmallError", resourceCulture);
    internal static string InvalidSectionPlane => ResourceManager.GetString("InvalidSectionPlane", resourceCulture);
    internal static string InvalidValue => ResourceManager.GetString("InvalidValue", resourceCulture);
    internal static string LandscapeLabel => ResourceManager.GetString("LandscapeLabel", resourceCulture);
    internal static string MoveViewsToSheet => ResourceManager.GetString("MoveViewsToSheet", resourceCulture);
    internal static string MoveViewToSheet => ResourceManager.GetString("MoveViewToSheet", resourceCulture);
    internal static string NullDeterminantViewException => ResourceManager.GetString("NullDeterminantViewException", resourceCulture);
    internal static string OldPaginatedBOMTablesCleared => ResourceManager.GetString("OldPaginatedBOMTablesCleared", resourceCulture);
    internal static string OrientationTypeBottomProjected => ResourceManager.GetString("OrientationTypeBottomProjected", resourceCulture);
    internal static string OrientationTypeGeneral => ResourceManager.GetString("OrientationTypeGeneral", resourceCulture);
    internal static string OrientationTypeLeftProjected => ResourceManager.GetString("OrientationTypeLeftProjected", resourceCulture);
    internal static string OrientationTypeProjected => ResourceManager.GetString("OrientationTypeProjected", resourceCulture);
    internal static string OrientationTypeRightProjected => ResourceManager.GetString("OrientationTypeRightProjected", resourceCulture);
    internal static string OrientationTypeTopProjected => ResourceManager.GetString("OrientationTypeTopProjected", resourceCulture);
    internal static string PaperDimensionFormatString => ResourceManager.GetString("PaperDimensionFormatString", resourceCulture);
    internal static string PaperFormat => ResourceManager.GetString("PaperFormat", resourceCulture);
    internal static string PaperSize => ResourceManager.GetString("PaperSize", resourceCulture);
    internal static string PortraitLabel => ResourceManager.GetString("PortraitLabel", resourceCulture);
    internal static string PublishSectionTo3D => ResourceManager.GetString("PublishSectionTo3D", resourceCulture);
    internal static string RenameCommandName => ResourceManager.GetString("RenameCommandName", resourceCulture);
    internal static string Scale => ResourceManager.GetString("Scale", resourceCulture);
    internal static string Section => ResourceManager.GetString("Section", resourceCulture);
    internal static string SettingDependentViewMatrixException => ResourceManager.GetString("SettingDependentViewMatrixException", resourceCulture);
    internal static string SheetNumber => ResourceManager.GetString("SheetNumber", resourceCulture);
    internal static string SheetNumberLabel => ResourceManager.GetString("SheetNumberLabel", resourceCulture);
    internal static string ShowCarGridDescriptionLabel => ResourceManager.GetString("ShowCarGridDescriptionLabel", resourceCulture);
    internal static string ShowPrefixInStructureTree => ResourceManager.GetString("ShowPrefixInStructureTree", resourceCulture);
    internal static string SomeFieldsOutOfDate => ResourceManager.GetString("SomeFieldsOutOfDate", resourceCulture);
    internal static string StructureTreeOverrideName => ResourceManager.GetString("StructureTreeOverrideName", resourceCulture);
    internal static string TotalSheetCount => ResourceManager.GetString("TotalSheetCount", resourceCulture);
    internal static string UpdateFieldsCommand => ResourceManager.GetString("UpdateFieldsCommand", resourceCulture);
    internal static string ViewIsNotAProjectionAndCannotBeAligned => ResourceManager.GetString("ViewIsNotAProjectionAndCannotBeAligned", resourceCulture);
    internal static string ViewName => ResourceManager.GetString("ViewName", resourceCulture);
    internal static string WidthAndHeightTooSmallError => ResourceManager.GetString("WidthAndHeightTooSmallError", resourceCulture);
    internal static string WidthTooSmallError => ResourceManager.GetString("WidthTooSmallError", resourceCulture);
  }
}
