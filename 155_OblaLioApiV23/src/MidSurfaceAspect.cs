using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V20.Scripting;
using OblaLio.Geometry;
using System;

namespace OblaLio.Api.V23;

/// <summary>
/// Wraps a body that carries a thickness so add-ins can read per-face thickness and offset type.
/// </summary>
public class MidSurfaceAspect : DesignBodyAspect
{
    static MidSurfaceAspectStatic? factory;
    static MidSurfaceAspectStatic Static
    {
        get => factory ??= SingleCall.Create<MidSurfaceAspectStatic>();
    }

    /// <summary>
    /// Returns null rather than throwing when the body has no mid-surface data, so callers can
    /// probe any body.
    /// </summary>
    internal static MidSurfaceAspect? GetAspect(INominalBody subject)
    {
        if (subject is not INominalMidsurfaceBody)
            return null;
        return new MidSurfaceAspect(subject);
    }

    MidSurfaceAspect(INominalBody subject)
        : base(subject)
    {
    }

    /// <summary>
    /// Throws if the underlying body is no longer a mid-surface body when this is read.
    /// </summary>
    internal new INominalMidsurfaceBody Subject
    {
        get
        {
            var subject = base.Subject as INominalMidsurfaceBody;
            if (subject is null)
                throw new InvalidOperationException("The body is not a mid-surface body.");
            return subject;
        }
    }

    public bool TryGetFaceThickness(DesignFace desFace, out double thickness)
    {
        Argument.ObjectIsNotNull(nameof(desFace), desFace);
        var faceThickness = 0.0;
        // The out value is captured in a local because a lambda cannot assign an out parameter; it
        // is copied to thickness only on success.
        if (!Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (() => Subject.TryGetFaceThickness((INominalFace)UnwrapChild<DesignFace>(nameof(desFace), desFace), out faceThickness))))
            return TryGetHelper.Failed(out thickness);
        thickness = faceThickness;
        return true;
    }

    public MidSurfaceOffsetType OffsetType
    {
        get => MidSurfaceHelper.ToExternal(Subject.BodyOffsetType);
    }

    /// <summary>
    /// Thickness must be above zero, and a closed shape is rejected because only open surfaces take
    /// a thickness.
    /// </summary>
    public static MidSurfaceAspect Create(DesignBody desBody, double thickness)
    {
        Argument.ObjectIsNotNull(nameof(desBody), desBody);
        Argument.ValueIsPositive(nameof(thickness), thickness);
        if (desBody.Shape.IsClosed)
            throw new ArgumentException($"{nameof(desBody)} must be a surface.");
        var nomBody = DesignBody.Unwrap(nameof(desBody), desBody);
        // A body that is already a mid-surface body cannot be given a second aspect.
        if (nomBody is NominalMidsurfaceBody)
            throw new ArgumentException($"{nameof(desBody)} already has a {nameof(MidSurfaceAspect)}");
        return Static.Create(nomBody, thickness);
    }
}

internal class MidSurfaceAspectStatic : RemoteStatic
{
    public MidSurfaceAspect? Create(INominalBody nomBody, double thickness)
    {
        return Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (() => MidSurfaceAspect.GetAspect(NominalMidsurfaceBody.CreateFrom(nomBody, thickness))));
    }
}
