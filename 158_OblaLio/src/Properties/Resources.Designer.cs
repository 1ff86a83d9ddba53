namespace OblaLio.Properties {
    internal partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to The abstract member {0} was called on {1}; the derived type must implement it..
        /// </summary>
        internal static string AbstractMemberCalledException {
            get {
                return ResourceManager.GetString("AbstractMemberCalledException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The collection is empty..
        /// </summary>
        internal static string CollectionIsEmptyException {
            get {
                return ResourceManager.GetString("CollectionIsEmptyException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The path name is not valid..
        /// </summary>
        internal static string InvalidPathNameException {
            get {
                return ResourceManager.GetString("InvalidPathNameException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Items in this list cannot be modified directly..
        /// </summary>
        internal static string ItemsInThisListCannotBeModifiedDirectlyException {
            get {
                return ResourceManager.GetString("ItemsInThisListCannotBeModifiedDirectlyException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The collection has more than one member..
        /// </summary>
        internal static string MoreThanOneMemberException {
            get {
                return ResourceManager.GetString("MoreThanOneMemberException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The document was not completely loaded..
        /// </summary>
        internal static string NotCompletelyLoaded {
            get {
                return ResourceManager.GetString("NotCompletelyLoaded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The document was not completely loaded when it was saved..
        /// </summary>
        internal static string NotCompletelyLoadedSaved {
            get {
                return ResourceManager.GetString("NotCompletelyLoadedSaved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} is not implemented for {1}..
        /// </summary>
        internal static string NotImplementedException {
            get {
                return ResourceManager.GetString("NotImplementedException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} is not supported for {1}..
        /// </summary>
        internal static string NotSupportedException {
            get {
                return ResourceManager.GetString("NotSupportedException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} cannot be called on a read-only object..
        /// </summary>
        internal static string ReadOnlyMemberCalledException {
            get {
                return ResourceManager.GetString("ReadOnlyMemberCalledException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The string must not be empty or null..
        /// </summary>
        internal static string StringEmptyOrNullException {
            get {
                return ResourceManager.GetString("StringEmptyOrNullException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unexpected case in {0}..
        /// </summary>
        internal static string UnexpectedCaseException {
            get {
                return ResourceManager.GetString("UnexpectedCaseException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unexpected case in {0}: {1}.
        /// </summary>
        internal static string UnexpectedCaseExceptionFormatString {
            get {
                return ResourceManager.GetString("UnexpectedCaseExceptionFormatString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} must be different than {1}..
        /// </summary>
        internal static string ValueMustBeDifferentThanException {
            get {
                return ResourceManager.GetString("ValueMustBeDifferentThanException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The value must be greater than {0}..
        /// </summary>
        internal static string ValueMustBeGreaterThanException {
            get {
                return ResourceManager.GetString("ValueMustBeGreaterThanException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The type {0} cannot be serialized to XML: it has no parameterless constructor..
        /// </summary>
        internal static string XmlParameterlessConstructorException {
            get {
                return ResourceManager.GetString("XmlParameterlessConstructorException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The type {0} in assembly {1} cannot be serialized to XML: it is not marked serializable..
        /// </summary>
        internal static string XmlSerializableTypeException {
            get {
                return ResourceManager.GetString("XmlSerializableTypeException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Adv sk apply deduced constraints.
        /// </summary>
        internal static string AdvSkApplyDeducedConstraints {
            get {
                return ResourceManager.GetString("AdvSkApplyDeducedConstraints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Adv sk constraint generation warning.
        /// </summary>
        internal static string AdvSkConstraintGenerationWarning {
            get {
                return ResourceManager.GetString("AdvSkConstraintGenerationWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ApplicationButton_hover_Blue {
            get {
                object obj = ResourceManager.GetObject("ApplicationButton_hover_Blue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ApplicationButton_idle_Blue {
            get {
                object obj = ResourceManager.GetObject("ApplicationButton_idle_Blue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ApplicationButton_pressed_Blue {
            get {
                object obj = ResourceManager.GetObject("ApplicationButton_pressed_Blue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Below super sketch min length.
        /// </summary>
        internal static string BelowSuperSketchMinLength {
            get {
                return ResourceManager.GetString("BelowSuperSketchMinLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bend.
        /// </summary>
        internal static string Bend {
            get {
                return ResourceManager.GetString("Bend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap BrokenBrick {
            get {
                object obj = ResourceManager.GetObject("BrokenBrick", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot load in torbe fen.
        /// </summary>
        internal static string CannotLoadInTorbeFen {
            get {
                return ResourceManager.GetString("CannotLoadInTorbeFen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot modify locked document.
        /// </summary>
        internal static string CannotModifyLockedDocument {
            get {
                return ResourceManager.GetString("CannotModifyLockedDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot modify locked object.
        /// </summary>
        internal static string CannotModifyLockedObject {
            get {
                return ResourceManager.GetString("CannotModifyLockedObject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Category paper.
        /// </summary>
        internal static string CategoryPaper {
            get {
                return ResourceManager.GetString("CategoryPaper", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Category printer.
        /// </summary>
        internal static string CategoryPrinter {
            get {
                return ResourceManager.GetString("CategoryPrinter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Close24 {
            get {
                object obj = ResourceManager.GetObject("Close24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Close32 {
            get {
                object obj = ResourceManager.GetObject("Close32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm save as: {0}.
        /// </summary>
        internal static string ConfirmSaveAs {
            get {
                return ResourceManager.GetString("ConfirmSaveAs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contact us url PELSAREX.
        /// </summary>
        internal static string ContactUsUrlPELSAREX {
            get {
                return ResourceManager.GetString("ContactUsUrlPELSAREX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DCM constraint duplicate error: {0}.
        /// </summary>
        internal static string DCMConstraintDuplicateError {
            get {
                return ResourceManager.GetString("DCMConstraintDuplicateError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DCM constraint invalid input: {0}.
        /// </summary>
        internal static string DCMConstraintInvalidInput {
            get {
                return ResourceManager.GetString("DCMConstraintInvalidInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DCM dimension doesnot exists: {0}.
        /// </summary>
        internal static string DCMDimensionDoesnotExists {
            get {
                return ResourceManager.GetString("DCMDimensionDoesnotExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DCM dimension edit failed: {0}.
        /// </summary>
        internal static string DCMDimensionEditFailed {
            get {
                return ResourceManager.GetString("DCMDimensionEditFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DCM remove constraint command name.
        /// </summary>
        internal static string DCMRemoveConstraintCommandName {
            get {
                return ResourceManager.GetString("DCMRemoveConstraintCommandName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DCM replace splines command.
        /// </summary>
        internal static string DCMReplaceSplinesCommand {
            get {
                return ResourceManager.GetString("DCMReplaceSplinesCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description drawing sheet range.
        /// </summary>
        internal static string DescriptionDrawingSheetRange {
            get {
                return ResourceManager.GetString("DescriptionDrawingSheetRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description margin all.
        /// </summary>
        internal static string DescriptionMarginAll {
            get {
                return ResourceManager.GetString("DescriptionMarginAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description margin bottom.
        /// </summary>
        internal static string DescriptionMarginBottom {
            get {
                return ResourceManager.GetString("DescriptionMarginBottom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description margin left.
        /// </summary>
        internal static string DescriptionMarginLeft {
            get {
                return ResourceManager.GetString("DescriptionMarginLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description margin right.
        /// </summary>
        internal static string DescriptionMarginRight {
            get {
                return ResourceManager.GetString("DescriptionMarginRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description margin top.
        /// </summary>
        internal static string DescriptionMarginTop {
            get {
                return ResourceManager.GetString("DescriptionMarginTop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description number of copies.
        /// </summary>
        internal static string DescriptionNumberOfCopies {
            get {
                return ResourceManager.GetString("DescriptionNumberOfCopies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description paper height.
        /// </summary>
        internal static string DescriptionPaperHeight {
            get {
                return ResourceManager.GetString("DescriptionPaperHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description paper margins.
        /// </summary>
        internal static string DescriptionPaperMargins {
            get {
                return ResourceManager.GetString("DescriptionPaperMargins", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description paper orientation.
        /// </summary>
        internal static string DescriptionPaperOrientation {
            get {
                return ResourceManager.GetString("DescriptionPaperOrientation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description paper size.
        /// </summary>
        internal static string DescriptionPaperSize {
            get {
                return ResourceManager.GetString("DescriptionPaperSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description paper width.
        /// </summary>
        internal static string DescriptionPaperWidth {
            get {
                return ResourceManager.GetString("DescriptionPaperWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description print as image.
        /// </summary>
        internal static string DescriptionPrintAsImage {
            get {
                return ResourceManager.GetString("DescriptionPrintAsImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description print content.
        /// </summary>
        internal static string DescriptionPrintContent {
            get {
                return ResourceManager.GetString("DescriptionPrintContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description print scale.
        /// </summary>
        internal static string DescriptionPrintScale {
            get {
                return ResourceManager.GetString("DescriptionPrintScale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description print to pdf.
        /// </summary>
        internal static string DescriptionPrintToPdf {
            get {
                return ResourceManager.GetString("DescriptionPrintToPdf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description scale.
        /// </summary>
        internal static string DescriptionScale {
            get {
                return ResourceManager.GetString("DescriptionScale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description scale to fit.
        /// </summary>
        internal static string DescriptionScaleToFit {
            get {
                return ResourceManager.GetString("DescriptionScaleToFit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description shaded quality.
        /// </summary>
        internal static string DescriptionShadedQuality {
            get {
                return ResourceManager.GetString("DescriptionShadedQuality", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description shaded quality overlay edges.
        /// </summary>
        internal static string DescriptionShadedQualityOverlayEdges {
            get {
                return ResourceManager.GetString("DescriptionShadedQualityOverlayEdges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description shaded quality resolution.
        /// </summary>
        internal static string DescriptionShadedQualityResolution {
            get {
                return ResourceManager.GetString("DescriptionShadedQualityResolution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dimension name with spaces.
        /// </summary>
        internal static string DimensionNameWithSpaces {
            get {
                return ResourceManager.GetString("DimensionNameWithSpaces", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display name drawing sheet range.
        /// </summary>
        internal static string DisplayNameDrawingSheetRange {
            get {
                return ResourceManager.GetString("DisplayNameDrawingSheetRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display name margin all.
        /// </summary>
        internal static string DisplayNameMarginAll {
            get {
                return ResourceManager.GetString("DisplayNameMarginAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display name margin bottom.
        /// </summary>
        internal static string DisplayNameMarginBottom {
            get {
                return ResourceManager.GetString("DisplayNameMarginBottom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display name margin left.
        /// </summary>
        internal static string DisplayNameMarginLeft {
            get {
                return ResourceManager.GetString("DisplayNameMarginLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display name margin right.
        /// </summary>
        internal static string DisplayNameMarginRight {
            get {
                return ResourceManager.GetString("DisplayNameMarginRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display name margin top.
        /// </summary>
        internal static string DisplayNameMarginTop {
            get {
                return ResourceManager.GetString("DisplayNameMarginTop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display name number of copies.
        /// </summary>
        internal static string DisplayNameNumberOfCopies {
            get {
                return ResourceManager.GetString("DisplayNameNumberOfCopies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display name paper height.
        /// </summary>
        internal static string DisplayNamePaperHeight {
            get {
                return ResourceManager.GetString("DisplayNamePaperHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display name paper margins.
        /// </summary>
        internal static string DisplayNamePaperMargins {
            get {
                return ResourceManager.GetString("DisplayNamePaperMargins", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display name paper orientation.
        /// </summary>
        internal static string DisplayNamePaperOrientation {
            get {
                return ResourceManager.GetString("DisplayNamePaperOrientation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display name paper size.
        /// </summary>
        internal static string DisplayNamePaperSize {
            get {
                return ResourceManager.GetString("DisplayNamePaperSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display name paper width.
        /// </summary>
        internal static string DisplayNamePaperWidth {
            get {
                return ResourceManager.GetString("DisplayNamePaperWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display name print as image.
        /// </summary>
        internal static string DisplayNamePrintAsImage {
            get {
                return ResourceManager.GetString("DisplayNamePrintAsImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display name print content.
        /// </summary>
        internal static string DisplayNamePrintContent {
            get {
                return ResourceManager.GetString("DisplayNamePrintContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display name print scale.
        /// </summary>
        internal static string DisplayNamePrintScale {
            get {
                return ResourceManager.GetString("DisplayNamePrintScale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display name print to pdf.
        /// </summary>
        internal static string DisplayNamePrintToPdf {
            get {
                return ResourceManager.GetString("DisplayNamePrintToPdf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display name scale.
        /// </summary>
        internal static string DisplayNameScale {
            get {
                return ResourceManager.GetString("DisplayNameScale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display name scale to fit.
        /// </summary>
        internal static string DisplayNameScaleToFit {
            get {
                return ResourceManager.GetString("DisplayNameScaleToFit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display name shaded quality.
        /// </summary>
        internal static string DisplayNameShadedQuality {
            get {
                return ResourceManager.GetString("DisplayNameShadedQuality", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display name shaded quality overlay edges.
        /// </summary>
        internal static string DisplayNameShadedQualityOverlayEdges {
            get {
                return ResourceManager.GetString("DisplayNameShadedQualityOverlayEdges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display name shaded quality resolution.
        /// </summary>
        internal static string DisplayNameShadedQualityResolution {
            get {
                return ResourceManager.GetString("DisplayNameShadedQualityResolution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drag curve command name.
        /// </summary>
        internal static string DragCurveCommandName {
            get {
                return ResourceManager.GetString("DragCurveCommandName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duplicate dimension name: {0}.
        /// </summary>
        internal static string DuplicateDimensionName {
            get {
                return ResourceManager.GetString("DuplicateDimensionName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon ELMEVIKIcon1 {
            get {
                object obj = ResourceManager.GetObject("ELMEVIKIcon1", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit dimension command name.
        /// </summary>
        internal static string EditDimensionCommandName {
            get {
                return ResourceManager.GetString("EditDimensionCommandName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit dimension name.
        /// </summary>
        internal static string EditDimensionName {
            get {
                return ResourceManager.GetString("EditDimensionName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit with name of its own.
        /// </summary>
        internal static string EditWithNameOfItsOwn {
            get {
                return ResourceManager.GetString("EditWithNameOfItsOwn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Empty file name error.
        /// </summary>
        internal static string EmptyFileNameError {
            get {
                return ResourceManager.GetString("EmptyFileNameError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error message.
        /// </summary>
        internal static string ErrorMessage {
            get {
                return ResourceManager.GetString("ErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Evaluation deleted exception.
        /// </summary>
        internal static string EvaluationDeletedException {
            get {
                return ResourceManager.GetString("EvaluationDeletedException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Evaluation type id deleted exception: {0}, {1}.
        /// </summary>
        internal static string EvaluationTypeIdDeletedException {
            get {
                return ResourceManager.GetString("EvaluationTypeIdDeletedException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export amf progress tracker.
        /// </summary>
        internal static string ExportAmfProgressTracker {
            get {
                return ResourceManager.GetString("ExportAmfProgressTracker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export bodies to amf.
        /// </summary>
        internal static string ExportBodiesToAmf {
            get {
                return ResourceManager.GetString("ExportBodiesToAmf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export images to amf.
        /// </summary>
        internal static string ExportImagesToAmf {
            get {
                return ResourceManager.GetString("ExportImagesToAmf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to create loft.
        /// </summary>
        internal static string FailedToCreateLoft {
            get {
                return ResourceManager.GetString("FailedToCreateLoft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to open document.
        /// </summary>
        internal static string FailedToOpenDocument {
            get {
                return ResourceManager.GetString("FailedToOpenDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to replace faces geometry: {0}.
        /// </summary>
        internal static string FailedToReplaceFacesGeometry {
            get {
                return ResourceManager.GetString("FailedToReplaceFacesGeometry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to retrieve glyph exception: {0}, {1}, {2}.
        /// </summary>
        internal static string FailedToRetrieveGlyphException {
            get {
                return ResourceManager.GetString("FailedToRetrieveGlyphException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to save document.
        /// </summary>
        internal static string FailedToSaveDocument {
            get {
                return ResourceManager.GetString("FailedToSaveDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Future enum value: {0}.
        /// </summary>
        internal static string FutureEnumValue {
            get {
                return ResourceManager.GetString("FutureEnumValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Future file exception.
        /// </summary>
        internal static string FutureFileException {
            get {
                return ResourceManager.GetString("FutureFileException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Future file geometry error: {0}.
        /// </summary>
        internal static string FutureFileGeometryError {
            get {
                return ResourceManager.GetString("FutureFileGeometryError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Geometry postfix: {0}.
        /// </summary>
        internal static string GeometryPostfix {
            get {
                return ResourceManager.GetString("GeometryPostfix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Incompatible file error: {0}.
        /// </summary>
        internal static string IncompatibleFileError {
            get {
                return ResourceManager.GetString("IncompatibleFileError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inconsistent RS doc.
        /// </summary>
        internal static string InconsistentRSDoc {
            get {
                return ResourceManager.GetString("InconsistentRSDoc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid characters error: {0}, {1}.
        /// </summary>
        internal static string InvalidCharactersError {
            get {
                return ResourceManager.GetString("InvalidCharactersError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid def parent exception.
        /// </summary>
        internal static string InvalidDefParentException {
            get {
                return ResourceManager.GetString("InvalidDefParentException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid dimension edit.
        /// </summary>
        internal static string InvalidDimensionEdit {
            get {
                return ResourceManager.GetString("InvalidDimensionEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid dimension name.
        /// </summary>
        internal static string InvalidDimensionName {
            get {
                return ResourceManager.GetString("InvalidDimensionName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid file error: {0}.
        /// </summary>
        internal static string InvalidFileError {
            get {
                return ResourceManager.GetString("InvalidFileError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Library acis not found: {0}.
        /// </summary>
        internal static string LibraryAcisNotFound {
            get {
                return ResourceManager.GetString("LibraryAcisNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Library parasolid not found: {0}.
        /// </summary>
        internal static string LibraryParasolidNotFound {
            get {
                return ResourceManager.GetString("LibraryParasolidNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Library parasolid schema files not found: {0}.
        /// </summary>
        internal static string LibraryParasolidSchemaFilesNotFound {
            get {
                return ResourceManager.GetString("LibraryParasolidSchemaFilesNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Library stride not found: {0}.
        /// </summary>
        internal static string LibraryStrideNotFound {
            get {
                return ResourceManager.GetString("LibraryStrideNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load amf progress tracker.
        /// </summary>
        internal static string LoadAmfProgressTracker {
            get {
                return ResourceManager.GetString("LoadAmfProgressTracker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load obj reading data.
        /// </summary>
        internal static string LoadObjReadingData {
            get {
                return ResourceManager.GetString("LoadObjReadingData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load open VDB progress tracker.
        /// </summary>
        internal static string LoadOpenVDBProgressTracker {
            get {
                return ResourceManager.GetString("LoadOpenVDBProgressTracker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load ply progress tracker.
        /// </summary>
        internal static string LoadPlyProgressTracker {
            get {
                return ResourceManager.GetString("LoadPlyProgressTracker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load stl progress tracker.
        /// </summary>
        internal static string LoadStlProgressTracker {
            get {
                return ResourceManager.GetString("LoadStlProgressTracker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load vrml progress tracker.
        /// </summary>
        internal static string LoadVrmlProgressTracker {
            get {
                return ResourceManager.GetString("LoadVrmlProgressTracker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Many objects suspended: {0}.
        /// </summary>
        internal static string ManyObjectsSuspended {
            get {
                return ResourceManager.GetString("ManyObjectsSuspended", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Many values suspended: {0}.
        /// </summary>
        internal static string ManyValuesSuspended {
            get {
                return ResourceManager.GetString("ManyValuesSuspended", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Margins.
        /// </summary>
        internal static string Margins {
            get {
                return ResourceManager.GetString("Margins", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mesh min thickness progress text.
        /// </summary>
        internal static string MeshMinThicknessProgressText {
            get {
                return ResourceManager.GetString("MeshMinThicknessProgressText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Min distance between axes.
        /// </summary>
        internal static string MinDistanceBetweenAxes {
            get {
                return ResourceManager.GetString("MinDistanceBetweenAxes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Min distance between axis and object.
        /// </summary>
        internal static string MinDistanceBetweenAxisAndObject {
            get {
                return ResourceManager.GetString("MinDistanceBetweenAxisAndObject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Min distance between objects.
        /// </summary>
        internal static string MinDistanceBetweenObjects {
            get {
                return ResourceManager.GetString("MinDistanceBetweenObjects", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Navigate32 {
            get {
                object obj = ResourceManager.GetObject("Navigate32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New shortcut form options popular commands text.
        /// </summary>
        internal static string NewShortcutFormOptionsPopularCommandsText {
            get {
                return ResourceManager.GetString("NewShortcutFormOptionsPopularCommandsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New shortcut form options ribbon commands text.
        /// </summary>
        internal static string NewShortcutFormOptionsRibbonCommandsText {
            get {
                return ResourceManager.GetString("NewShortcutFormOptionsRibbonCommandsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Newer autosave: {0}, {1}, {2}.
        /// </summary>
        internal static string NewerAutosave {
            get {
                return ResourceManager.GetString("NewerAutosave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap NextPage16 {
            get {
                object obj = ResourceManager.GetObject("NextPage16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.
        /// </summary>
        internal static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No graphics.
        /// </summary>
        internal static string NoGraphics {
            get {
                return ResourceManager.GetString("NoGraphics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not obla lio document error: {0}.
        /// </summary>
        internal static string NotOblaLioDocumentError {
            get {
                return ResourceManager.GetString("NotOblaLioDocumentError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not supported for occurrence exception.
        /// </summary>
        internal static string NotSupportedForOccurrenceException {
            get {
                return ResourceManager.GetString("NotSupportedForOccurrenceException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to One object suspended.
        /// </summary>
        internal static string OneObjectSuspended {
            get {
                return ResourceManager.GetString("OneObjectSuspended", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to One value suspended.
        /// </summary>
        internal static string OneValueSuspended {
            get {
                return ResourceManager.GetString("OneValueSuspended", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon PELRAVEX {
            get {
                object obj = ResourceManager.GetObject("PELRAVEX", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PanView {
            get {
                object obj = ResourceManager.GetObject("PanView", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PaperLandscape32 {
            get {
                object obj = ResourceManager.GetObject("PaperLandscape32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PaperOrientation32 {
            get {
                object obj = ResourceManager.GetObject("PaperOrientation32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Paper orientation landscape.
        /// </summary>
        internal static string PaperOrientationLandscape {
            get {
                return ResourceManager.GetString("PaperOrientationLandscape", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Paper orientation portrait.
        /// </summary>
        internal static string PaperOrientationPortrait {
            get {
                return ResourceManager.GetString("PaperOrientationPortrait", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PaperPortrait32 {
            get {
                object obj = ResourceManager.GetObject("PaperPortrait32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PaperSize32 {
            get {
                object obj = ResourceManager.GetObject("PaperSize32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Path too long error: {0}.
        /// </summary>
        internal static string PathTooLongError {
            get {
                return ResourceManager.GetString("PathTooLongError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Point distance body body.
        /// </summary>
        internal static string PointDistanceBodyBody {
            get {
                return ResourceManager.GetString("PointDistanceBodyBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Point distance mesh body.
        /// </summary>
        internal static string PointDistanceMeshBody {
            get {
                return ResourceManager.GetString("PointDistanceMeshBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PrevPage16 {
            get {
                object obj = ResourceManager.GetObject("PrevPage16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preview printer.
        /// </summary>
        internal static string PreviewPrinter {
            get {
                return ResourceManager.GetString("PreviewPrinter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Print32 {
            get {
                object obj = ResourceManager.GetObject("Print32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print content extents.
        /// </summary>
        internal static string PrintContentExtents {
            get {
                return ResourceManager.GetString("PrintContentExtents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print content scene.
        /// </summary>
        internal static string PrintContentScene {
            get {
                return ResourceManager.GetString("PrintContentScene", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PrintOptions32 {
            get {
                object obj = ResourceManager.GetObject("PrintOptions32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Progress intersecting bodies.
        /// </summary>
        internal static string ProgressIntersectingBodies {
            get {
                return ResourceManager.GetString("ProgressIntersectingBodies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Progress tracker faceting body: {0}, {1}.
        /// </summary>
        internal static string ProgressTrackerFacetingBody {
            get {
                return ResourceManager.GetString("ProgressTrackerFacetingBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Progress tracker faceting caption.
        /// </summary>
        internal static string ProgressTrackerFacetingCaption {
            get {
                return ResourceManager.GetString("ProgressTrackerFacetingCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Progress tracker faceting face.
        /// </summary>
        internal static string ProgressTrackerFacetingFace {
            get {
                return ResourceManager.GetString("ProgressTrackerFacetingFace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reconstitute sketch command name.
        /// </summary>
        internal static string ReconstituteSketchCommandName {
            get {
                return ResourceManager.GetString("ReconstituteSketchCommandName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Replace face command name.
        /// </summary>
        internal static string ReplaceFaceCommandName {
            get {
                return ResourceManager.GetString("ReplaceFaceCommandName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Replace face successes.
        /// </summary>
        internal static string ReplaceFaceSuccesses {
            get {
                return ResourceManager.GetString("ReplaceFaceSuccesses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Same document exception.
        /// </summary>
        internal static string SameDocumentException {
            get {
                return ResourceManager.GetString("SameDocumentException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scale to fit.
        /// </summary>
        internal static string ScaleToFit {
            get {
                return ResourceManager.GetString("ScaleToFit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search file locations for external references.
        /// </summary>
        internal static string SearchFileLocationsForExternalReferences {
            get {
                return ResourceManager.GetString("SearchFileLocationsForExternalReferences", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set new sketch.
        /// </summary>
        internal static string SetNewSketch {
            get {
                return ResourceManager.GetString("SetNewSketch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set view projection command name.
        /// </summary>
        internal static string SetViewProjectionCommandName {
            get {
                return ResourceManager.GetString("SetViewProjectionCommandName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shaded quality.
        /// </summary>
        internal static string ShadedQuality {
            get {
                return ResourceManager.GetString("ShadedQuality", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shaded quality automatic.
        /// </summary>
        internal static string ShadedQualityAutomatic {
            get {
                return ResourceManager.GetString("ShadedQualityAutomatic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sheet range all.
        /// </summary>
        internal static string SheetRangeAll {
            get {
                return ResourceManager.GetString("SheetRangeAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sheet range current.
        /// </summary>
        internal static string SheetRangeCurrent {
            get {
                return ResourceManager.GetString("SheetRangeCurrent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Should convert document.
        /// </summary>
        internal static string ShouldConvertDocument {
            get {
                return ResourceManager.GetString("ShouldConvertDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sketch arc.
        /// </summary>
        internal static string SketchArc {
            get {
                return ResourceManager.GetString("SketchArc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sketch bend.
        /// </summary>
        internal static string SketchBend {
            get {
                return ResourceManager.GetString("SketchBend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sketch circle.
        /// </summary>
        internal static string SketchCircle {
            get {
                return ResourceManager.GetString("SketchCircle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sketch constraint.
        /// </summary>
        internal static string SketchConstraint {
            get {
                return ResourceManager.GetString("SketchConstraint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sketch corner.
        /// </summary>
        internal static string SketchCorner {
            get {
                return ResourceManager.GetString("SketchCorner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sketch ellipse.
        /// </summary>
        internal static string SketchEllipse {
            get {
                return ResourceManager.GetString("SketchEllipse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sketch line.
        /// </summary>
        internal static string SketchLine {
            get {
                return ResourceManager.GetString("SketchLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sketch offset.
        /// </summary>
        internal static string SketchOffset {
            get {
                return ResourceManager.GetString("SketchOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sketch other.
        /// </summary>
        internal static string SketchOther {
            get {
                return ResourceManager.GetString("SketchOther", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sketch point.
        /// </summary>
        internal static string SketchPoint {
            get {
                return ResourceManager.GetString("SketchPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sketch polygon.
        /// </summary>
        internal static string SketchPolygon {
            get {
                return ResourceManager.GetString("SketchPolygon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sketch project.
        /// </summary>
        internal static string SketchProject {
            get {
                return ResourceManager.GetString("SketchProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sketch rectangle.
        /// </summary>
        internal static string SketchRectangle {
            get {
                return ResourceManager.GetString("SketchRectangle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sketch round.
        /// </summary>
        internal static string SketchRound {
            get {
                return ResourceManager.GetString("SketchRound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sketch spline.
        /// </summary>
        internal static string SketchSpline {
            get {
                return ResourceManager.GetString("SketchSpline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sketch split.
        /// </summary>
        internal static string SketchSplit {
            get {
                return ResourceManager.GetString("SketchSplit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sketch trim.
        /// </summary>
        internal static string SketchTrim {
            get {
                return ResourceManager.GetString("SketchTrim", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Snap curve endpoint.
        /// </summary>
        internal static string SnapCurveEndpoint {
            get {
                return ResourceManager.GetString("SnapCurveEndpoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Snap curve incident.
        /// </summary>
        internal static string SnapCurveIncident {
            get {
                return ResourceManager.GetString("SnapCurveIncident", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Snap curve midpoint.
        /// </summary>
        internal static string SnapCurveMidpoint {
            get {
                return ResourceManager.GetString("SnapCurveMidpoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Snap curve parallel.
        /// </summary>
        internal static string SnapCurveParallel {
            get {
                return ResourceManager.GetString("SnapCurveParallel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Snap endpoint perpendicular.
        /// </summary>
        internal static string SnapEndpointPerpendicular {
            get {
                return ResourceManager.GetString("SnapEndpointPerpendicular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Snap endpoint tangent.
        /// </summary>
        internal static string SnapEndpointTangent {
            get {
                return ResourceManager.GetString("SnapEndpointTangent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Snap grid.
        /// </summary>
        internal static string SnapGrid {
            get {
                return ResourceManager.GetString("SnapGrid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Snap grid parallel.
        /// </summary>
        internal static string SnapGridParallel {
            get {
                return ResourceManager.GetString("SnapGridParallel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Snap to curve cardinal point.
        /// </summary>
        internal static string SnapToCurveCardinalPoint {
            get {
                return ResourceManager.GetString("SnapToCurveCardinalPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Snap to curve center.
        /// </summary>
        internal static string SnapToCurveCenter {
            get {
                return ResourceManager.GetString("SnapToCurveCenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Snap to datum point.
        /// </summary>
        internal static string SnapToDatumPoint {
            get {
                return ResourceManager.GetString("SnapToDatumPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Snap to periodic curve param.
        /// </summary>
        internal static string SnapToPeriodicCurveParam {
            get {
                return ResourceManager.GetString("SnapToPeriodicCurveParam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Snap to perpendicular.
        /// </summary>
        internal static string SnapToPerpendicular {
            get {
                return ResourceManager.GetString("SnapToPerpendicular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Snap to tangent.
        /// </summary>
        internal static string SnapToTangent {
            get {
                return ResourceManager.GetString("SnapToTangent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Solid caption name.
        /// </summary>
        internal static string SolidCaptionName {
            get {
                return ResourceManager.GetString("SolidCaptionName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Some physics information was not saved: {0}.
        /// </summary>
        internal static string SomePhysicsInformationWasNotSaved {
            get {
                return ResourceManager.GetString("SomePhysicsInformationWasNotSaved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ss insert create cube.
        /// </summary>
        internal static string SsInsertCreateCube {
            get {
                return ResourceManager.GetString("SsInsertCreateCube", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ss insert create pyramid.
        /// </summary>
        internal static string SsInsertCreatePyramid {
            get {
                return ResourceManager.GetString("SsInsertCreatePyramid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ss insert create torus.
        /// </summary>
        internal static string SsInsertCreateTorus {
            get {
                return ResourceManager.GetString("SsInsertCreateTorus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stl invalid facet.
        /// </summary>
        internal static string StlInvalidFacet {
            get {
                return ResourceManager.GetString("StlInvalidFacet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stl invalid normal.
        /// </summary>
        internal static string StlInvalidNormal {
            get {
                return ResourceManager.GetString("StlInvalidNormal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stl invalid vertex.
        /// </summary>
        internal static string StlInvalidVertex {
            get {
                return ResourceManager.GetString("StlInvalidVertex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stl triangle count mismatch.
        /// </summary>
        internal static string StlTriangleCountMismatch {
            get {
                return ResourceManager.GetString("StlTriangleCountMismatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stl unexpected end of file.
        /// </summary>
        internal static string StlUnexpectedEndOfFile {
            get {
                return ResourceManager.GetString("StlUnexpectedEndOfFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subdivide sketch command name.
        /// </summary>
        internal static string SubdivideSketchCommandName {
            get {
                return ResourceManager.GetString("SubdivideSketchCommandName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update polygon sides.
        /// </summary>
        internal static string UpdatePolygonSides {
            get {
                return ResourceManager.GetString("UpdatePolygonSides", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation analysis mesh bodies label.
        /// </summary>
        internal static string ValidationAnalysisMeshBodiesLabel {
            get {
                return ResourceManager.GetString("ValidationAnalysisMeshBodiesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation analysis mesh body label.
        /// </summary>
        internal static string ValidationAnalysisMeshBodyLabel {
            get {
                return ResourceManager.GetString("ValidationAnalysisMeshBodyLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation barcode label.
        /// </summary>
        internal static string ValidationBarcodeLabel {
            get {
                return ResourceManager.GetString("ValidationBarcodeLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation barcodes label.
        /// </summary>
        internal static string ValidationBarcodesLabel {
            get {
                return ResourceManager.GetString("ValidationBarcodesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation beam label.
        /// </summary>
        internal static string ValidationBeamLabel {
            get {
                return ResourceManager.GetString("ValidationBeamLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation beams label.
        /// </summary>
        internal static string ValidationBeamsLabel {
            get {
                return ResourceManager.GetString("ValidationBeamsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation blocking label.
        /// </summary>
        internal static string ValidationBlockingLabel {
            get {
                return ResourceManager.GetString("ValidationBlockingLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation blockings label.
        /// </summary>
        internal static string ValidationBlockingsLabel {
            get {
                return ResourceManager.GetString("ValidationBlockingsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation bodies label.
        /// </summary>
        internal static string ValidationBodiesLabel {
            get {
                return ResourceManager.GetString("ValidationBodiesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation body label.
        /// </summary>
        internal static string ValidationBodyLabel {
            get {
                return ResourceManager.GetString("ValidationBodyLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation bolt label.
        /// </summary>
        internal static string ValidationBoltLabel {
            get {
                return ResourceManager.GetString("ValidationBoltLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation bolts label.
        /// </summary>
        internal static string ValidationBoltsLabel {
            get {
                return ResourceManager.GetString("ValidationBoltsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation boundary condition label.
        /// </summary>
        internal static string ValidationBoundaryConditionLabel {
            get {
                return ResourceManager.GetString("ValidationBoundaryConditionLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation boundary conditions label.
        /// </summary>
        internal static string ValidationBoundaryConditionsLabel {
            get {
                return ResourceManager.GetString("ValidationBoundaryConditionsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation component label.
        /// </summary>
        internal static string ValidationComponentLabel {
            get {
                return ResourceManager.GetString("ValidationComponentLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation components label.
        /// </summary>
        internal static string ValidationComponentsLabel {
            get {
                return ResourceManager.GetString("ValidationComponentsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation coordinate system axes label.
        /// </summary>
        internal static string ValidationCoordinateSystemAxesLabel {
            get {
                return ResourceManager.GetString("ValidationCoordinateSystemAxesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation coordinate system axis label.
        /// </summary>
        internal static string ValidationCoordinateSystemAxisLabel {
            get {
                return ResourceManager.GetString("ValidationCoordinateSystemAxisLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation coordinate system label.
        /// </summary>
        internal static string ValidationCoordinateSystemLabel {
            get {
                return ResourceManager.GetString("ValidationCoordinateSystemLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation coordinate systems label.
        /// </summary>
        internal static string ValidationCoordinateSystemsLabel {
            get {
                return ResourceManager.GetString("ValidationCoordinateSystemsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation cosmetic thread label.
        /// </summary>
        internal static string ValidationCosmeticThreadLabel {
            get {
                return ResourceManager.GetString("ValidationCosmeticThreadLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation cosmetic threads label.
        /// </summary>
        internal static string ValidationCosmeticThreadsLabel {
            get {
                return ResourceManager.GetString("ValidationCosmeticThreadsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation custom object label.
        /// </summary>
        internal static string ValidationCustomObjectLabel {
            get {
                return ResourceManager.GetString("ValidationCustomObjectLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation custom objects label.
        /// </summary>
        internal static string ValidationCustomObjectsLabel {
            get {
                return ResourceManager.GetString("ValidationCustomObjectsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation datum label.
        /// </summary>
        internal static string ValidationDatumLabel {
            get {
                return ResourceManager.GetString("ValidationDatumLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation datum line label.
        /// </summary>
        internal static string ValidationDatumLineLabel {
            get {
                return ResourceManager.GetString("ValidationDatumLineLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation datum lines label.
        /// </summary>
        internal static string ValidationDatumLinesLabel {
            get {
                return ResourceManager.GetString("ValidationDatumLinesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation datum point label.
        /// </summary>
        internal static string ValidationDatumPointLabel {
            get {
                return ResourceManager.GetString("ValidationDatumPointLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation datum points label.
        /// </summary>
        internal static string ValidationDatumPointsLabel {
            get {
                return ResourceManager.GetString("ValidationDatumPointsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation datums label.
        /// </summary>
        internal static string ValidationDatumsLabel {
            get {
                return ResourceManager.GetString("ValidationDatumsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation edge label.
        /// </summary>
        internal static string ValidationEdgeLabel {
            get {
                return ResourceManager.GetString("ValidationEdgeLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation edge point label.
        /// </summary>
        internal static string ValidationEdgePointLabel {
            get {
                return ResourceManager.GetString("ValidationEdgePointLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation edge points label.
        /// </summary>
        internal static string ValidationEdgePointsLabel {
            get {
                return ResourceManager.GetString("ValidationEdgePointsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation edges label.
        /// </summary>
        internal static string ValidationEdgesLabel {
            get {
                return ResourceManager.GetString("ValidationEdgesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation face label.
        /// </summary>
        internal static string ValidationFaceLabel {
            get {
                return ResourceManager.GetString("ValidationFaceLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation faces label.
        /// </summary>
        internal static string ValidationFacesLabel {
            get {
                return ResourceManager.GetString("ValidationFacesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation hole label.
        /// </summary>
        internal static string ValidationHoleLabel {
            get {
                return ResourceManager.GetString("ValidationHoleLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation holes label.
        /// </summary>
        internal static string ValidationHolesLabel {
            get {
                return ResourceManager.GetString("ValidationHolesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation image label.
        /// </summary>
        internal static string ValidationImageLabel {
            get {
                return ResourceManager.GetString("ValidationImageLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation images label.
        /// </summary>
        internal static string ValidationImagesLabel {
            get {
                return ResourceManager.GetString("ValidationImagesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation leader label.
        /// </summary>
        internal static string ValidationLeaderLabel {
            get {
                return ResourceManager.GetString("ValidationLeaderLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation leaders label.
        /// </summary>
        internal static string ValidationLeadersLabel {
            get {
                return ResourceManager.GetString("ValidationLeadersLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation mesh label.
        /// </summary>
        internal static string ValidationMeshLabel {
            get {
                return ResourceManager.GetString("ValidationMeshLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation mesh point label.
        /// </summary>
        internal static string ValidationMeshPointLabel {
            get {
                return ResourceManager.GetString("ValidationMeshPointLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation mesh points label.
        /// </summary>
        internal static string ValidationMeshPointsLabel {
            get {
                return ResourceManager.GetString("ValidationMeshPointsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation meshes label.
        /// </summary>
        internal static string ValidationMeshesLabel {
            get {
                return ResourceManager.GetString("ValidationMeshesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation midsurface face label.
        /// </summary>
        internal static string ValidationMidsurfaceFaceLabel {
            get {
                return ResourceManager.GetString("ValidationMidsurfaceFaceLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation midsurface faces label.
        /// </summary>
        internal static string ValidationMidsurfaceFacesLabel {
            get {
                return ResourceManager.GetString("ValidationMidsurfaceFacesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation note label.
        /// </summary>
        internal static string ValidationNoteLabel {
            get {
                return ResourceManager.GetString("ValidationNoteLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation notes label.
        /// </summary>
        internal static string ValidationNotesLabel {
            get {
                return ResourceManager.GetString("ValidationNotesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation section curve label.
        /// </summary>
        internal static string ValidationSectionCurveLabel {
            get {
                return ResourceManager.GetString("ValidationSectionCurveLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation section curve point label.
        /// </summary>
        internal static string ValidationSectionCurvePointLabel {
            get {
                return ResourceManager.GetString("ValidationSectionCurvePointLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation section curve points label.
        /// </summary>
        internal static string ValidationSectionCurvePointsLabel {
            get {
                return ResourceManager.GetString("ValidationSectionCurvePointsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation section curves label.
        /// </summary>
        internal static string ValidationSectionCurvesLabel {
            get {
                return ResourceManager.GetString("ValidationSectionCurvesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation section label.
        /// </summary>
        internal static string ValidationSectionLabel {
            get {
                return ResourceManager.GetString("ValidationSectionLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation sections label.
        /// </summary>
        internal static string ValidationSectionsLabel {
            get {
                return ResourceManager.GetString("ValidationSectionsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation sheet metal bead label.
        /// </summary>
        internal static string ValidationSheetMetalBeadLabel {
            get {
                return ResourceManager.GetString("ValidationSheetMetalBeadLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation sheet metal beads label.
        /// </summary>
        internal static string ValidationSheetMetalBeadsLabel {
            get {
                return ResourceManager.GetString("ValidationSheetMetalBeadsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation sheet metal bend relief label.
        /// </summary>
        internal static string ValidationSheetMetalBendReliefLabel {
            get {
                return ResourceManager.GetString("ValidationSheetMetalBendReliefLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation sheet metal bend reliefs label.
        /// </summary>
        internal static string ValidationSheetMetalBendReliefsLabel {
            get {
                return ResourceManager.GetString("ValidationSheetMetalBendReliefsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation sheet metal corner relief label.
        /// </summary>
        internal static string ValidationSheetMetalCornerReliefLabel {
            get {
                return ResourceManager.GetString("ValidationSheetMetalCornerReliefLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation sheet metal corner reliefs label.
        /// </summary>
        internal static string ValidationSheetMetalCornerReliefsLabel {
            get {
                return ResourceManager.GetString("ValidationSheetMetalCornerReliefsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation sheet metal form label.
        /// </summary>
        internal static string ValidationSheetMetalFormLabel {
            get {
                return ResourceManager.GetString("ValidationSheetMetalFormLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation sheet metal forms label.
        /// </summary>
        internal static string ValidationSheetMetalFormsLabel {
            get {
                return ResourceManager.GetString("ValidationSheetMetalFormsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation sheet metal gusset label.
        /// </summary>
        internal static string ValidationSheetMetalGussetLabel {
            get {
                return ResourceManager.GetString("ValidationSheetMetalGussetLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation sheet metal gussets label.
        /// </summary>
        internal static string ValidationSheetMetalGussetsLabel {
            get {
                return ResourceManager.GetString("ValidationSheetMetalGussetsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation sheet metal hem label.
        /// </summary>
        internal static string ValidationSheetMetalHemLabel {
            get {
                return ResourceManager.GetString("ValidationSheetMetalHemLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation sheet metal hems label.
        /// </summary>
        internal static string ValidationSheetMetalHemsLabel {
            get {
                return ResourceManager.GetString("ValidationSheetMetalHemsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation sheet metal joggle label.
        /// </summary>
        internal static string ValidationSheetMetalJoggleLabel {
            get {
                return ResourceManager.GetString("ValidationSheetMetalJoggleLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation sheet metal joggles label.
        /// </summary>
        internal static string ValidationSheetMetalJogglesLabel {
            get {
                return ResourceManager.GetString("ValidationSheetMetalJogglesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation sheet metal junction label.
        /// </summary>
        internal static string ValidationSheetMetalJunctionLabel {
            get {
                return ResourceManager.GetString("ValidationSheetMetalJunctionLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation sheet metal junctions label.
        /// </summary>
        internal static string ValidationSheetMetalJunctionsLabel {
            get {
                return ResourceManager.GetString("ValidationSheetMetalJunctionsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation sheet metal marker label.
        /// </summary>
        internal static string ValidationSheetMetalMarkerLabel {
            get {
                return ResourceManager.GetString("ValidationSheetMetalMarkerLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation sheet metal markers label.
        /// </summary>
        internal static string ValidationSheetMetalMarkersLabel {
            get {
                return ResourceManager.GetString("ValidationSheetMetalMarkersLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation sheet metal notch label.
        /// </summary>
        internal static string ValidationSheetMetalNotchLabel {
            get {
                return ResourceManager.GetString("ValidationSheetMetalNotchLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation sheet metal notches label.
        /// </summary>
        internal static string ValidationSheetMetalNotchesLabel {
            get {
                return ResourceManager.GetString("ValidationSheetMetalNotchesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation sketch curve label.
        /// </summary>
        internal static string ValidationSketchCurveLabel {
            get {
                return ResourceManager.GetString("ValidationSketchCurveLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation sketch curve point label.
        /// </summary>
        internal static string ValidationSketchCurvePointLabel {
            get {
                return ResourceManager.GetString("ValidationSketchCurvePointLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation sketch curve points label.
        /// </summary>
        internal static string ValidationSketchCurvePointsLabel {
            get {
                return ResourceManager.GetString("ValidationSketchCurvePointsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation sketch curves label.
        /// </summary>
        internal static string ValidationSketchCurvesLabel {
            get {
                return ResourceManager.GetString("ValidationSketchCurvesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation special results calculator label.
        /// </summary>
        internal static string ValidationSpecialResultsCalculatorLabel {
            get {
                return ResourceManager.GetString("ValidationSpecialResultsCalculatorLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation special results calculators label.
        /// </summary>
        internal static string ValidationSpecialResultsCalculatorsLabel {
            get {
                return ResourceManager.GetString("ValidationSpecialResultsCalculatorsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation spot weld label.
        /// </summary>
        internal static string ValidationSpotWeldLabel {
            get {
                return ResourceManager.GetString("ValidationSpotWeldLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation spot welds label.
        /// </summary>
        internal static string ValidationSpotWeldsLabel {
            get {
                return ResourceManager.GetString("ValidationSpotWeldsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vectors end.
        /// </summary>
        internal static string VectorsEnd {
            get {
                return ResourceManager.GetString("VectorsEnd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vectors midpoint.
        /// </summary>
        internal static string VectorsMidpoint {
            get {
                return ResourceManager.GetString("VectorsMidpoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vectors no culling.
        /// </summary>
        internal static string VectorsNoCulling {
            get {
                return ResourceManager.GetString("VectorsNoCulling", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vectors start.
        /// </summary>
        internal static string VectorsStart {
            get {
                return ResourceManager.GetString("VectorsStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View proj preview tip.
        /// </summary>
        internal static string ViewProjPreviewTip {
            get {
                return ResourceManager.GetString("ViewProjPreviewTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        internal static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Zoom32 {
            get {
                object obj = ResourceManager.GetObject("Zoom32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap copy {
            get {
                object obj = ResourceManager.GetObject("copy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] ring {
            get {
                object obj = ResourceManager.GetObject("ring", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] spring {
            get {
                object obj = ResourceManager.GetObject("spring", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon vallalia_app_icon {
            get {
                object obj = ResourceManager.GetObject("vallalia_app_icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MultiTouchCursor {
            get {
                object obj = ResourceManager.GetObject("MultiTouchCursor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MultiTouchCursorAlt {
            get {
                object obj = ResourceManager.GetObject("MultiTouchCursorAlt", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duplicate entry exception.
        /// </summary>
        internal static string DuplicateEntryException {
            get {
                return ResourceManager.GetString("DuplicateEntryException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error moving temp file to permanent location in save exception: {0}, {1}.
        /// </summary>
        internal static string ErrorMovingTempFileToPermanentLocationInSaveException {
            get {
                return ResourceManager.GetString("ErrorMovingTempFileToPermanentLocationInSaveException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Attempt to modify an incomplete document..
        /// </summary>
        internal static string AttemptToModifyIncompleteDocException {
            get {
                return ResourceManager.GetString("AttemptToModifyIncompleteDocException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A root already exists for section {0}..
        /// </summary>
        internal static string RootAlreadyExixtsException {
            get {
                return ResourceManager.GetString("RootAlreadyExixtsException", resourceCulture);
            }
        }
    }
}
