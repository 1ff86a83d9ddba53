using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands.SheetMetal;
using OblaLio.SheetMetal;

using InternalSheetMetalForm = OblaLio.SheetMetal.ISheetMetalForm;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// The sheet-metal aspect of a folded sheet-metal part (IPart.SheetMetal): its features and
    /// the queries on its faces.
    /// </summary>
    public class SheetMetalAspect : PartAspect, ISheetMetalAspect
    {
        /// <summary>
        /// Null when the part is not a folded sheet metal part, so callers must check the result.
        /// </summary>
        internal static SheetMetalAspect GetAspect(OblaLio.IPart subject)
        {
            if (!SheetMetalHelper.IsFoldedSheetMetalPart(subject))
                return null;
            return new SheetMetalAspect(subject);
        }

        private SheetMetalAspect(OblaLio.IPart subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Looked up again on every access. Throws if the part no longer has sheet metal behaviour.
        /// </summary>
        private ISheetMetalBehavior Behavior
        {
            get
            {
                ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(Subject);
                if (behavior == null)
                    throw new InvalidOperationException("The part is not a sheet metal part.");
                return behavior;
            }
        }

        /// <summary>
        /// The wrappers of the part's features, through the registered creators.
        /// </summary>
        static ICollection<TWrapper> Wrap<TWrapper>(IEnumerable<IEvaluation> subjects) where TWrapper : class, IDocObject
        {
            return subjects.Select(subject => (TWrapper)DocObjectGeneral.Wrap(subject)).ToArray();
        }

        /// <summary>
        /// Junctions count as bends only when their type is Bend. Joggles and hems are added after
        /// them, so the list order is: cylindrical bends, then joggles, then hems.
        /// </summary>
        ICollection<IBend> ISheetMetalAspect.Bends
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    var bends = new List<IEvaluation>();
                    OblaLio.IPart part = Subject;
                    foreach (ISheetMetalJunction junction in part.GetChildren<ISheetMetalJunction>())
                    {
                        if (junction.Type == SheetMetalJunctionType.Bend)
                            bends.Add(junction);
                    }
                    bends.AddRange(part.GetChildren<ISheetMetalJoggle>().Cast<IEvaluation>());
                    bends.AddRange(part.GetChildren<ISheetMetalHem>().Cast<IEvaluation>());
                    return Wrap<IBend>(bends);
                });
            }
        }

        ICollection<ISheetMetalForm> ISheetMetalAspect.Forms
        {
            // Forms feature is main thread only for now
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate { return Wrap<ISheetMetalForm>(Subject.GetChildren<InternalSheetMetalForm>().Cast<IEvaluation>()); }); }
        }

        ICollection<IBead> ISheetMetalAspect.Beads
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate { return Wrap<IBead>(Subject.GetChildren<ISheetMetalBead>().Cast<IEvaluation>()); }); }
        }

        ICollection<IGusset> ISheetMetalAspect.Gussets
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate { return Wrap<IGusset>(Subject.GetChildren<ISheetMetalGusset>().Cast<IEvaluation>()); }); }
        }

        ICollection<IHemBend> ISheetMetalAspect.Hems
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate { return Wrap<IHemBend>(Subject.GetChildren<ISheetMetalHem>().Cast<IEvaluation>()); }); }
        }

        ICollection<IMarker> ISheetMetalAspect.Markers
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate { return Wrap<IMarker>(Subject.GetChildren<ISheetMetalMarker>().Cast<IEvaluation>()); }); }
        }

        ICollection<ICrossBreak> ISheetMetalAspect.CrossBreaks
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Wrap<ICrossBreak>(Subject.GetChildren<ISheetMetalCrossBreak>().Cast<IEvaluation>()); }); }
        }

        ICollection<ISheetMetalCorner> ISheetMetalAspect.Corners
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Wrap<ISheetMetalCorner>(Subject.GetChildren<ISheetMetalCornerRelief>().Cast<IEvaluation>()); }); }
        }

        /// <summary>
        /// The checks run in a fixed order and the first match wins: bend junction, joggle, hem,
        /// form. A face that matches none gives null rather than an exception.
        /// </summary>
        ISheetMetalFeature ISheetMetalAspect.GetFeature(IDesignFace desFace)
        {
            Argument.ObjectIsNotNull("desFace", desFace);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
            {
                var face = (INominalFace)UnwrapChild("desFace", desFace);

                ISheetMetalJunction junction;
                if (SheetMetalHelper.TryGetJunction(face, out junction, true) && junction.Type == SheetMetalJunctionType.Bend)
                    return (ISheetMetalFeature)DocObjectGeneral.Wrap(junction);

                ISheetMetalJoggle joggle = SheetMetalJoggle.GetJoggle(face);
                if (joggle != null)
                    return (ISheetMetalFeature)DocObjectGeneral.Wrap(joggle);

                ISheetMetalHem hem;
                if (SheetMetalObject.TryGetSheetMetalObject(face, out hem))
                    return (ISheetMetalFeature)DocObjectGeneral.Wrap(hem);

                InternalSheetMetalForm form;
                if (SheetMetalObject.TryGetSheetMetalObject(face, out form))
                    return (ISheetMetalFeature)DocObjectGeneral.Wrap(form);

                return null;
            });
        }

        /// <summary>
        /// The opposite face is searched at an offset of the current thickness, so it follows
        /// whatever thickness is set when the call is made.
        /// </summary>
        IDesignFace ISheetMetalAspect.GetOppositeFace(IDesignFace desFace)
        {
            Argument.ObjectIsNotNull("desFace", desFace);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
            {
                var face = (INominalFace)UnwrapChild("desFace", desFace);
                INominalFace oppositeFace = OffsetRelationshipHelper.FindNearestThicknessRelationshipFace(face, Behavior.Thickness);
                return DesignFaceGeneral.Wrap(oppositeFace);
            });
        }

        /// <summary>
        /// Turns the note into sheet-metal lettering on the face under it. On failure, substrate
        /// is left at its default value and false is returned; no exception is thrown.
        /// </summary>
        bool ISheetMetalAspect.TryApplyNote(INote note, Lettering type, out IDesignFace substrate)
        {
            Argument.ObjectIsNotNull("note", note);

            IDesignFace substrateResult = null;
            // The substrate is captured from the delegate into a local variable, because an out
            // parameter cannot be assigned inside an anonymous method.
            if (RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate
            {
                INominalFace newSubstrate;
                OblaLio.IComponent stringFace;
                if (!CreateSheetMetalTextCommand.TryConvertNote(UnwrapChild("note", note), type.ToInternal(), out newSubstrate, out stringFace))
                    return false;
                substrateResult = DesignFaceGeneral.Wrap(newSubstrate);
                return true;
            }))
            {
                substrate = substrateResult;
                return true;
            }
            return TryGetHelper.Failed(out substrate);
        }

        ICollection<ILightweightNote> ISheetMetalAspect.LightweightNotes
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    return Wrap<ILightweightNote>(SheetMetalText.GetSheetMetalText(Subject).OfType<ISheetMetalText>().Cast<IEvaluation>());
                });
            }
        }
    }
}
