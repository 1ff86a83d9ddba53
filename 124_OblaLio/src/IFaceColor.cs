/*
 * Evaluated color applied to one nominal face of a part. It lists the faces recorded as surviving
 * that subject, acts as both a color and a face-color provider, and is addressed through a typed
 * moniker.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using Color = System.Drawing.Color;
using Double = System.Double;
namespace OblaLio{
    
    public partial interface IFaceColor : IWrapper, IHasMoniker<IFaceColor>, IColor, IFaceColorProvider {
        IMoniker<IFaceColor> Moniker { get; }
        IMoniker<IFaceColor> GetTargetMoniker(IEvalContext sourceContext);
        IFaceColorDef Definition { get; }
        new IPart Parent { get; set; }
        INominalFace Subject { get; }
        System.Collections.Generic.ICollection<INominalFace> SurvivingSubjects { get; }
        /// <summary>
        /// Changes the color through a method on the evaluation. The definition instead exposes
        /// Color as a settable property.
        /// </summary>
        void SetColor(Color color);
    }
}
