using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;
using OblaLio.Drawing.Properties;

namespace OblaLio.Drawing
{
    public static class DrawingSheetFactory
    {
        /// <summary>
        /// Sheet sizes must be strictly larger than this; it is 1000 times the length tolerance.
        /// </summary>
        public static readonly double
            MinimumPaperDimension = Accuracy.LengthAccuracy * 1000;

        static double DefaultGapAroundViewsInInches { get { return 0.25; } }
        /// <summary>
        /// Converts the 0.25-inch gap into database units by dividing by the inches factor, the
        /// same conversion used for extents.
        /// </summary>
        static double DefaultGapAroundViewsInDatabaseUnits { get { return DefaultGapAroundViewsInInches / ModelerLengthFactor.Inches; } }
        static double DefaultGapBetweenViewsInInches { get { return 0.25; } }
        static double DefaultGapBetweenViewsInDatabaseUnits { get { return DefaultGapBetweenViewsInInches / ModelerLengthFactor.Inches; } }

        /// <summary>
        /// Checks that the provided sheet sizes are acceptable.
        /// Required because creating a drawing sheet with a very small or zero-area size crashes the app.
        /// </summary>
        /// <param name="width">Width of the sheet in model units.</param>
        /// <param name="height">Height of the sheet in model units.</param>
        /// <returns>True if both sizes are acceptable; otherwise false.</returns>
        public static bool ValidSheetSizes(double width, double height, out string message)
        {
            // Both sizes are checked first so that when both are too small the message reports
            // both instead of only the first.
            bool tooSmallWidth = !ValidSheetSize(width);
            bool tooSmallHeight = !ValidSheetSize(height);

            if (tooSmallWidth && tooSmallHeight)
            {
                message = String.Format(Resources.WidthAndHeightTooSmallError, width, height, MinimumPaperDimension);
                return false;
            }

            if (tooSmallWidth)
            {
                message = String.Format(Resources.WidthTooSmallError , width, MinimumPaperDimension);
                return false;                
            }

            if (tooSmallHeight)
            {
                message = String.Format(Resources.HeightTooSmallError, height, MinimumPaperDimension);
                return false;
            }

            // On success the message is always empty, never null.
            message = String.Empty;
            return true;
        }

        public static bool ValidSheetSizes(double width, double height)
        {
            string message;
            return ValidSheetSizes(width, height, out message);
        }

        public static bool ValidSheetSize(double size)
        {
            return size > MinimumPaperDimension;
        }

        public static bool SetSheetSize(IDrawingSheet pickedSheet, double width, double height, bool applyToAllSheets)
        {
            Argument.IsNotNull("sheet", pickedSheet);

            string message;
            // Invalid sizes throw here, before any change to the sheet, so a tiny sheet is never
            // created.
            if (!ValidSheetSizes(width, height, out message))
                throw CommandException.Create(message);

            // Returns false with no change when both sizes already match within the length
            // tolerance, so callers can tell that nothing changed.
            if (Accuracy.EqualLengths(width, pickedSheet.Width) && Accuracy.EqualLengths(height, pickedSheet.Height))
                return false;

            pickedSheet.SetSize(width, height, applyToAllSheets, true);
            return true;
        }

        public static bool SetSheetSize(IDrawingSheet pickedSheet, StandardSheetOrientation orientation, bool applyToAllSheets)
        {
            Argument.IsNotNull("sheet", pickedSheet);

            // An unchanged orientation returns false and leaves the sheet untouched.
            if (pickedSheet.Orientation == orientation)
                return false;

            pickedSheet.SetOrientation(orientation, applyToAllSheets, true);
            return true;
        }

        public static IDrawingSheet CreateSimpleDrawingSheet(IDrawing drawing, double width, double height)
        {
            IDrawingSheet sheet = DrawingSheet.Create(drawing);
            // Sizes are not validated here, so callers must pass sizes that pass ValidSheetSizes.
            sheet.SetSize(width, height, false, false);
            sheet.Scale = 1;
            sheet.ScaleFormat = new FractionalScaleFormatWithDivider( FractionalScaleDividers.DefaultFractionalDivider, 1);
            sheet.PurgeRecentScales();
            InitializeSheetDetailSettings(sheet);
            return sheet;
        }

        public static IDrawingSheet CreateDefaultDrawingSheet(IDrawing drawing, IPart rootPart, IEnumerable<Matrix> viewMatrices, bool addFormat, double? desiredWidth, double? desiredHeight, IDrawingSheet fromSheet, bool wantEmptySheet, bool autoscaleEmptySheet)
        {
            if (drawing == null)
                return null;

            // When the desired height and width are set below, pass in
            // a separate Boolean flag to indicate whether to resize
            // anything below those sizes so that we know whether the
            // user's desired sizes are going to be replaced by a
            // default format. They may, in which case the desired
            // size and the actual size might not match up.

            if (desiredHeight.HasValue && !Accuracy.LengthIsPositive(desiredHeight.Value))
                desiredHeight = null;
            if (desiredWidth.HasValue && !Accuracy.LengthIsPositive(desiredWidth.Value))
                desiredWidth = null;

            IPart rootPartMaster = Occurrence.GetMaster<IPart>(rootPart);

            bool empty = drawing.IsEmpty;

            // (Initially, at least) there is no default format, so any
            // resizing is fine since we're using the user's desired
            // size anyway.
            bool allowResize;
            double width, height;

            bool formatKnown;
            IDrawingSheet actualFromSheet;
            IDrawingSheet formatSheet;
            // This gives the base size and format. Desired sizes given by the caller override it
            // below.
            SelectASheetSize(drawing, rootPartMaster, fromSheet, out actualFromSheet, out width, out height, out formatKnown, out formatSheet);
            if (desiredWidth.HasValue && desiredHeight.HasValue)
            {
                width = desiredWidth.Value;
                height = desiredHeight.Value;
                // Both sizes come from the caller, so the external default format is only used
                // when it has a sheet of exactly this size.
                allowResize = false;    // not valid (yet), so no resizing allowed
            }
            else
            {
                if (desiredWidth.HasValue)
                    width = desiredWidth.Value;
                if (desiredHeight.HasValue)
                    height = desiredHeight.Value;

                allowResize = true;
            }

            bool? scaleIsUnset;

            if (!empty)
            {
                // The scale-unset state is taken from the sheet the size was copied from, or else
                // the last existing sheet. This is read before the new sheet is added.
                IDrawingSheet checkForwardsSheet;
                if (actualFromSheet != null)
                    checkForwardsSheet = actualFromSheet;
                else
                    checkForwardsSheet = drawing.Sheets[drawing.Sheets.Count-1];

                scaleIsUnset = checkForwardsSheet.ScaleNeverSet;
            }
            else     
            {
                scaleIsUnset = null;
            }

            // The sheet is created at the chosen size before any format is applied, because
            // applying the format may change its size.
            IDrawingSheet sheet = DrawingSheet.Create(drawing);
            sheet.SetSize(width, height, false, false);

            // Now that we have **a** sheet (the default), check to see
            // whether format sheets exist; if so, we have a default
            // format. (That is, there may have been a valid
            // fromSheet.) If so, find the one we should use (or fall
            // back on a new sheet) and resize the new sheet as
            // desired (based upon the allowResize flag).
            bool viewsCopied = false;
            if (addFormat)
                DrawingSheetFactory.AddDefaultExternalFormat(rootPartMaster, sheet, allowResize, formatKnown, formatSheet, wantEmptySheet, out viewsCopied);

            double estimateScale;
            IScaleFormat usedScaleFormat;
            // For an empty drawing the scale must be estimated from the new sheet's size, which
            // may have just been changed by the format.
            if (empty)
            {
                // Find the appropriate scale to use on an empty
                // drawing, based upon the sheet size (which didn't
                // exist until just now) and the rootPartMaster.

                double denominator;
                bool isEmpty;
                EstimateASheetScale(drawing, rootPartMaster, sheet.Width, sheet.Height, out estimateScale, out denominator, out isEmpty);
                scaleIsUnset = isEmpty;

                // If we want an empty sheet, use the estimated scale
                // only when autoscaling an empty sheet; otherwise use
                // a scale of 1.

                if (wantEmptySheet && !autoscaleEmptySheet)
                    estimateScale = 1;

                usedScaleFormat = new FractionalScaleFormatWithDivider(FractionalScaleDividers.DefaultFractionalDivider, denominator);
            }
            else if (fromSheet != null)
            {
                estimateScale = fromSheet.Scale;
                usedScaleFormat = fromSheet.ScaleFormat;
            }
            else
            {
                // Look for an acceptable scale from the existing
                // drawing. Start at the end because later sheets are
                // more likely to display the same rootPartMaster.
                // (We won't check the current sheet because the
                // current sheet is presumed to be empty - we're
                // adding a new sheet).
                bool found = false;
                estimateScale = 1;
                usedScaleFormat = new DefaultScaleFormat(); // if all else fails ...

                // Sheets are searched from last to first, so the most recent sheet showing this
                // part decides the scale.
                for (int iSheet = drawing.Sheets.Count - 1; iSheet >= 0 && !found; --iSheet)
                {
                    IDrawingSheet testSheet = drawing.Sheets[iSheet];
                    if (testSheet == null)
                        continue;
                    // The new sheet is already in the collection and has no root parts yet, so it
                    // is skipped.
                    if (testSheet == sheet)
                        continue;  // Do not use the newly added sheet!
                    if (testSheet.RootPartMasters.Contains(rootPartMaster))
                    {
                        estimateScale = testSheet.Scale;
                        usedScaleFormat = testSheet.ScaleFormat;
                        found = true;
                    }
                }
                if (!found)
                {
                    double denominator;
                    bool isEmpty;
                    EstimateASheetScale(drawing, rootPartMaster, sheet.Width, sheet.Height, out estimateScale, out denominator, out isEmpty);
                    scaleIsUnset = isEmpty;

                    if (wantEmptySheet && !autoscaleEmptySheet)
                        estimateScale = 1;

                    usedScaleFormat = new FractionalScaleFormatWithDivider(FractionalScaleDividers.DefaultFractionalDivider, denominator);
                }
            }

            // When autoscale is turned off, the user's default scale and format override
            // everything worked out above.
            if (!UserSettings.Default.AutoscaleDrawingOption)
            {
                estimateScale = UserSettings.Default.DefaultDrawingScaleOption;
                usedScaleFormat = ScaleHelper.FromSettings(UserSettings.Default.DefaultDrawingScaleFormatOption);
            }

            // A null value (non-empty drawing whose scale was estimated) counts as set and goes to
            // the else branch.
            if (scaleIsUnset.HasValue && scaleIsUnset.Value)
            {
                // Initializing the sheet scale unconditionally makes it
                // look more sane in the Size and Scale dialog.

                if (!Accuracy.EqualLengths(estimateScale, sheet.Scale))
                {
                    sheet.Scale = estimateScale;
                }
                sheet.ScaleFormat = usedScaleFormat;
                sheet.PurgeRecentScales();
            }
            else
            {
                if(UserSettings.Default.AutoscaleDrawingOption)
                {
                    // With autoscale on, an empty sheet keeps its initial scale unless autoscaling
                    // of empty sheets was asked for.
                    if (!wantEmptySheet)
                        sheet.Scale = estimateScale;
                    else                                // want empty sheet
                    {
                        if (autoscaleEmptySheet)
                            sheet.Scale = estimateScale;
                    }
                }
                else
                    sheet.Scale = estimateScale;

                sheet.ScaleFormat = usedScaleFormat;
                sheet.PurgeRecentScales();
            }

            // Detail settings are created after the scale is final and before views are added,
            // because view layout reads these settings.
            InitializeSheetDetailSettings(sheet);

            // Check the flag indicating whether the drawing format
            // copied some views, in which case we should NOT be adding
            // our own views because that means the newly-regenerated
            // drawing format would just duplicate it.
            if (!viewsCopied)
            {
                // Now that we know the sheet size, we can add
                // projections of the part.
                //
                if (viewMatrices != null)
                    AddViews(sheet, rootPart, viewMatrices);
                else
                {
                    // Typically only the first sheet will receive special treatment.
                    // Exception: create a first limited view for body drawings on
                    // subsequent sheets if they already exist.
                    if (sheet.Index == 0 || !AnySheetsOfRootPart(drawing, rootPart))
                    {
                        ThrowInSomeViews(sheet, rootPart);
                        TryShowUnfoldedSheetMetalDimensions(sheet, rootPart);
                    }
                    else
                    {
                        ThrowInASingleScaledView(sheet, rootPart);
                    }
                }
            }

            return sheet;
        }

        public static bool TryGetUnfoldedPartReferencePlane(IPart unfoldedPart, out IPlane refPlane)
        {
            ISheetMetalUnfoldInfo info = SheetMetalUnfoldInfo.GetUnfoldInfo(Occurrence.GetMaster<IPart>(unfoldedPart));
            // Fails for a part with no unfold information or no anchor plane; only unfolded
            // sheet-metal parts succeed.
            if (info == null)
                return TryGetHelper.Failed(out refPlane);

            IDatum anchor = info.AnchorDatum;
            if (anchor == null)
                return TryGetHelper.Failed(out refPlane);

            refPlane = anchor.Plane;
            return refPlane != null || TryGetHelper.Failed(out refPlane);
        }

        /// <summary>
        /// Gets an orientation that looks at the reference plane of an unfolded part,
        /// unless another view of the part on the sheet already looks along that direction.
        /// </summary>
        public static bool TryGetPreferredOrientationForNewView(IDrawingSheet sheet, IPart rootPart, IDrawingView viewToIgnore, out Matrix orient)
        {
            if (rootPart == null)
                return TryGetHelper.Failed(out orient);

            IPlane refPlane;
            if (!TryGetUnfoldedPartReferencePlane(rootPart, out refPlane))
                return TryGetHelper.Failed(out orient);
            
            // The frame's Z axis is the plane normal, so refDir is the direction that looks
            // straight onto the reference plane.
            Matrix frame = Matrix.CreateTransformToFrame(refPlane.Origin, refPlane.DirX, refPlane.DirY);

            Direction refDir = frame * Direction.DirZ;

            // Create a view to the reference plane, unless another view of the same part exists that is orthogonal to it already.
            if (IncubatorOptions.SheetMetalLinkedGeneralView)
            {
                orient = frame.Inverse;
                return true;
            }
            foreach (IDrawingView v in sheet.Views)
            {
                if (v != viewToIgnore && v.RootPartMaster == rootPart)
                {
                    // An existing view of the same part already looking along the normal (either
                    // sign) means no new orientation is offered.
                    if ((v.TransformToModel * Direction.DirZ).IsParallelTo(refDir))
                        return TryGetHelper.Failed(out orient);
                }
            }

            orient = frame.Inverse;
            return true;
        }

        /// <summary>
        /// Shows the dimensions of an unfolded sheet metal part in a view of the part on the sheet.
        /// </summary>
        public static bool TryShowUnfoldedSheetMetalDimensions(IDrawingSheet sheet, IPart rootPart)
        {
            // The views are copied into a new list, but the overload below reads sheet.Views
            // directly and ignores this list.
            return TryShowUnfoldedSheetMetalDimensions(sheet, new List<IDrawingView>(sheet.Views), rootPart);
        }

        /// <summary>
        /// Shows the dimensions of an unfolded sheet metal part in the view of the part whose orientation best matches the sheet.
        /// </summary>
        public static bool TryShowUnfoldedSheetMetalDimensions(IDrawingSheet sheet, ICollection<IDrawingView> views, IPart rootPart)
        {
            // Find the bend dimensions, and pick the view that looks perpendicular to the anchor.
            ISheetMetalUnfoldInfo info = SheetMetalUnfoldInfo.GetUnfoldInfo(rootPart);
            if (info != null)
            {
                // The anchor is turned into its master, and candidate views are matched against
                // the part that owns it.
                IDatum masterAnchor = Occurrence.GetMaster<IDatum>(info.AnchorDatum);
                if (masterAnchor == null)
                    return false;

                IPart anchorPart = masterAnchor.GetParent<IPart>();
                if (anchorPart == null)
                    return false;

                IList<IDimensionPresentation> dims = masterAnchor.GetChildren<IDimensionPresentation>();
                if (dims.Count <= 0)
                    return false;

                List<Pair<int, IDrawingView>> viewPairs = new List<Pair<int, IDrawingView>>();

                foreach (IDrawingView v in sheet.Views)
                {
                    if (v.RootPartMaster == anchorPart)
                    {
                        IPlane plane = masterAnchor.Plane.CreateTransformedCopy(((ITransformInstance)v).Transform);
                        // Only views whose plane, once transformed, faces the sheet can show the
                        // bend dimensions flat.
                        if (plane.DirZ.IsParallelTo(sheet.Plane.DirZ))
                        {
                            // Rank 1 means the same X direction, rank 2 an opposite one, rank 3
                            // only the normal matches. Lower ranks are tried first.
                            if (plane.DirX == sheet.Plane.DirX)
                                viewPairs.Insert(0, new Pair<int, IDrawingView>(1, v));
                            else if (plane.DirX.IsParallelTo(sheet.Plane.DirX))
                                viewPairs.Insert(0, new Pair<int, IDrawingView>(2, v));
                            else
                                viewPairs.Insert(0, new Pair<int, IDrawingView>(3, v));
                        }
                    }
                }

                // Within one rank, higher view IDs sort first.
                viewPairs.Sort(delegate(Pair<int, IDrawingView> first, Pair<int, IDrawingView> second)
                {
                    int ret = first.First.CompareTo(second.First);
                    if (ret != 0)
                        return ret;
                    return -first.Second.Id.CompareTo(second.Second.Id);    // Intentionally sort the ID in decreasing order: We want the right-most view first.
                });

                foreach (var viewPair in viewPairs)
                {
                    IDrawingView view = viewPair.Second;

                    ILayer layer = info.DimensionLayer;

                    foreach (IDimensionPresentation dim in dims)
                    {
                        // Each dimension gets its own transaction, so one that cannot be shown is
                        // dropped without undoing the others.
                        using (Transaction trans = new Transaction())
                        {
                            IDimensionPresentation sketchDim;
                            if (DrawingViewHelper.TryShowDimensionInView(view, dim, out sketchDim))
                            {
                                if (layer != null)
                                    AppearanceHelper.SetLayer(sketchDim, layer);
                                trans.Commit();
                            }
                        }
                    }

                    ILayer bendLayer = info.BendDimensionLayer;
                    if (bendLayer != null)
                        bendLayer.IsVisible = true;
                    if (layer != null && !layer.IsVisible)
                        layer.IsVisible = true;
                    view.ShowBendDimensionNotes = true;

                    // Only the best-ranked view receives the dimensions.
                    break;
                }
            }
            // Returns true when there is no unfold information or no view fits; false only means
            // the anchor or its dimensions are missing.
            return true;
        }

        /// <summary>
        /// Returns true if any sheet in the drawing uses the given part (or one of its instances) as a root part.
        /// </summary>
        static bool AnySheetsOfRootPart(IDrawing drawing, IPart part)
        {
            if (drawing == null)
                return false;

            // Convert the part to model space if necessary.
            part = DrawingViewHelper.ConvertToModelSpace(part);
            if (part == null)
                return false;

            foreach (IDrawingSheet sheet in drawing.Sheets)
            {
                if (sheet.RootPartMasters.Contains(part))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Creates the sheet's override detail settings, and switches the sheet to millimeter units
        /// when the effective units are small in scale.
        /// </summary>
        static void InitializeSheetDetailSettings(IDrawingSheet sheet)
        {
            IDrawingSheet formatSheet;
            // The first sheet has no format sheet.
            if (sheet.Index < 1)
            {
                formatSheet = null;
            }
            else
            {
                formatSheet = sheet.Parent.Sheets[sheet.Index - 1];
            }

            OverrideDetailSettings.Create(sheet, formatSheet);
            // Units are switched only when the effective units are small in scale. Millimetre
            // units are then set with text heights kept in inches.
            IHasEvaluationWithUnits<IObjectUnits> containingUnits = DocumentUnitHelper.GetEffectiveUnitsParent(sheet);
            if (containingUnits != null)
            {
                if (!containingUnits.DemandUnitsEval.Units.IsLengthScaleSmall)
                    return;

                IHasEvaluationWithUnits<IOverrideUnits> overrideParent = DocumentUnitHelper.GetUnitsEvalParent<IOverrideUnits>(sheet);
                overrideParent.DemandUnitsEval.HasOverrideUnits = true;
                overrideParent.DemandUnitsEval.Units = Units.CreateDefaultMetricMMUnits();
                overrideParent.DemandUnitsEval.Units.TextHeightUnits = TextHeightUnits.Inches;
            }
        }
 
        static bool TryGetDefaultExternalFormatBySize(double width, double height, bool allowResize, out IDrawing drawing)
        {
            drawing = null;

            DefaultFormatSetting dfs = UserSettings.Default.DefaultFormatSetting;
            if (dfs == null)
                return false;

            string file = dfs.FullFormatName;

            // If the default format name isn't an absolute path then see if we should be overriding it with a translation element
            string tFile;
            // Any translated format path is applied before the UseFormat check, so the path shown
            // in load-failure messages is the translated one.
            if (DrawingSheetImage.TryFindFormat(file, out tFile))
                file = tFile;

            if (!dfs.UseFormat)
                return false;

            // to make full backwards compatible, always go and load the document
            // then search to see if a matching sheet exists - if not, we can create one
            // that's consistent with the format

            try
            {
                IEvalContext openedContext;
                // Background loading is turned off while opening, so the format drawing and its
                // sheets can be searched right away.
                using (new SetFlag(PackagePartArchiverManager.DisableBackgroundLoading, true, /* isSet */ true))
                {
                    // note, there could be a loaded copy of the file, but we will still need to load this format file
                    // and then find the sheets that we need
                    if (License.Instance.IsGardaTra)
                    {
                        // Under this licence the format is opened with a different file extension.
                        file = file.Replace(".scdoc", ".rsdocx");
                    }
                    openedContext = Session.Current.OpenDocument(file);
                }

                if (openedContext == null)
                    return false;

                bool result = Drawing.GetDrawings(openedContext).TryGetSingleMember(out drawing);
                // When resizing is not allowed the format must already have a sheet of exactly
                // this size, otherwise it is rejected.
                if (result && !allowResize && drawing.SheetsBySize(width, height).Count < 1)
                {
                    // we need an existing size since we can't resize it
                    drawing = null;
                    result = false;
                }


                return result;
            }
            catch (System.IO.IOException)
            {
                // Creation will fall back to other options, but the user should know some things are wrong
                string message = String.Format(Resources.FailedToFindDefaultFormat, file);
                Session.Current.StatusQueue.ReportStatus(message, EmptyCollection<IEvaluation>.Default);
                return false;
            }
            catch (Exception)
            {
                // Creation will fall back to other options, but the user should know some things are wrong
                string message = String.Format(Resources.FailedToLoadDefaultFormat, file);
                Session.Current.StatusQueue.ReportStatus(message, EmptyCollection<IEvaluation>.Default);
                return false;
            }
        }

        private static void AddDefaultExternalFormat(IPart rootPart, IDrawingSheet sheet, bool allowResize, bool formatKnown, IDrawingSheet formatSheet, bool wantEmptySheet, out bool viewsCopied)
        {
            // resizing the sheet to the format is ok, nothing else exists

            viewsCopied = false;

            if (sheet == null)
                return;

            bool hasAutoScaleViews;
            IPart targetRootPart;

            if (formatKnown)
            {
                // We already know which format sheet we should use, so
                // determine what component parts to take from that
                // sheet, and then resize it as needed (so long as our
                // allowResize flag is still true).

                if (!allowResize && !DrawingSheetHelper.SamePaperSize(sheet, formatSheet))
                    formatSheet = null;

                // Views are copied only when there is a format sheet, an empty sheet was not
                // requested, and the format has views that can be copied.
                sheet.SetFormat(rootPart, formatSheet, SetFormatOption.CurrentSheet, true, (formatSheet != null && !wantEmptySheet), formatSheet != null && !wantEmptySheet && HasImportableViews(formatSheet), out viewsCopied, out hasAutoScaleViews, out targetRootPart);
            }
            else
            {
                // The format sheet doesn't exist yet, so check whether
                // a default format exists with a matching sheet, and
                // if so we can copy it over.
                IDrawing formatDrawing;
                if (TryGetDefaultExternalFormatBySize(sheet.Width, sheet.Height, allowResize, out formatDrawing))
                {
                    IList<IDrawingSheet> formatSheets = allowResize ? formatDrawing.Sheets : formatDrawing.SheetsBySize(sheet.Width, sheet.Height);
                    // favor a format sheet that has the same index as the index of the sheet we're added.
                    int searchIndex = sheet.Index;
                    // Clamped to the last format sheet index, so a new sheet beyond the format's
                    // length uses the format's last sheet.
                    int verifyIndex = (searchIndex < formatDrawing.Sheets.Count - 1) ? searchIndex : formatDrawing.Sheets.Count - 1;
                    // The clamp uses the size of the whole format drawing, but the index is looked
                    // up in the possibly filtered list.
                    formatSheet = DrawingSheetHelper.GetSheetByIndex(formatSheets, verifyIndex);
                    if (formatSheet != null)
                    {
                        if (allowResize || DrawingSheetHelper.SamePaperSize(sheet, formatSheet))
                        {
                            // do NOT assume they are the same size - let later processing take the
                            // size into consideration in the SetFormat process
                            sheet.SetFormat(rootPart, formatSheet, SetFormatOption.CurrentSheet, allowResize, !wantEmptySheet, !wantEmptySheet && HasImportableViews(formatSheet), out viewsCopied, out hasAutoScaleViews, out targetRootPart);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The purpose for which the usable extents of a sheet are computed.
        /// </summary>
        enum ExtentsPurpose
        {
            /// <summary>
            /// Extents used for placing the views.
            /// </summary>
            ForPlacement,

            /// <summary>
            /// Make sure the part does not stick out on the sides of the sheet.
            /// </summary>
            ForScale,
        }

        static Box GetUsableExtents(IDrawingSheet sheet, ExtentsPurpose purpose)
        {
            if (sheet == null)
                return Box.Empty;

            return GetUsableExtents(sheet.Width, sheet.Height, sheet.Index, purpose);
        }

        /// <summary>
        /// Returns a box representing the area of the sheet that's clear of the format and title block and other stuff.
        /// This box assumes a ~0.5-inch (12.7 mm) margin around the sheet edges.
        /// </summary>
        static Box GetUsableExtents(double width, double height, int sheetIndex, ExtentsPurpose purpose)
        {
            StandardSheetOrientation o;
            StandardSheetSize s;
            // For non-standard data the fallback is a 5% margin on each side.
            Point3D min = new Point3D(0.05 * width, 0.05 * height, 0);    // the small rectangle (that's non-zero-width)
            Point3D max = new Point3D(0.95 * width, 0.95 * height, 0); // still a small rectangle, makes zero-area mistakes more likely/detectable

            if (DrawingSheetSizeTable.GetStandardSheetData(width, height, out o, out s))
            {
                // There's a built-in minimum gap around views, and we may want a little bit more.
                double extraPadding = DefaultGapAroundViewsInInches / 2;

                // The table values below are in inches and are converted back to database units at
                // the end.
                double widthInInches = width * ModelerLengthFactor.Inches;
                double heightInInches = height * ModelerLengthFactor.Inches;
                double left, right, bottom, top;
                if (o == StandardSheetOrientation.Landscape)
                {
                    switch (s)
                    {
                        case StandardSheetSize.ASize:
                            left = 0.75;
                            right = 10.25;
                            bottom = (sheetIndex == 0 ? 1.5 : 0.875);  // 1.5" bottom on first sheet for title block
                            top = 7.5;
                            break;
                        case StandardSheetSize.BSize:
                            left = 0.625;
                            right = 16.375;
                            bottom = (sheetIndex == 0 ? 3.375 : 1.875);  // 3.375" bottom on first sheet for title block
                            top = 10.125;

                            // On the first B-size sheet, scaling keeps a further 0.25 inches clear
                            // at the bottom and 0.125 inches at the top.
                            if (sheetIndex == 0 && purpose == ExtentsPurpose.ForScale)
                            {
                                bottom += 0.25;
                                top -= 0.125;
                            }
                            break;
                        case StandardSheetSize.CSize:
                            left = 0.5;
                            right = 21.5;
                            bottom = (sheetIndex == 0 ? 3.75 : 2.25);  // 3.75" bottom on first sheet for title block
                            top = 15.75;
                            break;
                        case StandardSheetSize.DSize:
                            left = 1;
                            right = 33;
                            bottom = (sheetIndex == 0 ? 4.0 : 2.125);  // 4.0" bottom on first sheet for title block
                            top = 21;
                            break;
                        case StandardSheetSize.ESize:
                            left = 1;
                            right = 43;
                            bottom = (sheetIndex == 0 ? 4.5 : 2.625);  // 4.5" bottom on first sheet for title block
                            top = 32;
                            break;
                        case StandardSheetSize.A4Size:
                            {
                                // Millimetre margins are converted to inches; 20 mm is about 0.787
                                // inches.
                                double borderInset = 20 * (ModelerLengthFactor.Inches / ModelerLengthFactor.Millimeters);
                                left = borderInset;
                                right = widthInInches - borderInset;
                                double titleBlockHeight = 25 * (ModelerLengthFactor.Inches / ModelerLengthFactor.Millimeters);
                                bottom = (sheetIndex == 0 ? 40 * (ModelerLengthFactor.Inches / ModelerLengthFactor.Millimeters) : titleBlockHeight);  // 40 mm bottom on first sheet for title block
                                top = heightInInches - titleBlockHeight;

                                break;
                            }
                        case StandardSheetSize.A3Size:
                            {
                                double borderInset = 20 * (ModelerLengthFactor.Inches / ModelerLengthFactor.Millimeters);
                                left = borderInset;
                                right = widthInInches - borderInset;
                                double titleBlockHeight = 25 * (ModelerLengthFactor.Inches / ModelerLengthFactor.Millimeters);
                                bottom = (sheetIndex == 0 ? 80 * (ModelerLengthFactor.Inches / ModelerLengthFactor.Millimeters) : titleBlockHeight);  // 80 mm bottom on first sheet for title block
                                top = heightInInches - titleBlockHeight;
                                break;
                            }
                        case StandardSheetSize.A2Size:
                            {
                                double borderInset = 25 * (ModelerLengthFactor.Inches / ModelerLengthFactor.Millimeters);
                                left = borderInset;
                                right = widthInInches - borderInset;
                                double titleBlockHeight = 30 * (ModelerLengthFactor.Inches / ModelerLengthFactor.Millimeters);
                                bottom = (sheetIndex == 0 ? 80 * (ModelerLengthFactor.Inches / ModelerLengthFactor.Millimeters) : titleBlockHeight);  // 80 mm bottom on first sheet for title block
                                top = heightInInches - titleBlockHeight;
                                break;
                            }
                        case StandardSheetSize.A1Size:
                            {
                                double borderInset = 30 * (ModelerLengthFactor.Inches / ModelerLengthFactor.Millimeters);
                                left = borderInset;
                                right = widthInInches - borderInset;
                                double titleBlockHeight = 30 * (ModelerLengthFactor.Inches / ModelerLengthFactor.Millimeters);
                                bottom = (sheetIndex == 0 ? 105 : 55) * ModelerLengthFactor.Inches / ModelerLengthFactor.Millimeters;  // 105 mm bottom on first sheet for title block
                                top = heightInInches - titleBlockHeight;
                                break;
                            }
                        case StandardSheetSize.A0Size:
                            {
                                double borderInset = 30 * (ModelerLengthFactor.Inches / ModelerLengthFactor.Millimeters);
                                left = borderInset;
                                right = widthInInches - borderInset;
                                double titleBlockHeight = 30 * (ModelerLengthFactor.Inches / ModelerLengthFactor.Millimeters);
                                bottom = (sheetIndex == 0 ? 120 : 60) * ModelerLengthFactor.Inches / ModelerLengthFactor.Millimeters;  // 120 mm bottom on first sheet for title block
                                top = heightInInches - titleBlockHeight;
                                break;
                            }
                        default:    // Custom landscape
                            {
                                // Custom landscape uses 1.5 inches or 2% of the height, whichever
                                // is larger. The first sheet keeps at least 3.5 inches at the
                                // bottom for the title block.
                                double padding = Math.Max(1.5, 0.02 * heightInInches);
                                if (sheetIndex == 0)
                                    bottom = Math.Max(3.5, 2 * padding);
                                else
                                    bottom = padding;
                                top = heightInInches - padding;
                                left = padding;
                                right = widthInInches - padding;
                                break;
                            }
                    }
                }
                else  // portrait
                {
                    switch (s)
                    {
                        case StandardSheetSize.ASize:
                            left = 0.375;
                            right = 8.125;
                            bottom = (sheetIndex == 0 ? 2.5 : 0.875);  // 2.5" bottom on first sheet for title block
                            top = (sheetIndex == 0 ? 10 : 10.5);
                            break;
                        case StandardSheetSize.A4Size:
                            {
                                double borderInset = 10 * (ModelerLengthFactor.Inches / ModelerLengthFactor.Millimeters);
                                left = borderInset;
                                right = widthInInches - borderInset;
                                bottom = (sheetIndex == 0 ? 60 : 25) * ModelerLengthFactor.Inches / ModelerLengthFactor.Millimeters;  // 60 mm bottom on first sheet for title block
                                top = heightInInches - (sheetIndex == 0 ? 25 : 15) * ModelerLengthFactor.Inches / ModelerLengthFactor.Millimeters;
                                break;
                            }

                        default:    // Custom portrait
                            // Custom portrait reserves 3.5 inches or 10% of the height at the
                            // bottom of the first sheet.
                            if (sheetIndex == 0)
                                bottom = Math.Max(3.5, 0.1 * heightInInches);
                            else
                                bottom = Math.Max(1.5, 0.05 * heightInInches);
                            top = heightInInches - Math.Max(1, 0.05 * widthInInches);
                            double padding = Math.Max(0.75, 0.02 * widthInInches);
                            left = padding;
                            right = widthInInches - padding;
                            break;
                    }
                }

                min = new Point3D((left + extraPadding) / ModelerLengthFactor.Inches, (bottom + extraPadding) / ModelerLengthFactor.Inches, 0);
                max = new Point3D((right - extraPadding) / ModelerLengthFactor.Inches, (top - extraPadding) / ModelerLengthFactor.Inches, 0);
            }

            return new Box(new[] {min, max});
        }

        internal static void SelectASheetSize(IDrawing drawing, IPart rootPartMaster, IDrawingSheet fromSheet, out double width, out double height)
        {
            IDrawingSheet actualFromSheet, formatSheet;
            bool formatKnown;
            SelectASheetSize(drawing, rootPartMaster, fromSheet, out actualFromSheet, out width, out height, out formatKnown, out formatSheet);
        }

        internal static void SelectASheetSize(IDrawing drawing, IPart rootPartMaster, IDrawingSheet fromSheet, out IDrawingSheet actualFromSheet, out double width, out double height, out bool formatKnown, out IDrawingSheet formatSheet)
        {
            if (fromSheet != null)  // honour the explicit choice
            {
                actualFromSheet = fromSheet;
                width = fromSheet.Width;
                height = fromSheet.Height;

                formatSheet = fromSheet.Format;
                if (formatSheet != null)
                {
                    int maxIndex = formatSheet.Index;
                    // Takes the highest format index used by this sheet or any later sheet whose
                    // format comes from the same format drawing.
                    for (int index = fromSheet.Index, sheetCount = fromSheet.Parent.Sheets.Count; index < sheetCount; index++)
                    {
                        IDrawingSheet formatUser = fromSheet.Parent.Sheets[index];
                        if (formatUser.Format != null && ReferenceEquals(formatUser.Format.Parent, formatSheet.Parent))
                            maxIndex = Math.Max(maxIndex, formatUser.Format.Index);
                    }

                    // Add one to get the format *after* any existing references.
                    formatSheet = DrawingSheetHelper.GetSheetByIndex(formatSheet, maxIndex + 1);
                }

                formatKnown = true;
                return;
            }

            IDrawingSheet bestSheet = null;
            // Rank 0 means the sheet shows only this part, 1 that it includes it, and 2 that it
            // does not. A rank of 3 means no sheet was seen.
            int worstRow = 3;
            if (rootPartMaster != null)
            {
                foreach (IDrawingSheet sheet in drawing.Sheets)
                {
                    int currentRow = 2;
                    ICollection<IPart> masters = sheet.RootPartMasters;
                    if (rootPartMaster != null)
                    {
                        if (masters.Contains(rootPartMaster))
                        {
                            currentRow = 1;
                            if (masters.Count == 1)
                                currentRow = 0;
                        }
                    }
                    else if (masters.Count == 0)
                    {
                        currentRow = 1;
                    }
                    // The strict comparison keeps the earliest sheet of the best rank, and any
                    // sheet beats having none.
                    if (worstRow > currentRow)
                    {
                        worstRow = currentRow;
                        bestSheet = sheet;
                    }
                }
            }

            if (bestSheet != null)
            {
                actualFromSheet = bestSheet;
                // Recursing with the chosen sheet reuses its size and works out its next format
                // sheet.
                SelectASheetSize(drawing, rootPartMaster, actualFromSheet, out actualFromSheet, out width, out height, out formatKnown, out formatSheet);
                return;
            }

            actualFromSheet = null;


            // Use a default format based upon what the user has selected in the UI (or in options)
            // or fall back upon DrawingSheet.
            DefaultFormatSetting format = UserSettings.Default.DefaultFormatSetting;
            // A user default format is used only if its size is valid; otherwise landscape A4 is
            // used.
            if (format != null && ValidSheetSizes(format.Width, format.Height))
            {
                width = format.Width;
                height = format.Height;
            }
            else
            {
                StandardSheetSize size = StandardSheetSize.A4Size;
                StandardSheetOrientation orientation = StandardSheetOrientation.Landscape;

                // If no format has been specified by the user, then use the OOTB default format
                DrawingSheetSizeTable.GetStandardSheetData(size, orientation, out width, out height);
            }
            formatSheet = null;
            formatKnown = false;
        }

        private static bool GetViewBoxes(IPart part, IDetailSettings settings, double scale, Box[,] boxes, double[] rowHeights, double[] colWidths, IDrawingSheet sheet)
        {
            int mh, mw;
            GetGeneralViewIndices(settings, out mh, out mw);

            Matrix orient;
            // A null part takes the identity orientation and reaches the empty-box branch.
            if (part == null || !TryGetDefaultViewOrientation(part.Context, settings, mh, mw, out orient))
                orient = Matrix.Identity;
            Box genBox;
            Matrix genInv = orient.Inverse;
            if (part == null)
                genBox = Box.Empty;
            else
            {
                genBox = DrawingViewHelper.GetModelBoundingBox(part, orient, sheet);
            }

            int rows = DefaultViewRows(settings);
            int cols = DefaultViewColumns(settings);

            for (int r = 0; r < rows; r++)
                for (int c = 0; c < cols; c++)
                {
                    // When the general view's box is empty every cell is emptied, so an empty part
                    // produces no layout.
                    if (genBox.IsEmpty)
                        boxes[r, c] = Box.Empty;
                    else if (r == mh && c == mw)
                        boxes[r, c] = genBox;
                    else
                    {
                        Matrix m;
                        if (!TryGetDefaultViewOrientation(part.Context, settings, r, c, out m))
                        {
                            boxes[r, c] = Box.Empty;
                        }
                        else if (m.IsAxialPermutationOf(orient))
                            boxes[r, c] = m * genInv * genBox;
                        else
                            boxes[r, c] = DrawingViewHelper.GetModelBoundingBox(part, m, sheet);
                    }
                }

            // All row heights and column widths are reset to zero so callers never see stale sizes
            // when false is returned.
            if (genBox.IsEmpty)
            {
                for (int r = 0; r < rows; r++)
                    rowHeights[r] = 0;
                for (int c = 0; c < cols; c++)
                    colWidths[c] = 0;

                return false;
            }

            if (!Accuracy.EqualDoubles(scale, 1))
            {
                for (int r = 0; r < rows; r++)
                    for (int c = 0; c < cols; c++)
                    {
                        Box box = boxes[r, c];
                        if (!box.IsEmpty)
                            boxes[r, c] = new Box(new[] { box.Center + 0.5 * scale * box.Size, box.Center - 0.5 * scale * box.Size });
                    }
            }

            GetOverallSizes(boxes, rowHeights, colWidths);
            return true;
        }

        public static void EstimateASheetScale(IDrawing drawing, IPart rootPartMaster, double width, double height, 
                                               out double scale, out double denominator, out bool isEmpty)
        {
            // Check how big the standard views would be with a scale
            // factor of 1, and if they're too big, use the next smaller
            // standard scale we can. The amount of blank space under "default"
            // conditions is fairly well-known, so assume that it stays the same
            // percentage as we do this.

            double estimateScale;
            ScaleHelper.ClosestScaleOption scaleOption;

            IDetailSettings settings = DetailSettingsHelper.GetSettings(drawing);
            int rows = DefaultViewRows(settings);
            int cols = DefaultViewColumns(settings);

            Box[,] fromBoxes = new Box[rows, cols];
            double[] fromRowHeights = new double[rows];
            double[] fromColWidths = new double[cols];
            // Boxes are measured at scale 1 with no sheet; the fitted scale is derived from these
            // unscaled sizes.
            if (!GetViewBoxes(rootPartMaster, settings, 1.0, fromBoxes, fromRowHeights, fromColWidths, null))
            {
                // Empty body (or other case precluding something to draw)
                scale = 1;
                denominator = 1;
                isEmpty = true;
                return;
            }

            // Sheet index 0 is used so the scale estimate always leaves room for the first-sheet
            // title block, whatever sheet is created.
            Box target = GetUsableExtents(width, height, 0, ExtentsPurpose.ForScale);

            double vWidth = 0, hHeight = 0;
            foreach (double i in fromColWidths)
                vWidth += i;
            foreach (double i in fromRowHeights)
                hHeight += i;

            // One default gap is counted between each adjacent pair of columns (and of rows
            // below). The two-by-two layout gives a single gap each way.
            double extraH = DefaultGapAroundViewsInDatabaseUnits * (cols - 1);
            double extraV = DefaultGapAroundViewsInDatabaseUnits * (rows - 1);

            // This technique changes the gap around views if needed.
            double usableW = target.Size[0] - Math.Min(extraH, 0.5 * target.Size[0]);
            double usableH = target.Size[1] - Math.Min(extraV, 0.5 * target.Size[1]);

            // vWidth and hHeight come from the non-empty boxes at scale 1. The scale fitting the
            // tighter direction wins. For example, 10 usable over 20 of views gives 0.5.
            double scale2W = usableW / vWidth;
            double scale2H = usableH / hHeight;
            estimateScale = Math.Min(scale2W, scale2H);

            // Small-scale (metric) documents look up standard scales on a value multiplied by
            // 1000, and the result is divided back below, so both unit systems use the same scale
            // table.
            double factor = DocumentUnitHelper.GetUnits(drawing.Context).IsLengthScaleSmall ? 1e3 : 1;

            // Rounding down keeps the chosen standard scale no larger than the fitted estimate, so
            // the views still fit the usable area.
            scaleOption = ScaleHelper.ClosestScaleOption.Down;
            isEmpty = false;
            ScaleHelper.FindStandardScale(factor * estimateScale, scaleOption, out scale, out denominator);
            scale /= factor;
        }

        /// <summary>
        /// Computes the center positions of views with the given sizes, spread evenly across the region
        /// that starts at <paramref name="regionStart"/> and spans <paramref name="regionSize"/>.
        /// The outer gaps are half the size of the gaps between views, which also keep a fixed minimum gap.
        /// </summary>
        private static void CalcPositions(double regionStart, double regionSize, double[] sizes, double[] positions)
        {
            // Reassigning the parameter does not reach the caller, whose array stays unchanged.
            // All later indexing assumes positions is at least as long as sizes.
            if (sizes == null || sizes.Length < 1)
            {
                positions = EmptyArray<double>.Default;
                return;
            }

            // Despite the name, this is the sum of full view sizes, not of half sizes.
            double halfSizes = 0;
            foreach (double size in sizes)
                halfSizes += size;

            // Space left over once every view and every fixed between-view gap is taken out. It
            // can be negative when the views do not fit, which pulls the outer views past the
            // region edges.
            double unusedSpace = regionSize - halfSizes - (sizes.Length - 1) * DefaultGapBetweenViewsInDatabaseUnits;
            // The leftover space is split into equal units: one at each outer edge and two between
            // each pair of views. Two views give 4 units, three give 6.
            double gapMultiple = 2 + 2 * (sizes.Length - 1);

            double gap = unusedSpace / gapMultiple;

            // The first view's center is one gap plus half of its size after the region start.
            positions[0] = regionStart + gap + sizes[0] / 2;

            for (int index = 1; index < sizes.Length; index++)
            {
                // Each step after the first advances by half the previous size, the fixed gap, two
                // flexible gaps and half the current size. With sizes {4, 6}, a region of 20 and a
                // fixed gap of 0.25 the flexible gap is 2.4375, so the centres land 4.4375 and
                // 10.125 past the region start.
                positions[index] = 
                    positions[index - 1] +  // previous view's center point
                    sizes[index - 1] / 2 +  // add half of the previous view's size to reach its outer envelope
                    DefaultGapBetweenViewsInDatabaseUnits +  // the gap that can always be depended upon
                    2 * gap +    // the gaps on both sides between the two views
                    sizes[index] / 2;   // the center point of this view
            }
        }

        private static void GetOverallSizes(Box[,] boxes, double[] rowHeights, double[] colWidths)
        {
            int rows = boxes.GetLength(0);
            int cols = boxes.GetLength(1);

            for (int r = 0; r < rows; r++)
                for (int c = 0; c < cols; c++)
                {
                    Box box = boxes[r, c];
                    if (!box.IsEmpty)
                    {
                        colWidths[c] = Math.Max(colWidths[c], box.Size[0]);
                        rowHeights[r] = Math.Max(rowHeights[r], box.Size[1]);
                    }
                }
        }

        /// <summary>
        /// Stock solid rotation matrices, intended for positioning projection views relative to a base drawing.
        /// </summary>
        static Matrix rotate90CCWAroundHorizontal = Matrix.CreateRotation(Direction.DirX, Direction.DirZ);
        /// <summary>
        /// Index i holds the front view turned i quarter turns about the horizontal axis. Index 0
        /// is the front view itself, so offset 0 always gives the general view's own orientation.
        /// </summary>
        static Matrix[] verticalCycle = new[]
            {
                ViewProjection.FixedInstance.Front,
                rotate90CCWAroundHorizontal * ViewProjection.FixedInstance.Front,
                rotate90CCWAroundHorizontal * rotate90CCWAroundHorizontal * ViewProjection.FixedInstance.Front,
                rotate90CCWAroundHorizontal * rotate90CCWAroundHorizontal * rotate90CCWAroundHorizontal * ViewProjection.FixedInstance.Front
            };

        /// <summary>
        /// Stock solid rotation matrices, intended for positioning projection views relative to a base drawing.
        /// </summary>
        static Matrix rotate90CWAroundVertical = Matrix.CreateRotation(Direction.DirZ, Direction.DirY);
        /// <summary>
        /// Index i holds the front view turned i quarter turns about the vertical axis, used for
        /// views in the general view's row.
        /// </summary>
        static Matrix[] horizontalCycle = new[]
            {
                ViewProjection.FixedInstance.Front,
                rotate90CWAroundVertical * ViewProjection.FixedInstance.Front,
                rotate90CWAroundVertical * rotate90CWAroundVertical * ViewProjection.FixedInstance.Front,
                rotate90CWAroundVertical * rotate90CWAroundVertical * rotate90CWAroundVertical * ViewProjection.FixedInstance.Front
            };

        static Matrix GetVerticalMatrixRelativeToFront(MultiViewProjection orientation, int offset)
        {
            return GetOrientationRelativeToFront(orientation, offset, verticalCycle);
        }

        static Matrix GetHorizontalMatrixRelativeToFront(MultiViewProjection orientation, int offset)
        {
            return GetOrientationRelativeToFront(orientation, offset, horizontalCycle);
        }

        static Matrix GetOrientationRelativeToFront(MultiViewProjection orientation, int offset, Matrix[] matrixCycle)
        {
            if (matrixCycle == null || matrixCycle.Length < 1)
                return Matrix.Identity;

            // ExtraLeft walks the cycle in the opposite direction. In a cycle of 4, offset 1 maps
            // to index 3 and offset 3 maps to 1.
            if (orientation == MultiViewProjection.ExtraLeft)
                offset = (matrixCycle.Length - offset) % matrixCycle.Length;
            else
                offset = offset % matrixCycle.Length;

            // C# remainder keeps the sign of the dividend, so a negative offset such as -1 % 4 =
            // -1 is wrapped to 3 here.
            if (offset < 0)
                offset += matrixCycle.Length;

            return matrixCycle[offset];
        }

        static int DefaultViewRows(IDetailSettings settings)
        {
            return 2;
        }

        static int DefaultViewRows(IDrawingSheet sheet)
        {
            return 2;
        }

        static int DefaultViewColumns(IDrawingSheet sheet)
        {
            return DefaultViewColumns(DetailSettingsHelper.GetSettings(sheet));
        }

        static int DefaultViewColumns(IDetailSettings settings)
        {
            int cols = 0;
            int rows = DefaultViewRows(settings);
            for (int row = 0; row < rows; row++)
                cols = Math.Max(cols, DefaultViewsInRow(settings, row));
            return cols;
        }

        static int DefaultViewsInRow(IDrawingSheet sheet, int iRow)
        {
            return DefaultViewsInRow(DetailSettingsHelper.GetSettings(sheet), iRow);
        }

        /// <summary>
        /// Every row has two cells, so the layout grid is always two by two.
        /// </summary>
        static int DefaultViewsInRow(IDetailSettings detailSettings, int iRow)
        {
            switch (iRow)
            {
                default:
                    return 2;
            }
        }

        static void GetGeneralViewIndices(IDrawingSheet sheet, out int iRow, out int iCol)
        {
            GetGeneralViewIndices(DetailSettingsHelper.GetSettings(sheet), out iRow, out iCol);
        }

        static void GetGeneralViewIndices(IDetailSettings detailSettings, out int iRow, out int iCol)
        {
            // The position of the general view follows the default view layout.
            switch (detailSettings.DefaultViewLayout.Value)
            {
                case DefaultViewLayout.TwoViewBottomLeft:
                    iRow = 0;
                    iCol = 1;
                    break;
                case DefaultViewLayout.FourView:
                    iRow = 1;
                    iCol = 0;
                    break;
                case DefaultViewLayout.ThreeView:
                    iRow = 1;
                    iCol = 1;
                    break;
                default:
                    iRow = 0;
                    iCol = 0;
                    break;
            }
        }

        /// <summary>
        /// Returns the transform that should be applied for the
        /// non-cropped drawing view (wherever one exists).
        /// Delegates to the method below.
        /// </summary>
        static bool TryGetDefaultViewOrientation(IDrawingSheet sheet, int iRow, int iCol, out Matrix trans)
        {
            return TryGetDefaultViewOrientation(sheet.Context, DetailSettingsHelper.GetSettings(sheet), iRow, iCol, out trans);
        }

        /// <summary>
        /// Returns the transform that should be applied for the
        /// non-cropped drawing view (wherever one exists)
        /// </summary>
        static bool TryGetDefaultViewOrientation(IEvalContext evalContext, IDetailSettings detailSettings, int iRow, int iCol, out Matrix trans)
        {
            ViewProjection vp = ViewProjection.Create(evalContext);
            Matrix orient = vp.TopViewConversionMatrix;

            int iGenRow, iGenCol;
            GetGeneralViewIndices(detailSettings, out iGenRow, out iGenCol);
            // Only cells that share a row or a column with the general view get an orientation.
            // Diagonal cells report false, and the layout leaves them empty.
            if (iRow == iGenRow)
            {
                // The column offset from the general view picks how many quarter turns to apply.
                // The layout's projection setting decides the direction of the cycle.
                Matrix horizontalMatrix = GetHorizontalMatrixRelativeToFront((MultiViewProjection)detailSettings.DefaultViewProjection, iCol - iGenCol);
                trans = horizontalMatrix * orient;
                return true;
            }
            if (iCol == iGenCol)
            {
                Matrix verticalMatrix = GetVerticalMatrixRelativeToFront((MultiViewProjection)detailSettings.DefaultViewProjection, iRow - iGenRow);
                trans = verticalMatrix * orient;
                return true;
            }

            trans = Matrix.Identity;
            return false;
        }

        /// <summary>
        /// Puts the default arrangement of a general view and its projected views onto the sheet.
        /// </summary>
        public static void ThrowInSomeViews(IDrawingSheet sheet, IPart rootPart)
        {
            if (rootPart == null)
                return;

            double w = sheet.Width;
            double h = sheet.Height;
            int rows = DefaultViewRows(sheet);
            int cols = DefaultViewColumns(sheet);
            double[] colXPos = new double[cols];
            double[] rowYPos = new double[rows];
            bool placed = false;
            Box[,] boxes = new Box[rows, cols];
            double[] rowHeights = new double[rows];
            double[] colWidths = new double[cols];
            double scale = sheet.Scale;
            if (GetViewBoxes(Occurrence.GetMaster<IPart>(rootPart), DetailSettingsHelper.GetSettings(sheet), scale, boxes, rowHeights, colWidths, sheet))
            {
                Box target = GetUsableExtents(sheet, ExtentsPurpose.ForPlacement);

                CalcPositions(target.Min.X, target.Size.X, colWidths, colXPos);
                CalcPositions(target.Min.Y, target.Size.Y, rowHeights, rowYPos);

                placed = true;
            }

            if (!placed)
            {
                StandardSheetOrientation orientation = sheet.Orientation;
                double topRatio = (orientation == StandardSheetOrientation.Portrait) ? .4 : .3;
                double leftRatio = (orientation == StandardSheetOrientation.Portrait) ? .75 : .7;

                Point3D topPlacement = new Point3D((.3 * w), topRatio * h, 0);
                // Used only when no box could be measured, so these fixed positions are a fallback
                // layout not fitted to the part.
                Point3D leftPlacement = new Point3D((.3 * w), leftRatio * h, 0);
                Point3D rightPlacement = new Point3D((.7 * w), topRatio * h, 0);

                ViewProjection viewProjection = ViewProjection.Create(rootPart.Context);
                IDrawingView frontView = DrawingViewFactory.CreateGeneralView(sheet, rootPart, viewProjection.Front, topPlacement);
                DrawingViewFactory.CreateProjectedView(sheet, frontView, ProjectionPlacement.PlaceAbove, leftPlacement);
                DrawingViewFactory.CreateProjectedView(sheet, frontView, ProjectionPlacement.PlaceRight, rightPlacement);
            }
            else
            {
                int mh, mw;
                GetGeneralViewIndices(sheet, out mh, out mw);
                
                Matrix orient;
                if (!TryGetDefaultViewOrientation(sheet, mh, mw, out orient))
                    orient = Matrix.Identity;
                // Views are placed at the column and row centres computed from the usable extents,
                // indexed [column] for X and [row] for Y.
                IDrawingView genView = DrawingViewFactory.CreateGeneralView(sheet, rootPart, orient, new Point3D(colXPos[mw], rowYPos[mh], 0));
                IDrawingView[,] viewRows = new IDrawingView[rows, cols];
                viewRows[mh, mw] = genView;

                // Do the vertical views from here up and down, then the horizontal ones.

                for (int r = mh - 1; r >= 0; r--)
                {
                    IDrawingView baseView = viewRows[r + 1, mw];
                    Matrix m;
                    // A cell is filled only when it has a default orientation. If a middle cell is
                    // skipped, the next cell's base view is null.
                    if (TryGetDefaultViewOrientation(sheet, r, mw, out m))
                        viewRows[r, mw] = DrawingViewFactory.CreateProjectedView(sheet, baseView, ProjectionPlacement.PlaceBelow, new Point3D(colXPos[mw], rowYPos[r], 0));
                }
                for (int r = mh + 1; r < rows; r++)
                {
                    IDrawingView baseView = viewRows[r - 1, mw];
                    Matrix m;
                    if (TryGetDefaultViewOrientation(sheet, r, mw, out m))
                        viewRows[r, mw] = DrawingViewFactory.CreateProjectedView(sheet, baseView, ProjectionPlacement.PlaceAbove, new Point3D(colXPos[mw], rowYPos[r], 0));
                }

                for (int c = mw - 1; c >= 0; c--)
                {
                    IDrawingView baseView = viewRows[mh, c + 1];
                    Matrix m;
                    if (TryGetDefaultViewOrientation(sheet, mh, c, out m))
                        viewRows[mh, c] = DrawingViewFactory.CreateProjectedView(sheet, baseView, ProjectionPlacement.PlaceLeft, new Point3D(colXPos[c], rowYPos[mh], 0));
                }
                for (int c = mw + 1; c < cols; c++)
                {
                    IDrawingView baseView = viewRows[mh, c - 1];
                    Matrix m;
                    if (TryGetDefaultViewOrientation(sheet, mh, c, out m))
                        viewRows[mh, c] = DrawingViewFactory.CreateProjectedView(sheet, baseView, ProjectionPlacement.PlaceRight, new Point3D(colXPos[c], rowYPos[mh], 0));
                }

                // Now add independent views for any other spots. Keep this after the orig/adjacent views
                // so the user's sheet will still have a chance to tweak before other views are *too* far
                // apart (so they don't have to move as much).
                for (int r = 0; r < rows; r++)
                    for (int c = 0; c < cols; c++)
                        if (viewRows[r, c] == null)
                        {
                            Matrix m;
                            if (TryGetDefaultViewOrientation(sheet, r, c, out m))
                                viewRows[r, c] = DrawingViewFactory.CreateGeneralView(sheet, rootPart, m, new Point3D(colXPos[c], rowYPos[r], 0));
                        }
            }
        }

        /// <summary>
        /// Adds a generic scaled isometric view.
        /// </summary>
        static void ThrowInASingleScaledView(IDrawingSheet sheet, IPart rootPart)
        {
            if (rootPart == null)
                return;

            ViewProjection viewProjection = ViewProjection.Create(rootPart.Context);

            double desiredScale, factor;
            // Auto rounding snaps the current sheet scale to the nearest standard scale. The
            // returned factor is not used.
            ScaleHelper.FindStandardScale(sheet.Scale, ScaleHelper.ClosestScaleOption.Auto, out desiredScale, out factor);

            // Don't be fancy, just use the isometric view. True, there are properties for whether
            // the view is a normal/transparent/hidden-line view that we could make more complicated,
            // but there isn't yet a way to tell what they're on by default, so we'd just throw away
            // the results anyway.

            Box iso = DrawingViewHelper.GetModelBoundingBox(rootPart, viewProjection.Trimetric, sheet);
            if (iso.IsEmpty)
                return;

            Box target = GetUsableExtents(sheet, ExtentsPurpose.ForPlacement);

            StandardSheetOrientation orientation = sheet.Orientation;
            Vector padding;
            if (orientation == StandardSheetOrientation.Landscape)
                padding = new Vector(Math.Max(DefaultGapBetweenViewsInDatabaseUnits, .020 * sheet.Width), 0, 0);
            else
                padding = new Vector(Math.Max(.5 * DefaultGapBetweenViewsInDatabaseUnits, .010 * sheet.Width), Math.Max(DefaultGapBetweenViewsInDatabaseUnits, .020 * sheet.Height), 0);

            // The position argument is the lower-left corner; hence the extra-scale multiplication.
            Point3D p = target.GetCorner2D(BoxSide.Max, BoxSide.Max) - 0.5 * desiredScale * (iso.GetCorner2D(BoxSide.Max, BoxSide.Max) - iso.GetCorner2D(BoxSide.Min, BoxSide.Min)) - padding;
            DrawingViewFactory.CreateScaledGeneralView(sheet, rootPart, viewProjection.Trimetric, p, desiredScale);
        }

        /// <summary>
        /// Adds views to the drawing based on the specified transforms.
        /// </summary>
        private static void AddViews(IDrawingSheet sheet, IPart rootPart, IEnumerable<Matrix> viewMatrices)
        {
            foreach (Matrix trans in viewMatrices)
            {
                // The matrix translation supplies the view centre and its rotation part the
                // orientation, so the scale is not applied twice.
                Point3D center = trans * Point3D.Origin;
                double trueScale = trans.Scale;

                // Scale needs to be 1 and sheet scale has to be equivilant for this to not
                // create a scaled view.
                if (Accuracy.EqualDoubles(trueScale, sheet.Scale))
                    DrawingViewFactory.CreateGeneralView(sheet, rootPart, trans.RotationElement, center);
                else
                    DrawingViewFactory.CreateScaledGeneralView(sheet, rootPart, trans.RotationElement, center, trueScale);
            }
        }

        /// <summary>
        /// Returns a dictionary that links BOMs found in the given sheet, to their associated paginated tables on that sheet.
        /// </summary>
        static IMultiValueDictionary<IBillOfMaterials, ITable> GetBOMsFromSheet(IDrawingSheet sheet)
        {
            if (sheet == null || sheet.IsDeleted)
                return EmptyMultiValueDictionary<IBillOfMaterials, ITable>.Default;

            MultiValueDictionary<IBillOfMaterials, ITable> sheetBOMs = new MultiValueDictionary<IBillOfMaterials, ITable>();

            foreach (ITable table in sheet.GetChildren<ITable>())
            {
                // These tables are skipped because their data source is null.
                if (table is IImplicitReferenceTable)
                    continue;   // this isn't legitimate because the ITable.DataSource is null
                if (!table.HasDataSource)
                    continue;
                IBillOfMaterials bom = table.DataSource as IBillOfMaterials;
                if (bom == null || bom.IsDeleted)
                    continue;

                sheetBOMs.Add(bom, table);
            }

            return sheetBOMs;
        }

        /// <summary>
        /// Returns the most suitable Part for an IBillOfMaterials to reference on a newly-generated sheet.
        /// </summary>
        static IPart GetTargetBOMRootPart(IDrawingSheet hostSheet)
        {
            if (hostSheet == null)
                return null;

            IPart targetBOMRootPart = null;

            // Map each root part to the visible views that show it
            MultiValueDictionary<IPart, IDrawingView> visibleViewParts = new MultiValueDictionary<IPart, IDrawingView>();
            foreach (IDrawingView view in hostSheet.VisibleViews)
            {
                IPart part = view.RootPartMaster;
                if (part == null || part.IsDeleted)
                    continue;

                visibleViewParts.Add(part, view);
            }

            if (visibleViewParts.KeyCount == 0)
            {
                // Use the root part if there are no visible views (an empty sheet).
                IDrawing drawing = hostSheet.Parent;
                if (drawing == null)
                    return null;
                IDesign design = drawing.DefaultDesign;
                if (design == null)
                    return null;
                targetBOMRootPart = design.RootPart;
            }
            else
            {
                // The part shown by the most visible views wins. On a tie the first one listed is
                // kept.
                int worstViewCount = -1;
                foreach (KeyValuePair<IPart, ICollection<IDrawingView>> kvp in visibleViewParts)
                {
                    if (kvp.Value != null && kvp.Value.Count > worstViewCount)
                    {
                        worstViewCount = kvp.Value.Count;
                        targetBOMRootPart = kvp.Key;
                    }
                }
            }

            return targetBOMRootPart;
        }

        static ICollection<IBillOfMaterials> GetBaloonedBoms(ICollection<IBillOfMaterials> boms, IDrawing drawing)
        {
            if (drawing == null)
                return EmptyCollection<IBillOfMaterials>.Default;

            if (boms == null || boms.Count == 0)
                return EmptyCollection<IBillOfMaterials>.Default;

            Set<IBillOfMaterials> baloonedBoms = new Set<IBillOfMaterials>();

            foreach (IDrawingSheet sheet in drawing.Sheets)
            {
                foreach (INote note in sheet.GetChildren<INote>())
                {
                    if (note.IsImplicit)
                        continue;
                    IText noteText = note.NoteText;
                    if (noteText == null)
                        continue;
                    // A BOM counts as ballooned when a note's text depends on it.
                    foreach (IEvaluation determinant in Note.WalkTextDeterminants(noteText))
                    {
                        IBillOfMaterials bom = determinant as IBillOfMaterials;
                        if (bom != null && boms.Contains(bom))
                            baloonedBoms.Add(bom);
                    }
                }
            }

            return baloonedBoms;
        }
        /// <summary>
        /// Returns a true if there are any views that can be copied.
        /// </summary>
        public static bool HasImportableViews(IDrawingSheet formatSheet)
        {
            ICollection<IDrawingView> views = GetAllImportableViews(formatSheet);

            return views.Count > 0;
        }

        static bool IsViewValidForCopying(IDrawingView view)
        {
            if (!NominalHelper.IsAlive(view))
                return false;
            if (view.IsAlignedSectionSubView)
                return false;
            if (view.HasBrokenViewCuts)
                return false;
            if (view.IsDetailView)
                return false;
            // Auxiliary views cannot be carried into a new document.
            if (view.OrientationType == DrawingViewOrientationType.Auxiliary)   // No way to progagate these to a new doc.
                return false;
            return true;
        }

        static int GetViewDepth(IDrawingView view, IDrawingSheet sheet)
        {
            if (!IsViewValidForCopying(view))
                return -1;

            // Depth counts how many copyable, visible aligned views come before this view on the
            // sheet.
            int depth = 0;
            while (view != null)
            {
                IDrawingView preceedingView = null;
                foreach (IViewRelationship relationship in view.Placement.Relationships)
                {
                    if (relationship is IAlignedPlacementRelationship)
                    {
                        foreach (IDrawingView determinant in relationship.Determinants<IDrawingView>(view.Placement))
                        {
                            if (IsViewValidForCopying(determinant) &&
                                ReferenceEquals(determinant.Parent, sheet) &&
                                AppearanceHelper.IsVisible(determinant, sheet))
                            {
                                preceedingView = determinant;
                                break;
                            }
                        }
                        if (preceedingView != null)
                            break;
                    }
                }
                if (preceedingView != null)
                    depth++;

                view = preceedingView;
            }

            return depth;
        }

        /// <summary>
        /// Returns the visible views of the format sheet that can be copied, ordered by how many aligned views precede them.
        /// </summary>
        public static ICollection<IDrawingView> GetAllImportableViews(IDrawingSheet formatSheet)
        {
            if (formatSheet == null || formatSheet.IsDeleted)
                return EmptyCollection<IDrawingView>.Default;

            List<Pair<IDrawingView,int>> sortedViews = new List<Pair<IDrawingView,int>>();
            foreach (IDrawingView view in formatSheet.VisibleViews)
            {
                int depth = DrawingSheetFactory.GetViewDepth(view, formatSheet);
                if (depth != -1)
                    sortedViews.Add(new Pair<IDrawingView,int>(view, depth));
            }

            // Views with lower depth come first, so a view is copied after the views it aligns to.
            // Ties are ordered by ID.
            sortedViews.Sort(delegate(Pair<IDrawingView, int> a, Pair<IDrawingView, int> b)
            {
                if (a.Second != b.Second)
                    return a.Second - b.Second;

                if (ReferenceEquals(a.First, b.First))
                    return 0;

                return a.First.Id.CompareTo(b.First.Id);
            });

            return sortedViews.Select(c => c.First).ToList();
        }

        public static void CopyViewsFromFormat(IPart rootPart, IDrawingSheet formatSheet, IDrawingSheet hostSheet, out bool viewsCopied, out bool hasAutoScaleViews, out IPart targetRootPart)
        {
            viewsCopied = false;
            hasAutoScaleViews = false;
            targetRootPart = null;

            if (formatSheet == null || hostSheet == null)
                return;

            IDrawing drawing = hostSheet.Parent;
            if (drawing == null)
                return;

            IDesign defaultDesign = drawing.DefaultDesign;
            if (defaultDesign == null)
                return;

            // Prefer the desired root part to generate views from.
            // Otherwise, see if the host sheet already has a root part chosen.
            // If that fails, then grab the root part of the host drawing.
            if (rootPart != null && !rootPart.IsDeleted)
            {
                targetRootPart = rootPart;
            }
            else
            {
                // Use a view on the host sheet to specify the part,
                // only if all visible views on the host sheet show the same master part.
                IPart uniqueMasterPart = null;
                foreach (IDrawingView hostView in hostSheet.VisibleViews)
                {
                    // A null RootPartMaster resets the search, so the part chosen reflects only
                    // the views after it.
                    if (uniqueMasterPart == null)
                        uniqueMasterPart = hostView.RootPartMaster;
                    else if (!ReferenceEquals(hostView.RootPartMaster, uniqueMasterPart))
                    {
                        uniqueMasterPart = null;
                        break;
                    }
                }

                if (uniqueMasterPart != null)
                {
                    targetRootPart = uniqueMasterPart;
                }
                else
                {
                    targetRootPart = defaultDesign.RootPart;
                }
            }

            if (targetRootPart == null || targetRootPart.IsDeleted)
                return;

            // Remove the automatically added views from the host sheet so the format views can take their place.
            foreach (IDrawingView view in hostSheet.Views)
            {
                view.Delete();
            }

            // Collect the views of the format sheet that can be copied.
            ICollection<IDrawingView> sourceViews = GetAllImportableViews(formatSheet);

            if (sourceViews.Count < 1)
                return;

            // Copy the new views one at a time. Use the source=>copy view mapping to copy the supporting views over too.

            IDictionary<IEvaluation, IEvaluation> sourceToCopyViewMap = new Dictionary<IEvaluation, IEvaluation>();
            foreach (IDrawingView sourceView in sourceViews)
            {
                // The map lets later copies link to earlier copies of the views they depend on,
                // which is why the views are copied in depth order.
                IDrawingView copyView = DrawingViewFactory.CreateViewFromView(hostSheet, targetRootPart, sourceView, sourceToCopyViewMap, sourceView.Placement.Position);

                if (copyView != null)
                {
                    sourceToCopyViewMap.Add(sourceView, copyView);
                    viewsCopied = true; // set flag indicating that views were copied.

                    if (sourceView.UseParentRenderingMode)
                        copyView.SetRenderingToParent();
                    else
                        copyView.SetIndependentRenderingMode(sourceView.RenderingMode);

                    // Independent scales are kept. Any other scale is linked to the host sheet and
                    // reported by hasAutoScaleViews.
                    if (sourceView.Scaling.ScaleOption == ViewScaleOptions.Independent)
                        copyView.Scaling.SetIndependent(sourceView.Scaling.Scale);
                    else
                    {
                        copyView.Scaling.SetLinkedToSheet();
                        hasAutoScaleViews = true;
                    }
                }
            }
        }

        public static void CopyBOMFromFormat(IDrawingSheet formatSheet, IDrawingSheet hostSheet)
        {
            if (formatSheet == null || hostSheet == null)
                return;
            IMultiValueDictionary<IBillOfMaterials, ITable> boms = GetBOMsFromSheet(formatSheet);
            IPart targetPart = GetTargetBOMRootPart(hostSheet);

            // Clean up the old BOMs
            IMultiValueDictionary<IBillOfMaterials, ITable> oldBOMs = GetBOMsFromSheet(hostSheet);

            // Old BOM state will be used to transition the new one.
            ICollection<IBillOfMaterials> oldKnownBOMs = oldBOMs.Keys;
            ICollection<IBillOfMaterials> baloonedBoms = GetBaloonedBoms(oldKnownBOMs, hostSheet.Parent);

            Set<Pair<ObjectId, BillOfMaterialsType>> baloonedBomIns = new Set<Pair<ObjectId, BillOfMaterialsType>>();
            foreach (IBillOfMaterials baloonedBom in baloonedBoms)
            {
                BasicMoniker moniker = (BasicMoniker)baloonedBom.Moniker;
                ObjectId id = baloonedBom.Context.Document.GetObjectId(moniker.Id);
                baloonedBomIns.Add(new Pair<ObjectId, BillOfMaterialsType>(id, (BillOfMaterialsType)baloonedBom.Type));
            }

            IEnumerator<ITable> enumerator;

            // Delete any tables that might overwrite a ballooned BOM.
            LazyList<ITable> existingTables = new LazyList<ITable>();
            // Tables on other sheets that show an old BOM are deleted here, because that BOM is
            // removed below.
            foreach (IDrawingSheet pageWithBOMTable in hostSheet.Parent.Sheets)
            {
                if (ReferenceEquals(pageWithBOMTable, hostSheet))
                    continue;

                foreach (ITable table in pageWithBOMTable.GetChildren<ITable>())
                {
                    IEvaluation dataSource = table.DataSource;
                    if (dataSource != null && !dataSource.IsDeleted)
                    {
                        IBillOfMaterials tableBOM = dataSource as IBillOfMaterials;
                        if (tableBOM != null && oldKnownBOMs.Contains(tableBOM))
                            existingTables.Add(table);
                    }
                }
            }

            bool recoveryCommandDelivered = false;
            if (existingTables.Count > 0)
            {
                using (enumerator = existingTables.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        ITable table = enumerator.Current;
                        recoveryCommandDelivered = true;
                        table.Delete();
                    }
                }
            }

            if (recoveryCommandDelivered)
                Session.Current.StatusQueue.ReportStatus(Resources.OldPaginatedBOMTablesCleared, StatusMessageType.Warning);

            // Completely delete the old BOMs.
            // Could try to take the new BOMs from the format sheet and transplant them onto the user sheet.
            // However the user BOM will eventually be replaced with the format sheet BOM.
            // For now, just delete the old state and make new state.
            foreach (KeyValuePair<IBillOfMaterials, ICollection<ITable>> bomPair in oldBOMs)
            {
                foreach (ITable table in bomPair.Value)
                {
                    table.Delete();
                }
                bomPair.Key.Delete();
            }

            Dictionary<IBillOfMaterials, IBillOfMaterials> copiedBOMs = new Dictionary<IBillOfMaterials, IBillOfMaterials>();
            // Create the new BOMs.
            foreach (KeyValuePair<IBillOfMaterials, ICollection<ITable>> bomPair in boms)
            {
                IBillOfMaterials copiedBOM = BillOfMaterials.Create(targetPart, bomPair.Key);
                if (copiedBOM != null)
                    copiedBOMs.Add(bomPair.Key, copiedBOM);
            }

            Set<IBillOfMaterials> allNewBOMs = new Set<IBillOfMaterials>(copiedBOMs.Values);

            foreach (Pair<ObjectId, BillOfMaterialsType> baloonedBomIdPair in baloonedBomIns)
            {
                // 1) Finding ballooned BOM from the expected type.
                // 2) If no ballooned BOM, find one with a different type.
                // 3) Otherwise, reassign the baloon dependencies with the new BOM.

                IBillOfMaterials desiredBom = null;
                foreach (IBillOfMaterials newBom in allNewBOMs)
                {
                    if (newBom.Type == baloonedBomIdPair.Second)
                    {
                        desiredBom = newBom;
                        break;
                    }
                }
                if (desiredBom == null && allNewBOMs.Count > 0)
                {
                    desiredBom = allNewBOMs.GetFirstMember();
                }
                if (desiredBom != null)
                {
                    allNewBOMs.Remove(desiredBom);

                    // Bom ID will be copied. The type is not preserved.
                    desiredBom.Context.Document.ReplaceDefinitionId(desiredBom.Definition, baloonedBomIdPair.First);
                }
            }

            // Copy tables/bom pairs, assigning each copied table the copied BOM.
            foreach (KeyValuePair<IBillOfMaterials, ICollection<ITable>> bomPair in boms)
            {
                IBillOfMaterials copiedBom;
                if (copiedBOMs.TryGetValue(bomPair.Key, out copiedBom))
                {
                    foreach (ITable table in bomPair.Value)
                    {
                        // Copied tables are given the new BOM created from the table's original
                        // format BOM.
                        ITable tableCopy = CopyTableHelper.CopyTable(hostSheet, table);
                        if (tableCopy != null)
                        {
                            tableCopy.DataSource = copiedBom;
                        }
                    }
                }
            }
        }
    }
}
