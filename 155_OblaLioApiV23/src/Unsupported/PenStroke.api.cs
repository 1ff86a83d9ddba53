using System.Collections.Generic;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Unsupported;
using OblaLio.UserInterface;
using OblaLio.Sketch;

namespace OblaLio.Api.V23.Unsupported
{
  internal partial class PenStrokeGeneral
  {
    /// <summary>
    /// Gets the defining points of the pen stroke.
    /// </summary>
    public IList<Point> Points
    {
      get
      {
        return RemoteObject.Result<IList<Point>>
        (RemoteObject.Access.Read, RemoteObject.UseThread.Any,
          delegate()
          {
            // Wraps the points of the unwrapped subject into API points on each access; no cached
            // list is returned.
            return Point.Wrap(Subject.Points);
          });
      }
    }

    ///<summary>
    /// Transforms the document object in place by the specified transformation matrix. 
    /// For more information about transformation matrices, 
    /// see the overview for Matrix.
    ///</summary >
    ///<param name="trans">The transformation to be applied to the object.</param >
    public void Transform( Matrix trans )
    {
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
        delegate()
        {
          Subject.Transform(Matrix.Unwrap("trans", trans));
        });
    }

    ///<summary>
    /// Scales the object by the given scale factors about a reference frame. 
    /// The scale factors should be positive and the frame should be right handed.
    ///</summary >
    ///<param name="frame">The reference frame about which to scale the object.</param >
    ///<param name="scaleX">The factor to scale the object 
    /// along the x-axis of the reference frame.</param >
    ///<param name="scaleY">The factor to scale the object 
    /// along the y-axis of the reference frame.</param >
    ///<param name="scaleZ">The factor to scale the object 
    /// along the z-axis of the reference frame.</param >
    public void Scale( Frame frame, double scaleX, double scaleY, double scaleZ )
    {
      // All three factors are checked before the write is queued, so a non-positive factor throws
      // before the subject changes.
      Argument.LengthIsPositive("scaleX", scaleX);
      Argument.LengthIsPositive("scaleY", scaleY);
      Argument.LengthIsPositive("scaleZ", scaleZ);

      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
        delegate()
        {
          // Frame and factors are combined into one non-uniform scale applied in a single write.
          Subject.Scale(
            new OblaLio.Geometry.NonUniformScale(Frame.Unwrap("frame", frame),
            new OblaLio.Geometry.Vector(scaleX, scaleY, scaleZ)));
        });
    }

    #region Visibility
    /// <summary>
    /// Explicit implementation so visibility code can reach the master through the layer-owning
    /// interface.
    /// </summary>
    IHasLayer IHasVisibility.Master
    {
      get
      {
        return Master;
      }
    }
    /// <summary>
    /// Gets whether the item is visible for the specified context. <see langword="null" /> indicates inherited visibility is used.
    /// </summary>
    public bool? GetVisibility(IAppearanceContext context)
    {
      // Null means the visibility is inherited, not set on this item.
      return RemoteObject.Result<bool?>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
        delegate()
        {
          return VisibilityHelper.GetVisible(Subject, context);
        });
    }

    /// <summary>
    /// Sets whether the item is visible for the specified context. <see langword="null"/> indicates inherited visibility should be used.
    /// </summary>
    public void SetVisibility(IAppearanceContext context, bool? visible)
    {
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
        delegate()
        {
          VisibilityHelper.SetVisible(Subject, context, visible);
        });
    }

    /// <summary>
    /// Gets whether the item is visible for the specified context.
    /// </summary>
    public bool IsVisible(IAppearanceContext context)
    {
      // Unlike GetVisibility, this resolves inheritance and always returns a definite value.
      return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
        delegate()
        {
          return VisibilityHelper.IsVisible(Subject, context);
        });
    }
    #endregion
  }
}
