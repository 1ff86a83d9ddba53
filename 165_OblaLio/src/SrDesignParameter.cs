/*
 * Represents an evaluation node for a parameter-study design parameter, with most of its state
 * held in an SrDesignParameterDef. Create builds the definition under the study's definition and
 * returns its evaluation in the study's context. Nearly every property forwards to Definition, and
 * the StartValue, EndValue and Steps setters write into it. The Reference and Units getters depend
 * on Context.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio
{
  public class SrDesignParameter : Evaluation, ISrDesignParameter
  {
    /// <summary>
    /// Create a instance of the definition and put it into the tree.
    /// </summary>
    public static ISrDesignParameter Create(ISrParameterStudy parent, IEvaluation eval, int steps, double startValue,
    double endValue, DimensionValueType? valueType, SrDesignParameterValueId valueId)
    {
      // The parent is checked before its Definition and Context are read.
      Argument.IsNotNull("parent", parent);

      return
          new SrDesignParameterDef(parent.Definition, eval, steps, startValue, endValue, valueType, valueId)
              .GetEvaluation(parent.Context);
    }

    protected internal SrDesignParameter(IEvalContext context, ISrDesignParameterDef def) : base(context, def) { }

    public sealed override IOccurrence CreateOccurrence(IInstance instance)
    {
      // Every instance gets null, so this parameter produces no occurrences.
      return null;
    }

    public IMoniker<ISrDesignParameter> GetTargetMoniker(IEvalContext sourceContext)
    {
      return base.GetMoniker<ISrDesignParameter>(sourceContext);
    }

    /// <summary>
    /// Returns the moniker of the evaluation in current context.
    /// </summary>
    public new IMoniker<ISrDesignParameter> Moniker
    {
      get { return base.GetMoniker<ISrDesignParameter>(Context); }
    }

    #region New methods & properties
    /// <summary>
    /// Get the definition object.
    /// </summary>
    public new ISrDesignParameterDef Definition
    {
      get { return (ISrDesignParameterDef)base.Definition; }
    }

    /// <summary>
    /// Get the definition object when the <see cref="IEvaluation"/> is deleted.
    /// </summary>
    public new ISrDesignParameterDef DeletedDefinition
    {
      get { return (ISrDesignParameterDef)base.DefinitionEvenIfDeleted; }
    }

    public new ISrParameterStudy Parent
    {
      get { return (ISrParameterStudy)base.Parent; }
      set { base.Parent = value; }
    }

    public IEvaluation Reference
    {
      get
      {
        var context = this.Context;
        // Without a context the reference moniker is not resolved and null is returned.
        return context == null ? null : Definition.ReferenceMoniker.Resolve(context);
      }
    }

    public IDictionary<int, double> Values
    {
      get { return Definition.Values; }
    }

    public double StartValue
    {
      get { return Definition.StartValue; }
      set { Definition.StartValue = value; }
    }

    public double EndValue
    {
      get { return Definition.EndValue; }
      set { Definition.EndValue = value; }
    }

    public int Steps
    {
      get { return Definition.Steps; }
      set { Definition.Steps = value; }
    }

    public DimensionValueType? ValueType
    {
      get { return Definition.ValueType; }
    }

    public SrDesignParameterValueId? ValueId
    {
      get { return Definition.ValueId; }
    }

    private IUnits Units
    {
      get
      {
        var context = Context;
        // The document units are cast to IObjectUnits to reach Units; without a context the result
        // is null.
        return context == null ? null : ((IObjectUnits)DocumentUnitHelper.GetDocumentUnits(context)).Units;
      }
    }

    #endregion
  }
}
