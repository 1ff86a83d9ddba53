/*
 * Holds the evaluated cross-section settings, whose Definition is an ICrossSectionInfoDef. It
 * points at a cross-section subject and reports whether sectioning is total or area, plus an
 * optional side flip. It keeps two hatch cosmetics tables keyed by nominal body, one versioned and
 * one unversioned, and answers per-body questions about hatch filling and exclusion from
 * sectioning.
 */
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Xml.Serialization;

namespace OblaLio.Drawing
{
    public interface ICrossSectionInfo : IVersionedEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ICrossSectionInfo>, IsSkipCrossCutProvider
    {

        IMoniker<ICrossSectionInfo> Moniker { get; }
        IMoniker<ICrossSectionInfo> GetTargetMoniker(
            IEvalContext sourceContext
        );
        ICrossSectionInfoDef Definition { get; }
        ICrossSection Subject { get; set; }
        bool IsTotalSection { get; }
        bool IsAreaSection { get; }
        /// <summary>
        /// Nullable bool, so null is a valid third state that can be read and assigned besides true
        /// and false.
        /// </summary>
        bool? SideFlip { get; set; }

        /// <summary>
        /// The definition keeps the same tables keyed by body monikers; here the keys are resolved
        /// INominalBody values.
        /// </summary>
        IDictionary<INominalBody, IHatchCosmetics>
            VersionedHatchCosmeticsTable { get; }
        IDictionary<INominalBody, IHatchCosmetics>
            UnversionedHatchCosmeticsTable { get; }

        bool ShouldDisplayHatchFilling(INominalBody nomBody);
        bool ExcludeBodyFromSectioning(INominalBody nomBody);
        int DefaultHatchAlgorithmVersion { get; }
        ObjectId RenderingUpdateState { get; }
        
    }
}
