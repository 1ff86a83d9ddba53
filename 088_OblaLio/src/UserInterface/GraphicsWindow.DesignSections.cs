using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// What the design and drawing windows build their sections and completion on: the window's
    /// section of its root part by the section plane, the explicit cross sections beside it, and
    /// the state flags the windows read.
    /// </summary>
    public abstract partial class GraphicsWindow
    {
        /// <summary>
        /// True once Initialize has run.
        /// </summary>
        protected bool IsInitialized
        {
            get { return initDone; }
        }

        /// <summary>
        /// Set whenever an overlay or physics appearance is set or removed; a window that keeps
        /// renderings made with the table clears them and resets the flag.
        /// </summary>
        protected bool OverlayAppearanceTableDirty
        {
            get { return appearTableDirty; }
            set { appearTableDirty = value; }
        }

        /// <summary>
        /// The value a tool derived and shows (a fillet radius, a dimension) in the window's
        /// context, or null.
        /// </summary>
        protected IDerivedValue CurrentDerivedValue
        {
            get { return currentDerivedValue; }
            set { currentDerivedValue = value; }
        }

        /// <summary>
        /// Whether an object the mirror display highlights may stand in this window: a live
        /// object of the window's document.
        /// </summary>
        protected virtual bool ValidateItemForMirrorDisplay(IEvaluation eval)
        {
            return eval != null && !eval.IsDeleted && eval.Context != null && eval.Context.Document == Document;
        }

        /// <summary>
        /// A double click's selection: the loop of the preselected face or edge; null when the
        /// preselection is neither, and the click then steps the selection as a single click does.
        /// A window adds its own double click selections over it.
        /// </summary>
        protected virtual ICollection<SelectionPoint> HandleDoubleClickSelection(IInteractionContext selection, SelectMode mode, SelectionPoint preselectionPoint, IEvaluation preselection, List<SelectionPoint> selectionPoints)
        {
            ISelectionInfo info = preselectionPoint.SelectionInfo;
            if (preselection is INominalFace)
                return FaceSelectionHelper.HandleFaceLoopSelection(loopSelectionState, this, selectionPoints, mode, preselection, info);
            if (preselection is INominalEdge)
                return SelectionHelper.HandleEdgeLoopSelection(loopSelectionState, selectionPoints, null, mode, preselection, info);
            return null;
        }

        /// <summary>
        /// The last step of completion, once the window knows the object it shows: its control
        /// takes the object's name and the scenes are drawn anew.
        /// </summary>
        protected void FinalizeComplete(IEvaluation root)
        {
            if (root == null || root.IsDeleted)
                return;
            UpdateDisplayName();
            UpdateScenes(UpdateSceneType.All, true);
        }

        /// <summary>
        /// The section of rootPart by sectionPlane, kept in designSection while its root part and
        /// plane still hold; the hatch settings are asked for only when a new section is made. With
        /// no root part or no plane the section is the null section.
        /// </summary>
        protected void GetDesignSectionCore<THatchSettingsProvider>(IPart rootPart, THatchSettingsProvider hatchSettingsProvider, IPlane sectionPlane, ref IDesignSection designSection)
            where THatchSettingsProvider : IValueProvider<IHatchSettings>
        {
            if (rootPart == null || sectionPlane == null)
            {
                if (designSection == null || !designSection.IsNull)
                    designSection = DesignSectionFactory.CreateNull();
                return;
            }
            if (designSection != null && designSection.RootPart == rootPart && designSection.SectionPlane != null
                && !SectionHelper.PlanesDiffer(designSection.SectionPlane, sectionPlane))
                return;
            designSection = new DesignSection(rootPart, hatchSettingsProvider.Value, sectionPlane);
        }

        /// <summary>
        /// The window's sections: first the section by the section plane, then one for each
        /// visible cross section of the root part. The cross sections' sections are kept in
        /// explicitSections and reused while the same cross sections are shown.
        /// </summary>
        protected void GetBodySections<THatchSettingsProvider>(IPart rootPart, THatchSettingsProvider hatchSettingsProvider, IPlane sectionPlane, ref IDesignSection designSection, ref IDesignSection[] bodySections, ref CrossSectionDesignSection[] explicitSections)
            where THatchSettingsProvider : IValueProvider<IHatchSettings>
        {
            GetDesignSectionCore(rootPart, hatchSettingsProvider, sectionPlane, ref designSection);

            var crossSections = new List<ICrossSection>();
            if (rootPart != null)
            {
                foreach (ICrossSection crossSection in ((IEvaluation)rootPart).GetChildren<ICrossSection>())
                {
                    if (!crossSection.IsDeleted && AppearanceHelper.IsVisible(crossSection))
                        crossSections.Add(crossSection);
                }
            }

            bool sameSections = explicitSections != null && explicitSections.Length == crossSections.Count;
            for (int i = 0; sameSections && i < crossSections.Count; i++)
                sameSections = explicitSections[i].CrossSection == crossSections[i] && explicitSections[i].RootPart == rootPart;
            if (!sameSections)
            {
                var sections = new CrossSectionDesignSection[crossSections.Count];
                for (int i = 0; i < sections.Length; i++)
                    sections[i] = new CrossSectionDesignSection(rootPart, crossSections[i], hatchSettingsProvider.Value, null);
                explicitSections = sections;
                bodySections = null;
            }

            if (bodySections == null || bodySections.Length != explicitSections.Length + 1 || bodySections[0] != designSection)
            {
                var all = new IDesignSection[explicitSections.Length + 1];
                all[0] = designSection;
                explicitSections.CopyTo(all, 1);
                bodySections = all;
            }
        }

        /// <summary>
        /// Brings the section by the section plane up to date with the model.
        /// </summary>
        protected void DoUpdateDesignSection(IPart rootPart, IHatchSettings hatchSettings, IPlane sectionPlane, ref IDesignSection designSection)
        {
            GetDesignSectionCore(rootPart, new FixedHatchSettingsProvider(hatchSettings), sectionPlane, ref designSection);
            var section = designSection as DesignSection;
            if (section != null)
                section.UpdateBodySections();
        }

        /// <summary>
        /// Brings all of the window's sections up to date with the model.
        /// </summary>
        protected void DoUpdateBodySections(IPart rootPart, IHatchSettings hatchSettings, IPlane sectionPlane, ref IDesignSection designSection, ref IDesignSection[] bodySections, ref CrossSectionDesignSection[] explicitSections)
        {
            DoUpdateDesignSection(rootPart, hatchSettings, sectionPlane, ref designSection);
            GetBodySections(rootPart, new FixedHatchSettingsProvider(hatchSettings), sectionPlane, ref designSection, ref bodySections, ref explicitSections);
        }

        private struct FixedHatchSettingsProvider : IValueProvider<IHatchSettings>
        {
            private readonly IHatchSettings settings;

            public FixedHatchSettingsProvider(IHatchSettings settings)
            {
                this.settings = settings;
            }

            public IHatchSettings Value
            {
                get { return settings; }
            }
        }
    }
}
