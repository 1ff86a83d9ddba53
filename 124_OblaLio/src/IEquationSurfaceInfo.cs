/*
 * Evaluated information for an equation-driven surface on a nominal face of a part. It holds an
 * expression bundle and a list of named numeric parameters, both replaceable through setters. It
 * also lists the faces recorded as surviving the subject, and it is addressed through a typed
 * moniker.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
namespace OblaLio{
    
    public partial interface IEquationSurfaceInfo : IWrapper, IHasMoniker<IEquationSurfaceInfo> {
        INominalFace Subject { get; }
        System.Collections.Generic.ICollection<INominalFace> SurvivingSubjects { get; }
        IExpressionBundle Bundle { get; set; }
        /// <summary>
        /// Each tuple pairs a string name with a double value. The setter replaces the whole list,
        /// not single entries.
        /// </summary>
        IList<System.Tuple<string,double>> Parameters { get; set; }
        
        new IMoniker<IEquationSurfaceInfo> Moniker { get; }
        IMoniker<IEquationSurfaceInfo> GetTargetMoniker(IEvalContext sourceContext);
        IEquationSurfaceInfoDef Definition { get; }
        new IPart Parent { get; set; }
    }
}
