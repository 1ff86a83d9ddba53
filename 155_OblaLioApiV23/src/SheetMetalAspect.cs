using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.SheetMetal;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Exposes the sheet-metal properties and features of one part. Each member wraps its work in a
    /// RemoteObject call: reads may run on any thread, while model-changing commands are sent to
    /// the main thread.
    /// </summary>
    public class SheetMetalAspect : PartAspect, ISheetMetalAspect
    {
        internal static SheetMetalAspect GetAspect(global::OblaLio.IPart subject)
        {
            // do not perform a remote call for initial check
            if (!SheetMetalHelper.IsFoldedSheetMetalPart(subject))
                return null;
            return new SheetMetalAspect(subject);
        }

        SheetMetalAspect(global::OblaLio.IPart subject) : base(subject)
        {
        }

        ISheetMetalBehavior Behavior
        {
            get
            {
                // The behavior is looked up again on every access, so a part whose sheet-metal
                // status was removed (see Delete) fails here with a clear message.
                var behavior = SheetMetalBehavior.GetBehavior(Subject);
                if (behavior == null)
                    throw new InvalidOperationException("The part is not a sheet metal part.");
                return behavior;
            }
        }

        public double Thickness
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    delegate
                    {
                        return Behavior.Thickness;
                    });
            }
            set
            {
                // As V19's: zero and negative thicknesses are rejected before any remote call is made.
                Argument.LengthIsPositive("value", value);

                RemoteObject.Execute(RemoteObject.Access.Write,
                    RemoteObject.UseThread.Main,
                    delegate
                    {
                        ExecuteCommand(new ModifySheetMetalPropertiesCommand(InteractionWindow.ActiveWindow, Subject,
                            new ModifySheetMetalPropertiesCommand.Parameters
                            {
                                Thickness = value
                            }));
                    });
            }
        }

        public ValueDefinition InnerRadiusDefinition
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    delegate
                    {
                        return new ValueDefinition(Behavior.InnerRadiusDefinition);
                    });
            }
            set
            {
                Argument.LengthIsPositive("value", value.Value);

                RemoteObject.Execute(RemoteObject.Access.Write,
                    RemoteObject.UseThread.Main,
                    delegate
                    {
                        ExecuteCommand(new ModifySheetMetalPropertiesCommand(InteractionWindow.ActiveWindow, Subject,
                            new ModifySheetMetalPropertiesCommand.Parameters
                            {
                                InnerRadius = value.Subject
                            }));
                    });
            }
        }

        public double KFactor
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    delegate
                    {
                        return Behavior.KFactor;
                    });
            }
            set
            {
                // As V19's: the bounds are inclusive, 0.25 and 0.5 are accepted.
                if (!(0.25 <= value && value <= 0.5))
                    throw new ArgumentOutOfRangeException("value", "KFactor must be between 0.25 and 0.5.");

                RemoteObject.Execute(RemoteObject.Access.Write,
                    RemoteObject.UseThread.Main,
                    delegate
                    {
                        ExecuteCommand(new ModifySheetMetalPropertiesCommand(InteractionWindow.ActiveWindow, Subject,
                            new ModifySheetMetalPropertiesCommand.Parameters
                            {
                                KFactor = value
                            }));
                    });
            }
        }

        /// <summary>
        /// The explicit interface members return array copies of the typed collections, so callers
        /// get a snapshot rather than a live view.
        /// </summary>
        ICollection<IBend> ISheetMetalAspect.Bends
        {
            get
            {
                return CollectionHelper.ToArray(Bends);
            }
        }

        public ICollection<Bend> Bends
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    delegate
                    {
                        // Collection order is bend-type junctions first, then joggles, then hems.
                        // Hems therefore appear both here and in Hems.
                        LazyList<Bend> results = default(LazyList<Bend>);

                        global::OblaLio.IPart sheetMetalPart = Subject;

                        foreach (var junction in sheetMetalPart.GetChildren<ISheetMetalJunction>())
                        {
                            // Junctions of any other type, such as rips, are not reported as
                            // bends.
                            if (junction.Type == SheetMetalJunctionType.Bend)
                            {
                                results.Add(Bend.Wrap(junction));
                            }
                        }

                        foreach (var joggle in sheetMetalPart.GetChildren<ISheetMetalJoggle>())
                        {
                            results.Add(Bend.Wrap(joggle));
                        }

                        foreach (var hem in sheetMetalPart.GetChildren<ISheetMetalHem>())
                        {
                            results.Add(Bend.Wrap(hem));
                        }

                        return results.List;
                    });
            }
        }

        ICollection<ISheetMetalForm> ISheetMetalAspect.Forms
        {
            get
            {
                return CollectionHelper.ToArray(Forms);
            }
        }

        public ICollection<SheetMetalForm> Forms
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    delegate
                    {
                        return SheetMetalForm.Wrap(Subject.GetChildren<global::OblaLio.SheetMetal.ISheetMetalForm>());
                    });
            }
        }

        ICollection<IBead> ISheetMetalAspect.Beads
        {
            get
            {
                return CollectionHelper.ToArray(Beads);
            }
        }

        public ICollection<Bead> Beads
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    delegate
                    {
                        return CollectionHelper.ToArray(Subject.GetChildren<global::OblaLio.SheetMetal.ISheetMetalBead>(), subject => (Bead) DocObject.Wrap(subject));
                    });
            }
        }

        ICollection<IGusset> ISheetMetalAspect.Gussets
        {
            get
            {
                return CollectionHelper.ToArray(Gussets);
            }
        }

        public ICollection<Gusset> Gussets
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    delegate
                    {
                        return CollectionHelper.ToArray(Subject.GetChildren<ISheetMetalGusset>(), subject => (Gusset) DocObject.Wrap(subject));
                    });
            }
        }

        ICollection<IHemBend> ISheetMetalAspect.Hems
        {
            get
            {
                return CollectionHelper.ToArray(Hems);
            }
        }

        public ICollection<HemBend> Hems
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    delegate
                    {
                        return CollectionHelper.ToArray(Subject.GetChildren<ISheetMetalHem>(), subject => (HemBend) DocObject.Wrap(subject));
                    });
            }
        }

        ICollection<IMarker> ISheetMetalAspect.Markers
        {
            get
            {
                return CollectionHelper.ToArray(Markers);
            }
        }

        public ICollection<Marker> Markers
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    delegate
                    {
                        return CollectionHelper.ToArray(Subject.GetChildren<ISheetMetalMarker>(), subject => (Marker) DocObject.Wrap(subject));
                    });
            }
        }

        ICollection<ICrossBreak> ISheetMetalAspect.CrossBreaks
        {
            get
            {
                return CollectionHelper.ToArray(CrossBreaks);
            }
        }

        public ICollection<CrossBreak> CrossBreaks
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    delegate
                    {
                        return CollectionHelper.ToArray(Subject.GetChildren<ISheetMetalCrossBreak>(), subject => (CrossBreak) DocObject.Wrap(subject));
                    });
            }
        }

        ICollection<ISheetMetalCorner> ISheetMetalAspect.Corners
        {
            get
            {
                return CollectionHelper.ToArray(Corners);
            }
        }

        public ICollection<SheetMetalCorner> Corners
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    delegate
                    {
                        return SheetMetalCorner.Wrap(Subject.GetChildren<ISheetMetalCornerRelief>());
                    });
            }
        }

        ISheetMetalFeature ISheetMetalAspect.GetFeature(IDesignFace desFace)
        {
            return GetFeature((DesignFace) desFace);
        }

        public SheetMetalFeature GetFeature(DesignFace desFace)
        {
            Argument.ObjectIsNotNull("desFace", desFace);

            // The checks run in a fixed order and the first match wins: bend junction, joggle,
            // hem, form. A face that matches none gives null rather than an exception.
            return RemoteObject.Result<SheetMetalFeature>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                delegate
                {
                    var face = UnwrapChild("desFace", desFace);

                    global::OblaLio.SheetMetal.ISheetMetalJunction junction;
                    if (SheetMetalHelper.TryGetJunction(face, out junction, true) &&
                        junction.Type == SheetMetalJunctionType.Bend)
                    {
                        return Bend.Wrap(junction);
                    }

                    var joggle = global::OblaLio.SheetMetal.SheetMetalJoggle.GetJoggle((INominalFace) face);
                    if (joggle != null)
                    {
                        return JoggleBend.Wrap(joggle);
                    }

                    global::OblaLio.SheetMetal.ISheetMetalHem hem;
                    if (global::OblaLio.SheetMetal.SheetMetalObject.TryGetSheetMetalObject(
                        (INominalFace) face, out hem))
                    {
                        return HemBend.Wrap(hem);
                    }

                    global::OblaLio.SheetMetal.ISheetMetalForm form;
                    if (global::OblaLio.SheetMetal.SheetMetalObject.TryGetSheetMetalObject(
                        (INominalFace) face, out form))
                    {
                        return SheetMetalForm.Wrap(form);
                    }
                    return null;
                });
        }

        IDesignFace ISheetMetalAspect.GetOppositeFace(IDesignFace desFace)
        {
            return GetOppositeFace((DesignFace) desFace);
        }

        public DesignFace GetOppositeFace(DesignFace desFace)
        {
            Argument.ObjectIsNotNull("desFace", desFace);

            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                delegate
                {
                    var face = (INominalFace) UnwrapChild("desFace", desFace);

                    // The opposite face is searched at an offset of the current thickness, so it
                    // follows whatever thickness is set when the call is made.
                    INominalFace oppositeFace = OffsetRelationshipHelper.FindNearestThicknessRelationshipFace(
                        face,
                        Behavior.Thickness);

                    return DesignFace.Wrap(oppositeFace);
                });
        }

        bool ISheetMetalAspect.TryApplyNote(INote note, Lettering type, out IDesignFace substrate)
        {
            DesignFace localSubstrate;
            if (!TryApplyNote((Note) note, type, out localSubstrate))
                return TryGetHelper.Failed(out substrate);
            substrate = localSubstrate;
            return true;
        }

        public bool TryApplyNote(Note note, Lettering type, out DesignFace substrate)
        {
            Argument.ObjectIsNotNull("note", note);

            DesignFace substrateResult = null;
            // The substrate is captured from the delegate into a local variable, because an out
            // parameter cannot be assigned inside an anonymous method.
            if (RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main,
                delegate
                {
                    INominalFace newSubstrate;
                    global::OblaLio.IComponent stringFace;
                    // On failure, substrate is left at its default value through TryGetHelper and
                    // false is returned; no exception is thrown.
                    if (!CreateSheetMetalTextCommand.TryConvertNote(UnwrapChild("note", note), type.ToInternal(),
                        out newSubstrate, out stringFace))
                    {
                        return false;
                    }
                    substrateResult = DesignFace.Wrap(newSubstrate);
                    return true;
                }))
            {
                substrate = substrateResult;
                return true;
            }

            return TryGetHelper.Failed(out substrate);
        }


        public ICollection<ILightweightNote> LightweightNotes
        {
            get
            {
                var texts = SheetMetalText.GetSheetMetalText(Subject).OfType<ISheetMetalText>().ToList();
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    delegate
                    {
                        return CollectionHelper.ToArray(texts, text => (ILightweightNote) DocObjectGeneral.Wrap(text));
                    });
            }
        }
    }
}
