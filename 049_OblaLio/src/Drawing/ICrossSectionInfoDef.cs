/*
 * Is the stored definition behind ICrossSectionInfo; GetEvaluation turns it into the evaluation
 * for a given context. It holds the subject as a moniker and keys both hatch cosmetics tables by
 * body monikers rather than bodies. It is cloneable and usage counted.
 */
using System;
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Xml.Serialization;

namespace OblaLio.Drawing
{
    public interface ICrossSectionInfoDef : IVersionedDefinition, IDefinition, ICloneable, IUsageCounted, IUsageCountUser
    {
        ICrossSectionInfo GetEvaluation(IEvalContext context);
        IMoniker<ICrossSection> Subject { get; set; }
        bool? SideFlip { get; set; }
        int DefaultHatchAlgorithmVersion { get; set; }
        
        IDictionary<IMoniker<INominalBody>, IHatchCosmetics>
            VersionedHatchCosmeticsTable { get; }
        IDictionary<IMoniker<INominalBody>, IHatchCosmetics>
            UnversionedHatchCosmeticsTable { get; }
        
        ObjectId RenderingUpdateState { get; }
    }
}
