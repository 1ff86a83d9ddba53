/*
 * Performs the static work behind LayoutGrid: creating a grid on a drawing view and reading a
 * grid's frame and axis names into a LayoutGridExtension. One instance, made by SingleCall.Create
 * on the first use of Instance, serves every later call. Each operation runs its body through
 * Result with the access it needs.
 */
using OblaLio.Api.V9.Geometry;
using OblaLio.UserInterface;
using System;
using System.Diagnostics.CodeAnalysis;

namespace OblaLio.Api.V9
{
  internal class LayoutGridStatic : RemoteStatic
  {
    
    private static LayoutGridStatic instance;

    public static LayoutGridStatic Instance
    {
      get { return instance ?? (instance = SingleCall.Create<LayoutGridStatic>()); }
    }
    

    /// <summary>
    /// Runs under write access. The view is checked for an existing grid first, so a second grid on
    /// the same view is refused with InvalidOperationException. A failed create also throws rather
    /// than returning null. Display is then set through the wrapped grid's own property, which
    /// takes its own write path.
    /// </summary>
    public LayoutGrid Create(DrawingView parent, LayoutGridDisplay display)
    {
      return Result(Access.Write, UseThread.Any, () =>
      {
        OblaLio.Drawing.IDrawingView argInternal = DrawingView.Unwrap("parent", parent);
        if (CarGridHelper.ViewHasCarGridPresentation(argInternal))
        {
          throw new System.InvalidOperationException("The drawing view already has a layout grid.");
        }
        OblaLio.ICarGridPresentation artifactOutputInternal;
        if ((!CarGridHelper.TryCreateCarGridPresentation(false, argInternal, out artifactOutputInternal)))
        {
          throw new System.InvalidOperationException("It was not possible to create the layout grid.");
        }
        LayoutGrid artifact = LayoutGrid.Wrap(artifactOutputInternal);
        artifact.Display = display;
        return artifact;
      });
    }

    [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
    public OblaLio.Api.V9.Unsupported.LayoutGridExtension GetExtension(LayoutGrid grid)
    {
      Argument.ObjectIsNotNull("grid", grid);
      return Result(Access.Read, UseThread.Any, () =>
      {
        OblaLio.ICarGridPresentation subjectInternal = LayoutGrid.Unwrap("grid", grid);
        OblaLio.Geometry.IFrame carGridFrame = subjectInternal.CarGrid.Frame;
        return new OblaLio.Api.V9.Unsupported.LayoutGridExtension(OblaLio.Api.V9.Geometry.Point.Wrap(carGridFrame.Origin), OblaLio.Api.V9.Geometry.Direction.Wrap(carGridFrame.DirX), OblaLio.Api.V9.Geometry.Direction.Wrap(carGridFrame.DirY), OblaLio.Api.V9.Geometry.Direction.Wrap(carGridFrame.DirZ), ((subjectInternal.GetAxisName(AxisId.U))), ((subjectInternal.GetAxisName(AxisId.V))), ((subjectInternal.GetAxisName(AxisId.Z))));
      });
    }
  }
}
