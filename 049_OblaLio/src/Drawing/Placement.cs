/*
 * Defines the orientation element, a view element that is also a component and a transform
 * instance. It is paired with a definition that holds a Matrix transformation, a list of
 * orientation view relationships and a standard-component moniker. The evaluation exposes that
 * component as an IStandardComponent, and both sides make it settable.
 */
using System;
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using Matrix = OblaLio.Geometry.Matrix;
using Interval = OblaLio.Geometry.Interval;

namespace OblaLio.Drawing
{
	public interface IOrientationElement : OblaLio.Drawing.IViewElement, OblaLio.IEvaluation, OblaLio.IDeleteStateProvider, IHasMoniker<OblaLio.IEvaluation>, IHasMoniker<OblaLio.Drawing.IViewElement>, OblaLio.IComponent, OblaLio.ITransformInstance, OblaLio.IInstance, IHasMoniker<OblaLio.IInstance>, IHasMoniker<OblaLio.ITransformInstance>, IHasMoniker<OblaLio.IComponent>, IBounded, IHasMoniker<OblaLio.Drawing.IOrientationElement>, IValidEvaluation
	{
		new IMoniker<IOrientationElement> Moniker
		{
			get;
		}
		IMoniker<OblaLio.Drawing.IOrientationElement> GetTargetMoniker(IEvalContext sourceContext);
		new OblaLio.Drawing.IOrientationElementDef Definition
		{
			get;
		}
		void SaveTransformation(OblaLio.Geometry.Matrix trans);
		/// <summary>
		/// This is an IList rather than the ICollection used by origin elements, so relationships
		/// keep an order and can be reached by index.
		/// </summary>
		IList<OblaLio.Drawing.IOrientationViewRelationship> Relationships
		{
			get; set;
		}
		/// <summary>
		/// Read-only flag; the contract gives no setter for it here or on the definition.
		/// </summary>
		bool IsIndependent { get; }
        void SetAbsoluteOrientation(Matrix value);
        IStandardComponent StandardComponent { get; set; }
    }
    /// <summary>
    /// Represents an orientation element definition that can be used to change the coordinate systemin the views on the drawing sheet.
    /// </summary>
    public interface IOrientationElementDef : IViewElementDef, IDefinition, ICloneable, IUsageCounted, IUsageCountUser, IComponentDef, ITransformInstanceDef, IInstanceDef
    {
	    IOrientationElement GetEvaluation(IEvalContext context);

	    Matrix Transformation
	    {
		    get;
	    }

        IList<IOrientationViewRelationship> Relationships
        {
            get; set;
        }

	    /// <summary>
	    /// The definition stores only a moniker, while the evaluation's StandardComponent hands out
	    /// the IStandardComponent itself.
	    /// </summary>
	    IMoniker<IStandardComponent> StandardComponent { get; set; }
    }
}
