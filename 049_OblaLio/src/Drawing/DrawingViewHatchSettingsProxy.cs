using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Drawing
{
    /// <summary>
    /// Supplies hatch angle, spacing, phase and exclusion for one view and one cross-section info.
    /// Settings are stored per model-space body so they can be reused across views.
    /// </summary>
    internal class DrawingViewHatchSettingsProxy : IHatchSettings, IDeleteStateProvider
    {
        readonly IDrawingView view;
        readonly ICrossSectionInfo xsecInfo;
        bool wasDeleted = false;
        double oldScale = 1;
        ObjectId docUpdateState = ObjectId.Empty;
        /// <summary>
        /// Fallback angle table in degrees. An index taken modulo its length cycles 45, -45, 60,
        /// -60, 30, -30.
        /// </summary>
        static readonly double[] angles = new double[] { 45, -45, 60, -60, 30, -30 };

        public DrawingViewHatchSettingsProxy(IDrawingView view, ICrossSectionInfo xsecInfo)
        {
            this.view = view;
            this.xsecInfo = xsecInfo;
        }

        /// <summary>
        /// Returns the id of the nearest non-implicit evaluation at or above the body, or 0 when
        /// every ancestor is implicit. A body and its implicit copies therefore share one key and
        /// get the same default hatch.
        /// </summary>
        static int GetHatchSettingKey(IDesignBody body)
        {
            IEvaluation key = body;

            while (key != null && key.IsImplicit)
            {
                key = key.GetParent<IEvaluation>();
            }

            if (key != null)
            {
                return key.Id.Value;
            }

            return 0;
        }

        public double GenerateHatchAngle(IDesignBody body)
        {
            if (body == null)
            {
                return 0;
            }
            // Key 7 gives index 7 % 6 = 1, which is -45 degrees. A negative key would give a
            // negative index here.
            return AngleHelper.ToRadians(angles[GetHatchSettingKey(body) % angles.Length]);
        }

        public double GenerateHatchPhase(IDesignBody body)
        {
            if (body == null)
            {
                return 0;
            }

            const int phaseModCount = 11;
            // Phase is a fraction in [0, 1) in steps of 1/11. For example, key 25 gives 25 % 11 =
            // 3, so the phase is 3/11 ≈ 0.273.
            return (GetHatchSettingKey(body) % phaseModCount) / (double)phaseModCount;
        }

        // Generate the hatch cosmetics for each body; can come from one of three places
        bool IHatchSettings.GenerateHatchCosmetics(INominalBody body, IPlane crossSec,
            out bool exclude, out bool ignoreHatchLines, out double angle, out double spacing, out double phase,
            out bool shouldWrite, out bool initialization)
        {
            ignoreHatchLines = false;
            exclude = false;
            initialization = false;

            // The cast assumes every nominal body passed in is also an IDesignBody. Non-solid
            // bodies get no hatch lines and nothing is recorded.
            if (((IDesignBody)body).Type != DesignBodyType.Solid)
            {
                ignoreHatchLines = true;
                angle = 0;
                spacing = 0;
                phase = 0;
                shouldWrite = false;
                return false;
            }

            IHatchCosmetics newCosmeticsSettings;
            // Look up the body in model space so that we can reuse the same hatch
            // cosmetics.
            INominalBody curModelBody = DrawingViewHelper.ConvertToModelSpace<INominalBody>(body);
            // Inverse of the occurrence transform, so settings stored in master-body space are
            // brought back to this occurrence.
            Matrix hatchToModelTrans = TransformOcc.GetTransformFromMaster(curModelBody).Inverse;

            // In addition to converting the transform to model space, convert to aligned section space
            // so that up and down cosmetics match up even though the down body is aligned back
            // by units from the aligned section sketch plane (see WO#577272)
            Matrix hatchToAlignedSectionTrans = Matrix.Identity;
            if (view.TryGetOuterRegion(out IViewRegion outerRegion))
            {
                if (outerRegion.Definition.AlignedSectionIndex is int outerAlignedSectionIndex)
                {
                    if (outerRegion.CrossSection is ICompositeCrossSection compositeCrossSection)
                    {
                        IDictionary<int, Matrix> alignedTransforms = compositeCrossSection.CombinedAlignmentTransforms;

                        // A null table keeps Identity. A missing key makes TryGetValue overwrite
                        // the out value with its default, so Identity is put back explicitly.
                        if (alignedTransforms != null && !alignedTransforms.TryGetValue(outerAlignedSectionIndex, out hatchToAlignedSectionTrans))
                        {
                            hatchToAlignedSectionTrans = Matrix.Identity;
                        }
                    }
                }
            }

            // Matrix product order matters here. It goes body-to-master, then aligned-section
            // correction, then view-to-model.
            Matrix combinedHatchToModel = hatchToModelTrans * hatchToAlignedSectionTrans * view.TransformToModel;

            IDrawingSheet drawingSheet = this.view.Parent;
            // Falls back to the XY plane when the view has no parent sheet.
            IPlane sheetPlane = Plane.PlaneXY;
            if (drawingSheet != null)
            {
                sheetPlane = drawingSheet.Plane;
            }

            // First, see if the current view has any information about this body
            if (this.xsecInfo.UnversionedHatchCosmeticsTable.TryGetValue(curModelBody, out newCosmeticsSettings) &&
                DrawingViewHelper.TransformHatchCosmetics(sheetPlane, combinedHatchToModel, newCosmeticsSettings, crossSec.DirZ, crossSec, out exclude, out ignoreHatchLines, out angle, out spacing, out phase))
            {
                shouldWrite = false;
                return true;
            }
            {
                // A stored entry that could not be transformed still passes on its hatch-line
                // flag, but only if no later branch overwrites it.
                if (newCosmeticsSettings != null)
                    ignoreHatchLines = newCosmeticsSettings.IgnoreHatchLines;

                // The entry count of this view's table is the seed for fallback angle and phase in
                // version 2 and later. Each newly recorded body then shifts to the next angle.
                var currentSectionCount = this.xsecInfo.UnversionedHatchCosmeticsTable.Count;
                var phaseMod = 11;

                // Searching other views is only done from algorithm version 2 on.
                if (this.DefaultHatchAlgorithmVersion > 1 && drawingSheet != null)
                {

                    // Second, search for a view that cross sections the same plane and has information about this body
                    foreach (IDrawingView loopView in drawingSheet.Views)
                    {
                        if (!ReferenceEquals(loopView, this.view))     // Search all views excluding this
                        {
                            foreach (ICrossSectionInfo loopViewCrossSectionInfo in loopView.CrossSectionInfoTable.Values)
                            {
                                if (!ReferenceEquals(loopViewCrossSectionInfo, this)) // Exclude this cross section info since it has no hatch information
                                {
                                    if (loopViewCrossSectionInfo.UnversionedHatchCosmeticsTable.TryGetValue(curModelBody, out newCosmeticsSettings))
                                    {
                                        IPlane loopOuterSectionPlane = null;
                                        // The result of TryGetOuterSectionPlane is checked before
                                        // loopOuterSectionPlane is dereferenced.
                                        if (loopView.TryGetOuterSectionPlane(out loopOuterSectionPlane) && loopOuterSectionPlane != null &&
                                            crossSec.DirZ.IsParallelTo(loopOuterSectionPlane.DirZ) &&
                                            DrawingViewHelper.TransformHatchCosmetics(sheetPlane, combinedHatchToModel, newCosmeticsSettings, crossSec.DirZ, crossSec, out exclude, out ignoreHatchLines, out angle, out spacing, out phase))
                                        {
                                            // Reused cosmetics keep their geometry, but the fill
                                            // style always comes from the user default.
                                            // shouldWrite makes the caller record them for this
                                            // view.
                                            ignoreHatchLines = (UserSettings.Default.DefaultHatchFillStyle.IsIgnoreHatchLines());
                                            initialization = true;
                                            shouldWrite = true;
                                            return true;

                                        }

                                    }
                                }
                            }
                        }
                    }

                    // Search the views of the sheet for a view whose cross sections have information about this body
                    foreach (IDrawingView loopView in drawingSheet.Views)
                    {
                        if (!ReferenceEquals(loopView, this.view))     // Do not search the view currently being rendered
                        {
                            foreach (ICrossSectionInfo loopViewCrossSectionInfo in loopView.CrossSectionInfoTable.Values)
                            {
                                if (!ReferenceEquals(loopViewCrossSectionInfo, this)) // Exclude this cross section info since it has no hatch information
                                {
                                    if (loopViewCrossSectionInfo.UnversionedHatchCosmeticsTable.TryGetValue(curModelBody, out newCosmeticsSettings) &&
                                    DrawingViewHelper.TransformHatchCosmetics(sheetPlane, combinedHatchToModel, newCosmeticsSettings, crossSec.DirZ, crossSec, out exclude, out ignoreHatchLines, out angle, out spacing, out phase))
                                    {
                                        exclude = false;
                                        // Geometry is borrowed from another view, but the phase is
                                        // recomputed so two sections next to each other are not
                                        // line-aligned. Version 1 derives the phase from the body
                                        // key instead.
                                        phase = (currentSectionCount % phaseMod) / (double)phaseMod;
                                        if (DefaultHatchAlgorithmVersion == 1)
                                        {
                                            phase = (GetHatchSettingKey(body) % phaseMod) / (double)phaseMod;
                                        }

                                        // By default the fill style is reset. It is kept only when
                                        // both views are connected by broken-view cuts.
                                        bool resetToDefaultHatchToStyle = true;
                                        // If the current view only exists as a cut connected detail to a view that
                                        // already produce hatch cosmetics then we want to reuse the hatch cosmetics but
                                        // not used the style from the linked broken cut view.
                                        if (loopView.HasBrokenViewCuts && view.HasBrokenViewCuts)
                                        {
                                            // The set is seeded with loopView itself so that the
                                            // cut-connected walk includes it.
                                            Set<IDrawingView> viewSet = new Set<IDrawingView>();
                                            viewSet.Add(loopView);
                                            BrokenViewHelper.TryGetAllCutConnectedViews(loopView, null, viewSet);
                                            if (viewSet.Contains(view))
                                            {
                                                resetToDefaultHatchToStyle = false;
                                            }
                                        }

                                        if (resetToDefaultHatchToStyle)
                                        {
                                            ignoreHatchLines = (UserSettings.Default.DefaultHatchFillStyle.IsIgnoreHatchLines());
                                        }

                                        initialization = true;
                                        shouldWrite = true;
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
                // Third, generate cosmetic from old algorithm
                double degrees = angles[currentSectionCount % angles.Length];
                angle = AngleHelper.ToRadians(degrees);
                spacing = 0;
                phase = (currentSectionCount % phaseMod) / (double)phaseMod;
                // Version 1 keys the angle and phase on the body, so the result does not depend on
                // how many sections were recorded.
                if (DefaultHatchAlgorithmVersion == 1)
                {
                    degrees = angles[GetHatchSettingKey(body) % angles.Length];
                    angle = AngleHelper.ToRadians(degrees);
                    phase = (GetHatchSettingKey(body) % phaseMod) / (double)phaseMod;
                }
                ignoreHatchLines = (UserSettings.Default.DefaultHatchFillStyle.IsIgnoreHatchLines());
                initialization = true;
                shouldWrite = true;
            }
            // We always are able to generate one hatched based on our internal algorithm
            return true;
        }

        public void RecordHatchCosmeticsUsed(INominalBody nomBody, IPlane crossSec, bool exclude, bool ignoreSolidHatchLines, double angle, double spacing, double phase)
        {
            // Deleted or missing views are never written to.
            if (this.view is null || this.view.IsDeleted)
            {
                return;
            }

            INominalBody curModelBody = DrawingViewHelper.ConvertToModelSpace<INominalBody>(nomBody);
            // Unlike the lookup path this is not inverted: here the values are being stored into
            // master space.
            Matrix hatchToModelTrans = TransformOcc.GetTransformFromMaster(curModelBody);

            // In addition to converting the transform to model space, convert to sheet space
            // so that we can maintain user modifications to the hatch style even when orthographic
            // views are rotated (as it doesn't make sense to have hatch cosmetics specified
            // relative to multiple parent views)
            Matrix combinedHatchToModel = this.view.TransformToSheet * hatchToModelTrans;

            IDrawingSheet drawingSheet = (IDrawingSheet)this.view.Parent;
            IPlane sheetPlane = Plane.PlaneXY;
            if (drawingSheet != null)
            {
                sheetPlane = drawingSheet.Plane;
            }

            IHatchCosmetics newCosmeticsSettings = new HatchCosmetics(exclude, ignoreSolidHatchLines, angle, spacing, phase);
            // The sheet normal is used instead of the section normal, so only cosmetics that can
            // be hatched in the sheet's own view get recorded.
            Direction normal = sheetPlane.DirZ;
            bool ignoreSolidHatchLinesOut = false;
            double angleOut = 0;
            double spacingOut = 0;
            double phaseOut = 0;
            // If we are able to convert this body's transforms to the given plane, then we will record the hatch cos since we will be able to apply them
            // later. Otherwise, there's no reason to add it to the table.
            // We are using the view's default normal instead of the cross section's normal as a check to make sure it's hatchable in the
            // current orthographic view.
            if (DrawingViewHelper.TransformHatchCosmetics(crossSec, combinedHatchToModel, newCosmeticsSettings, normal, sheetPlane, out exclude, out ignoreSolidHatchLinesOut, out angleOut, out spacingOut, out phaseOut))
            {
                IHatchCosmetics cosmetics = new HatchCosmetics(exclude, ignoreSolidHatchLinesOut, angleOut, spacingOut, phaseOut);
                // Overwrites any earlier entry for the same model body, so the last one recorded
                // wins.
                this.xsecInfo.UnversionedHatchCosmeticsTable[curModelBody] = cosmetics;
            }
        }


        #region IHatchSettings


        public bool HatchCoincidentFaces
        {
            get { return false; }
        }

        public bool ShowEdgeIntersections
        {
            get { return false; }
        }

        public bool ShouldDisplayHatchFilling(INominalBody nomBody)
        {
            {
                if (((IDesignBody)nomBody).Type != DesignBodyType.Solid)
                {
                    return false;
                }

                IHatchCosmetics cos;
                INominalBody curModelBody = DrawingViewHelper.ConvertToModelSpace<INominalBody>(nomBody);
                // Hatch filling is shown unless a stored, non-null entry asks to ignore hatch
                // lines.
                if (!this.xsecInfo.UnversionedHatchCosmeticsTable.TryGetValue(curModelBody, out cos) || cos == null || !cos.IgnoreHatchLines)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public bool TryGetBodyExclusionFromHatchingUpdateState(out ObjectId updateState)
        {
            updateState = this.view.Context.Document.UpdateState;
            return true;
        }

        public bool ExcludeBodyFromHatching(IDesignBody desBody)
        {
            try
            {
                // A null body counts as excluded. A design body that is not nominal is not
                // excluded.
                INominalBody body = desBody as INominalBody;
                if (body == null)
                {
                    if (desBody == null)
                        return true;
                    else
                        return false;
                }

                IHatchCosmetics cos;
                INominalBody curModelBody = DrawingViewHelper.ConvertToModelSpace<INominalBody>(body);
                if (this.xsecInfo.UnversionedHatchCosmeticsTable.TryGetValue(curModelBody, out cos))
                {
                    if (cos != null)
                    {
                        return cos.Exclude;
                    }
                }
                return false;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Version 1 is the old body-keyed algorithm. Higher versions enable searching across views
        /// and count-based defaults.
        /// </summary>
        public int DefaultHatchAlgorithmVersion
        {
            get { return this.xsecInfo.DefaultHatchAlgorithmVersion; }
        }

        public double MinimumHatchSpacing(INominalBody nomBody)
        {
            double minSpacing = DetailSettingsHelper.GetSettings(this.view).MinimumDefaultHatchSpacing;
            // Sheet spacing is divided by the view scale. For example, a minimum of 2 at scale 0.5
            // gives 4 in model units.
            return minSpacing / this.Scale;
        }

        public double MaximumHatchSpacing(INominalBody nomBody)
        {
            double maxSpacing = DetailSettingsHelper.GetSettings(this.view).MaximumDefaultHatchSpacing;
            return maxSpacing / this.Scale;
        }

        #endregion

        #region IDeleteStateProvider

        /// <summary>
        /// Caches the last live scale, so spacing can still be computed after the view is deleted.
        /// </summary>
        public double Scale
        {
            get
            {
                if (!this.view.IsDeleted)
                {
                    this.oldScale = view.Scale;
                }
                return this.oldScale;
            }
        }

        private bool GetIsDeleted()
        {
            return (this.view == null) || (this.view.IsDeleted) || xsecInfo == null || xsecInfo.IsDeleted;
        }

        public bool IsDeleted
        {
            get
            {
                // The deletion state is recomputed only when the update state of all documents
                // changes. Between changes the cached flag is returned.
                ObjectId docUpdateState = Document.UpdateStateOfAllDocuments;
                // If the doc update state is the same, we know it hasn't changed and the update state will not
                // change either
                if (docUpdateState == this.docUpdateState)
                {
                    return wasDeleted;
                }
                else
                {
                    // Need to check if this has been deleted
                    wasDeleted = GetIsDeleted();
                    this.docUpdateState = docUpdateState;
                    return wasDeleted;
                }
            }
        }

        public bool IsDeletedOrDocumentRemoved
        {
            get
            {
                // this.view is dereferenced even when IsDeleted is false only because xsecInfo is
                // deleted.
                return this.IsDeleted || this.view.Context.Document.IsRemoved;
            }
        }

        #endregion
    }
}
