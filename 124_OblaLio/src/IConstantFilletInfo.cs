using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Represents fillet info on individual face
    /// </summary>
    /// 
    /// <since>5.1</since>
    public interface IConstantFilletInfo : IWrapper, IHasMoniker<IConstantFilletInfo>
    {
        #region Base

        /// <summary>Gets the object's moniker</summary>
        /// 
        /// <returns>The moniker</returns>
        /// 
        /// <since>5.1</since>
        new IMoniker<IConstantFilletInfo> Moniker { get; }
        /// <summary>Retrieves a moniker designating the object in a different context</summary>
        /// 
        /// <param name="sourceContext">An evaluation context in which monikers are valid</param>
        /// <returns>The target moniker</returns>
        ///
        /// <since>5.1</since>
        new IMoniker<IConstantFilletInfo> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>
        /// Gets the evaluation's persistent definition
        /// </summary>
        /// 
        /// <since>5.1</since> 
        IConstantFilletInfoDef Definition { get; }

        #endregion

        /// <summary>
        /// Gets and sets the parent part
        /// </summary>
        /// <since>5.1</since>
        IPart Parent { get; set; }

        /// <summary>
        /// Gets nominal face this object holds info for
        /// </summary>
        /// <since>5.1</since>
        INominalFace Subject { get; }

        /// <summary>
        /// Gets the answer(s) for what the Subject face became after fillet creation
        /// </summary>
        /// <since>5.1</since>
        ICollection<INominalFace> SurvivingSubjects { get; }

        /// <summary>
        /// Radius of the Constant Fillet shape
        /// </summary>
        /// <since>5.1</since>
        double Radius { get; set; }
    }
}
