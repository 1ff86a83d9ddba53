/*
 * Defines the base type for data the constraint solver iterates over, plus two concrete
 * constraints and a container of constraint blocks. IterationData describes its inputs through
 * Dependents and StateDatas and flattens them into parameter arrays that are built on first
 * request and then cached. Constraint adds Get, which writes a residual, its derivatives for the
 * dependent parameters starting at a given index, and a magnitude. ConstantConstraint and
 * EqualParametersConstraint each supply a nested ConstraintDerivative through
 * LagrangianSolver.IHasDerivative. ConstraintSet forwards update, solve, satisfaction and
 * enumeration calls to each of its ConstraintBlocks in turn.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.ConstraintSolver
{
  /// <summary>
  /// Both parameter caches are filled on first use and never cleared, so Dependents and StateDatas
  /// must already return their final contents by then; later changes are not picked up.
  /// </summary>
  public abstract class IterationData
  {
    protected Parameter[] stateParameters;
    public virtual IEnumerable<IterationData> Dependents()
    {
      yield break;
    }

    public virtual IEnumerable<IterationData> StateDatas()
    {
      yield break;
    }

    public virtual void Update()
    {
    }

    /// <summary>
    /// Takes each direct Parameter from StateDatas as it is. Each other state datum contributes its
    /// own state parameters and then its dependent parameters. Finally, each non-Parameter
    /// dependent adds its state parameters. Duplicates are kept, and a Parameter that appears only
    /// among the dependents is not included.
    /// </summary>
    public virtual IEnumerable<Parameter> StateParameters()
    {
      if (stateParameters != null)
        return stateParameters;
      List<Parameter> values = new List<Parameter>();
      foreach (IterationData stateData in StateDatas())
      {
        if (stateData is Parameter)
        {
          Parameter parameter = stateData as Parameter;
          values.Add(parameter);
        }
        else
        {
          foreach (Parameter parameter in stateData.StateParameters())
            values.Add(parameter);

          foreach (Parameter parameter in stateData.DependentParameters())
            values.Add(parameter);
        }
      }



      foreach (IterationData dependent in Dependents())
      {
        if (!(dependent is Parameter))
        {
          foreach (Parameter parameter in dependent.StateParameters())
            values.Add(parameter);
        }
      }

      return stateParameters = values.ToArray();
    }

    protected Parameter[] dependentParameters;
    /// <summary>
    /// Flattens Dependents in order: a Parameter stands for itself, and any other item expands into
    /// its own DependentParameters. Constraint.Value sizes df from this list, and the Get methods
    /// shown write one df entry per dependent in this same order.
    /// </summary>
    public virtual IEnumerable<Parameter> DependentParameters()
    {
      if (dependentParameters == null)
        CollectDependentParameters();
      return dependentParameters;
    }

    /// <summary>
    /// Duplicates stay in the array. For example, an EqualParametersConstraint given the same
    /// parameter twice yields two entries, and therefore two df slots.
    /// </summary>
    private void CollectDependentParameters()
    {
      Set<Parameter> unique = new Set<Parameter>();
      List<Parameter> values = new List<Parameter>();
      foreach (IterationData dependent in Dependents())
      {
        if (dependent is Parameter)
        {
          Parameter parameter = dependent as Parameter;
          if (!unique.Contains(parameter))
            unique.Add(parameter);
          values.Add(parameter);
        }
        else
        {
          foreach (Parameter parameter in dependent.DependentParameters())
          {
            if (!unique.Contains(parameter))
              unique.Add(parameter);
            values.Add(parameter);
          }
        }
      }
      dependentParameters = values.ToArray();
    }
  }

  public abstract class Constraint : IterationData
  {
    /// <summary>
    /// Writes the residual f, fills df from index di onward in DependentParameters order, and sets
    /// m to a magnitude of the values involved. df needs room for every dependent past di.
    /// </summary>
    public abstract void Get(out double f, int di, double[] df, out double m);

    /// <summary>
    /// Divides the residual by the Euclidean norm of its gradient. A norm below
    /// Accuracy.DoubleAccuracy is replaced by 1, so the raw f comes back rather than a division by
    /// nearly zero. Example: equal-parameter values 3 and 1 give f = 2 and gradient (1, -1), so
    /// Value is 2 / √2, about 1.414.
    /// </summary>
    public double Value
    {
      get
      {
        List<Parameter> dependentParameters = new List<Parameter>(DependentParameters());
        double[] df = new double[dependentParameters.Count];
        double f, m;
        Get(out f, 0, df, out m);
        double derivativeNorm = 0;
        for (int i = 0; i < dependentParameters.Count; i++)
          derivativeNorm += df[i] * df[i];
        derivativeNorm = System.Math.Sqrt(derivativeNorm);
        if (derivativeNorm < Accuracy.DoubleAccuracy)
          derivativeNorm = 1;
        return f / derivativeNorm;
      }
    }

    /// <summary>
    /// Neither constraint in this file overrides this, so both always report false.
    /// </summary>
    public virtual bool IsSatisfied
    {
      get
      {
        return false;
      }
    }
  }

  public class ConstantConstraint : Constraint, LagrangianSolver.IHasDerivative
  {
    public Parameter parameter;
    public double value;

    /// <summary>
    /// Captures the parameter's value at construction, so the constraint holds the parameter at
    /// that value and f stays zero until the parameter moves.
    /// </summary>
    public ConstantConstraint(Parameter parameter)
    {
      this.parameter = parameter;
      this.value = parameter.Value;
    }

    public override IEnumerable<IterationData> Dependents()
    {
      yield return parameter;
    }

    /// <summary>
    /// f is the drift from the captured value, with derivative 1 for the single dependent. m sums
    /// both magnitudes: a current value of 5 and a captured value of 3 give f = 2 and m = 8.
    /// </summary>
    public override void Get(out double f, int di, double[] df, out double m)
    {
      f = parameter.Value - value;
      df[di++] = 1;
      m = System.Math.Abs(parameter.Value) + System.Math.Abs(value);
    }

    public LagrangianSolver.ConstraintDerivative Derivative(int index)
    {
      return new ConstraintDerivative(this);
    }

    /// <summary>
    /// Get reports f = 1, the constant derivative that ConstantConstraint.Get writes, with a zero
    /// slope because that derivative does not change.
    /// </summary>
    public class ConstraintDerivative : LagrangianSolver.ConstraintDerivative
    {
      ConstantConstraint constantConstraint;

      public ConstraintDerivative(ConstantConstraint constantConstraint)
      {
        this.constantConstraint = constantConstraint;
      }

      public override IEnumerable<IterationData> Dependents()
      {
        yield return constantConstraint.parameter;
      }

      public override void Get(out double f, int di, double[] df, out double m)
      {
        f = 1;
        m = 1;
        df[di] = 0;
      }
    }
  }

  public class EqualParametersConstraint : Constraint, LagrangianSolver.IHasDerivative
  {
    Parameter parameter1;
    Parameter parameter2;

    public EqualParametersConstraint(Parameter parameter1, Parameter parameter2)
    {
      this.parameter1 = parameter1;
      this.parameter2 = parameter2;
    }

    public override IEnumerable<IterationData> Dependents()
    {
      yield return parameter1;
      yield return parameter2;
    }

    public override void Get(out double f, int di, double[] df, out double m)
    {
      f = parameter1.Value - parameter2.Value;
      df[di++] = 1;
      df[di++] = -1;
      m = System.Math.Abs(parameter1.Value) + System.Math.Abs(parameter2.Value);
    }

    /// <summary>
    /// An index of 0 selects parameter1; any other value selects parameter2.
    /// </summary>
    public LagrangianSolver.ConstraintDerivative Derivative(int index)
    {
      return new ConstraintDerivative(this, index);
    }

    public class ConstraintDerivative : LagrangianSolver.ConstraintDerivative
    {
      EqualParametersConstraint constraint;
      int index;

      public ConstraintDerivative(EqualParametersConstraint constraint, int index)
      {
        this.constraint = constraint;
        this.index = index;
      }

      public override IEnumerable<IterationData> Dependents()
      {
        yield return constraint.parameter1;
        yield return constraint.parameter2;
      }

      /// <summary>
      /// Reports the first derivative for the chosen parameter, +1 for parameter1 and -1 otherwise,
      /// matching the df values from EqualParametersConstraint.Get. Both slopes are zero because
      /// those derivatives are constant.
      /// </summary>
      public override void Get(out double f, int di, double[] df, out double m)
      {
        if (index == 0)
        {
          f = 1;
          m = 1;
          df[di++] = 0;
          df[di++] = 0;
        }
        else
        {
          f = -1;
          m = 1;
          df[di++] = 0;
          df[di++] = 0;
        }
      }
    }
  }

  public class ConstraintSet
  {
    /// <summary>
    /// All constraints start in one ConstraintBlock; the private constructor below builds sets from
    /// blocks that already exist.
    /// </summary>
    public ConstraintSet(ICollection<Constraint> constraints)
    {
      constraintBlocks = CollectionHelper.Create<ConstraintBlock>(new ConstraintBlock(constraints));
    }

    readonly ICollection<ConstraintBlock> constraintBlocks;

    ConstraintSet(ICollection<ConstraintBlock> constraintBlocks)
    {
      this.constraintBlocks = constraintBlocks;
    }

    /// <summary>
    /// Adds secondaryConstraints to each block through ConstraintBlock.AddOptionalConstraints and
    /// calls SolveAndReset on each new block. Returns null as soon as one block cannot be built or
    /// solved. The new blocks go into a separate list, so this set's block collection is not
    /// modified.
    /// </summary>
    public ConstraintSet AddOptionalConstraints(IList<Constraint> secondaryConstraints)
    {
      IList<ConstraintBlock> newConstraintBlocks = new List<ConstraintBlock>();
      foreach (ConstraintBlock constraintBlock in constraintBlocks)
      {
        ConstraintBlock newConstraintBlock = ConstraintBlock.AddOptionalConstraints(constraintBlock, secondaryConstraints);
        if (newConstraintBlock == null)
          return null;
        if (newConstraintBlock.SolveAndReset() == null)
          return null;
        newConstraintBlocks.Add(newConstraintBlock);
      }
      return new ConstraintSet(newConstraintBlocks);
    }

    /// <summary>
    /// The first block in collection order; a set made by the public constructor has only that one
    /// block.
    /// </summary>
    public ConstraintBlock First
    {
      get
      {
        return CollectionHelper.GetFirstMember<ConstraintBlock>(constraintBlocks);
      }
    }

    public void Update()
    {
      foreach (ConstraintBlock constraintBlock in constraintBlocks)
      {
        constraintBlock.Update();
      }
    }

    /// <summary>
    /// Solves blocks in order and returns false at the first null result, without solving any later
    /// block.
    /// </summary>
    public bool SolveAndSetParameterValues()
    {
      foreach (ConstraintBlock constraintBlock in constraintBlocks)
      {
        if (constraintBlock.Solve() == null)
        {
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Lazily yields each block's parameters in block order, re-reading the blocks on every
    /// enumeration.
    /// </summary>
    public IEnumerable<Parameter> StateParameters
    {
      get
      {
        foreach (ConstraintBlock constraintBlock in constraintBlocks)
          foreach (Parameter parameter in constraintBlock.StateParameters)
            yield return parameter;
      }
    }

    public IEnumerable<Parameter> Parameters
    {
      get
      {
        foreach (ConstraintBlock constraintBlock in constraintBlocks)
          foreach (Parameter parameter in constraintBlock.ParameterSet)
            yield return parameter;
      }
    }

    public IEnumerable<Constraint> Constraints
    {
      get
      {
        foreach (ConstraintBlock constraintBlock in constraintBlocks)
          foreach (Constraint constraint in constraintBlock.constraints)
            yield return constraint;
      }
    }

    /// <summary>
    /// True for an empty block collection; otherwise false as soon as one block is not satisfied.
    /// </summary>
    public bool IsSatisfied
    {
      get
      {
        foreach (ConstraintBlock constraintBlock in constraintBlocks)
          if (!constraintBlock.IsSatisfied)
            return false;
        return true;
      }
    }

    public IEnumerable<IterationData> IterationDatas
    {
      get
      {
        foreach (ConstraintBlock constraintBlock in constraintBlocks)
          foreach (IterationData value in constraintBlock.IterationDatas)
            yield return value;
      }
    }
  }
}
