using System;
using ApolloGraphics = ApolloEngineManaged.ApolloGraphics;

namespace ApolloAdapter
{
    /// <summary>
    /// Chooses what a calculator does with earlier data.
    /// </summary>
    public enum CalcBehavior { AlwaysClear, Append, StartNew }
    // Digital (the value as a number) and MaxOnly (the maximum alone) are the results module's displays, appended.
    public enum CalculatorDisplayType { Chart, Probe, None, Digital, MaxOnly }

    public enum ComponentType
    {
        X,
        Y,
        Z,
        SUM,
        None,
        // The results module's spellings: the norm is the magnitude (SUM); the composite is a kind of its own.
        Norm = SUM,
        Composite = 5
    }

    public enum DisplayColorMode { Default, Results, Parts, Density, Surfaces }
    public enum DisplayMode
    {
        Surface, IsoSurface, Composite, CompositeSurface, IsoSurfSurf, Mip, SphereCut, PlaneCut, InverseSurf, Compare, Morph, None, PlaneOnly, Minip, DensityDifference,
        // The special results module's spellings: nothing shown (its hidden state), the slice plane alone, the isosurface.
        Hide = None,
        SlicePlaneOnly = PlaneOnly,
        Isosurface = IsoSurface
    }
    /// <summary>
    /// Operator applied to a result field before it is reduced to a value.
    /// </summary>
    public enum DiscreteOperatorType
    {
        Value,
        Gradient,
        Laplacian,
        Divergence,
        Curl,
        Unity,
        None,
        DiscreteOperatorTypeNone = None,
        // The results module's operators: the maximum and the magnitude of the field, appended.
        Maximum = 7,
        Magnitude = 8
    }

    /// <summary>
    /// Numeric values must match Apollo.Engine.GridType, because Adaptivity casts between the two.
    /// </summary>
    public enum GridType
    {
        Uniform,
        Adaptive
    }

    /// <summary>
    /// Bit flags that callers combine. NotHandled is 0, so test it by equality, not with HasFlag.
    /// </summary>
    [Flags]
    public enum DrawFlags
    {
        NotHandled = 0,
        Handled = 1 << 0,
        UpdateStatic3D = 1 << 1,
        UpdateAnimated3D = 1 << 2,
        UpdateUI = 1 << 3,
        UpdateCamera = 1 << 4,
        UpdateLight = 1 << 5,
        // What 164 asks the scene to draw: the outline of the solution's bodies, and the legend.
        kDrawSolutionOutline = 1 << 6,
        Legend = 1 << 7,
        // The scene's text labels, redrawn when the language changes.
        LABELS = 1 << 8,
        // The results module's requests: redraw the calculators' evaluations, and draw (a plain redraw).
        CalculatorEvaluations = 1 << 9,
        DoDraw = 1 << 10,
        // Every drawing pass of the scene: the static and the animated 3D, and the UI.
        DRAW_ALL_PASSES = UpdateStatic3D | UpdateAnimated3D | UpdateUI
    }
}
