/*
 * Exposes a folded sheet metal part through the public API: its thickness, inner radius, K-factor
 * and bend table, its bends, forms, beads, gussets, hems, markers, cross breaks and corners, and
 * operations that unfold the part or create bends, rips, beads, joggles, markers and hems. Each
 * member checks its arguments on the caller's thread and then hands the work to
 * RemoteObject.Result or RemoteObject.Execute, with read or write access and either any thread or
 * the main thread. Inside that delegate, wrapped API objects are unwrapped to their internal
 * counterparts, an internal helper or command runs, and the result is wrapped again. Every query
 * goes back to the live part, through Subject or the Behavior property, so no state is cached
 * between calls.
 */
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

namespace OblaLio.Api.V19
{
    public class SheetMetalAspect : PartAspect, ISheetMetalAspect
    {
        /// <summary>
        /// Factory for the aspect: returns null for a part that is not a folded sheet metal part,
        /// so callers must check the result rather than expect an exception.
        /// </summary>
        internal static SheetMetalAspect GetAspect(global::OblaLio.IPart subject)
        {
            // do not perform a remote call for initial check
            if (!SheetMetalHelper.IsFoldedSheetMetalPart(subject))
                return null;
            return new SheetMetalAspect(subject);
        }

        /// <summary>
        /// Private so that instances only come from GetAspect, after the folded sheet metal check
        /// has passed.
        /// </summary>
        SheetMetalAspect(global::OblaLio.IPart subject) : base(subject)
        {
        }

        /// <summary>
        /// Looked up again on every access, so it reflects the part's current state; it throws
        /// InvalidOperationException once the part no longer has sheet metal behavior, for example
        /// after Delete has run.
        /// </summary>
        ISheetMetalBehavior Behavior
        {
            get
            {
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
                // Validation runs before the remote call, so a non-positive thickness throws
                // without dispatching anything to the main thread.
                Argument.LengthIsPositive("value", value);

                RemoteObject.Execute(RemoteObject.Access.Write,
                    RemoteObject.UseThread.Main,
                    delegate
                    {
                        // The change goes through ModifySheetMetalPropertiesCommand against the
                        // active window rather than writing Behavior directly; only Thickness is
                        // set in the parameters.
                        ExecuteCommand(new ModifySheetMetalPropertiesCommand(InteractionWindow.ActiveWindow, Subject,
                            new ModifySheetMetalPropertiesCommand.Parameters
                            {
                                Thickness = value
                            }));
                    });
            }
        }

        /// <summary>
        /// The getter wraps the behavior's definition in a new ValueDefinition on each read, so two
        /// reads give two distinct wrapper objects.
        /// </summary>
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
                // Only the numeric Value is range-checked, but the internal definition held in
                // Subject is what is passed to the command.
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

        /// <summary>
        /// Read-only here; the radius can only be changed through InnerRadiusDefinition.
        /// </summary>
        public double InnerRadius
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    delegate
                    {
                        return Behavior.InnerRadius;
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
                // Both limits are inclusive, so 0.25 and 0.5 are accepted while 0.6 throws. NaN
                // also throws, because every comparison with NaN is false.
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
        /// The explicit interface members rerun the public query and copy its result into an array
        /// typed as the interface elements, so each access queries the part again.
        /// </summary>
        ICollection<IBend> ISheetMetalAspect.Bends
        {
            get
            {
                return CollectionHelper.ToArray(Bends);
            }
        }

        /// <summary>
        /// Gathers three kinds of children into one collection: junctions of type Bend, every
        /// joggle, and every hem. Hems therefore appear both here and in Hems.
        /// </summary>
        public ICollection<Bend> Bends
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    delegate
                    {
                        LazyList<Bend> results = default(LazyList<Bend>);

                        global::OblaLio.IPart sheetMetalPart = Subject;

                        foreach (var junction in sheetMetalPart.GetChildren<ISheetMetalJunction>())
                        {
                            // Junctions of any other type, such as rips, are skipped.
                            if (junction.Type == SheetMetalJunctionType.Bend)
                            {
                                results.Add(Bend.Wrap(junction));
                            }
                        }

                        // Joggles and hems are added after the bend junctions, so the result keeps
                        // that grouping: bends first, then joggles, then hems.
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
                        return Bead.Wrap(Subject.GetChildren<global::OblaLio.SheetMetal.ISheetMetalBead>());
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
                        return Gusset.Wrap(Subject.GetChildren<ISheetMetalGusset>());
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
                        return HemBend.Wrap(Subject.GetChildren<ISheetMetalHem>());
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
                        return Marker.Wrap(Subject.GetChildren<ISheetMetalMarker>());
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
                        return CrossBreak.Wrap(Subject.GetChildren<ISheetMetalCrossBreak>());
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
                        // The corners are built from the part's corner relief children.
                        return SheetMetalCorner.Wrap(Subject.GetChildren<ISheetMetalCornerRelief>());
                    });
            }
        }

        ISheetMetalFeature ISheetMetalAspect.GetFeature(IDesignFace desFace)
        {
            // Casts to the concrete DesignFace, so an IDesignFace from another implementation
            // throws InvalidCastException.
            return GetFeature((DesignFace) desFace);
        }

        /// <summary>
        /// Returns the feature that owns the face. Candidates are tried in a fixed order: a bend
        /// junction, then a joggle, then a hem, then a form; the first match wins, and null is
        /// returned when none of them matches.
        /// </summary>
        public SheetMetalFeature GetFeature(DesignFace desFace)
        {
            Argument.ObjectIsNotNull("desFace", desFace);

            return RemoteObject.Result<SheetMetalFeature>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                delegate
                {
                    var face = UnwrapChild("desFace", desFace);

                    global::OblaLio.SheetMetal.ISheetMetalJunction junction;
                    // The face must belong to a junction of type Bend; a face on a rip junction
                    // falls through to the joggle, hem and form checks.
                    if (SheetMetalHelper.TryGetJunction(face, out junction, true) &&
                        junction.Type == SheetMetalJunctionType.Bend)
                    {
                        return Bend.Wrap(junction);
                    }

                    // The face is cast to INominalFace for these lookups, which assumes
                    // UnwrapChild returns a nominal face.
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

        /// <summary>
        /// Finds the face across the sheet, meaning the nearest face related to this one by an
        /// offset equal to the current thickness.
        /// </summary>
        public DesignFace GetOppositeFace(DesignFace desFace)
        {
            Argument.ObjectIsNotNull("desFace", desFace);

            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                delegate
                {
                    var face = (INominalFace)UnwrapChild("desFace", desFace);

                    // The thickness is read inside the same remote call, so the search uses the
                    // value that holds at that moment.
                    INominalFace oppositeFace = OffsetRelationshipHelper.FindNearestThicknessRelationshipFace(
                        face,
                        Behavior.Thickness);

                    return DesignFace.Wrap(oppositeFace);
                });
        }

        bool ISheetMetalAspect.TryApplyNote(INote note, Lettering type, out IDesignFace substrate)
        {
            DesignFace localSubstrate;
            // A separate local is needed because an out DesignFace parameter cannot accept an
            // IDesignFace variable; on failure, TryGetHelper.Failed assigns the out value and
            // returns false.
            if (!TryApplyNote((Note) note, type, out localSubstrate))
                return TryGetHelper.Failed(out substrate);
            substrate = localSubstrate;
            return true;
        }

        /// <summary>
        /// Converts a note into sheet metal text. On success it returns true and sets substrate to
        /// the face that now carries the text; when the conversion fails it returns false.
        /// </summary>
        public bool TryApplyNote(Note note, Lettering type, out DesignFace substrate)
        {
            Argument.ObjectIsNotNull("note", note);

            // Out parameters cannot be used inside an anonymous method, so the delegate writes to
            // this captured local, which is copied to substrate only after the call returns true.
            DesignFace substrateResult = null;
            if (RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main,
                delegate
                {
                    INominalFace newSubstrate;
                    global::OblaLio.IComponent stringFace;
                    // The created string face is returned by the conversion but not used here.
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
                // The text objects are collected before the remote call, and only the wrapping of
                // them runs inside it.
                var texts = SheetMetalText.GetSheetMetalText(Subject).OfType<ISheetMetalText>().ToList();
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    delegate
                    {
                        return LightweightNoteGeneral.Wrap(texts);
                    });
            }
        }

        public string BendTable
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    delegate
                    {
                        var bendTable = Behavior.BendTable;
                        // An empty internal bend table name is reported as null, so callers only
                        // need to test for null.
                        return !string.IsNullOrEmpty(bendTable) ? bendTable : null;
                    });
            }
            set
            {
                // Null is allowed and passes these checks; any other value must be non-empty and
                // must have no leading or trailing white space.
                if (value != null)
                {
                    Argument.StringIsNotEmpty("value", value);
                    Argument.StringIsNotTrimmable("value", value);
                }

                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                    delegate
                    {
                        // Whether the table exists is checked inside the remote call against
                        // BendTableDB, so an unknown name throws ArgumentException and leaves the
                        // current table unchanged.
                        if (value != null && BendTableDB.GetBendTable(value) == null)
                            throw new ArgumentException("Bend table does not exist.");

                        // Unlike the other setters, this one writes to Behavior directly instead
                        // of running a command.
                        Behavior.BendTable = value;
                    });
            }
        }

        /// <summary>
        /// Runs the unfold command, which produces a new part, and returns the face of that flat
        /// part that corresponds to the anchor face, or null when none is found.
        /// </summary>
        public DesignFace Unfold(DesignFace anchorFace)
        {
            Argument.ObjectIsNotNull("anchorFace", anchorFace);

            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main,
                delegate
                {
                    CreateSheetMetalUnfoldedPartCommand command =
                        new CreateSheetMetalUnfoldedPartCommand(InteractionWindow.ActiveWindow,
                            Subject,
                            UnwrapChild("anchorFace", anchorFace));
                    ExecuteCommand(command);

                    // The unfold information is read from the new part the command created, not
                    // from Subject.
                    var unfoldInfo = SheetMetalUnfoldInfo.GetUnfoldInfo(command.NewPart);

                    INominalFace unfoldedFace;
                    // An anchor face can map to several unfolded faces; only the first one is
                    // returned.
                    if (unfoldInfo.GetUnfoldedNominalFaces(unfoldInfo.UnfoldAnchorFace).TryGetFirstMember(out unfoldedFace))
                    {
                        return DesignFace.Wrap(unfoldedFace);
                    }

                    return null;
                });
        }

        /// <summary>
        /// Clears the sheet metal flag on the part through the session's command execution;
        /// afterwards Behavior throws on this aspect.
        /// </summary>
        public void Delete()
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main,
                delegate
                {
                    global::OblaLio.UserInterface.Session.Current.ExecuteCommand(
                        new SetPartSheetMetalCommand(Subject, false));
                });
        }

        /// <summary>
        /// Creates cylindrical bends on a face at an anchor point and returns a map from each
        /// caller-supplied specification to the bend created for it.
        /// </summary>
        public IDictionary<BendSpecification, CylindricalBend> CreateBends(DesignFace face, global::OblaLio.Api.V19.Geometry.Point anchorPoint, ICollection<BendSpecification> bendSpecs, ICollection<DesignCurve> desCurvesToMove)
        {
            Argument.ObjectIsNotNull("face", face);
            Argument.ObjectIsNotNull("bendSpecs", bendSpecs);
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main,
                delegate
                {
                    var targetFace = DesignFace.Unwrap("face", face);
                    var location = global::OblaLio.Api.V19.Geometry.Point.Unwrap("anchorPoint", anchorPoint);
                    // Maps each internal specification back to the caller's object, so the result
                    // can be keyed by what the caller passed. If two caller specifications unwrap
                    // to equal internal keys, the later one replaces the earlier and only one bend
                    // is reported for them.
                    var map = new Dictionary<global::OblaLio.Commands.SheetMetal.BendSpecification, BendSpecification>(bendSpecs.Count);
                    foreach (var bendSpec in bendSpecs)
                    {
                        map[bendSpec.Unwrap("bendSpecs")] = bendSpec;
                    }
                    ICollection<ISketchCurve> curves;
                    // When no curves are given, every sketch curve of the part whose trimmed curve
                    // lies on the target face's modeler face is used instead.
                    if (desCurvesToMove != null)
                    {
                        curves = DesignCurve.Unwrap("desCurvesToMove", desCurvesToMove);
                    }
                    else
                    {
                        IFace targetModelerFace = targetFace.ModelerFace;
                        curves = DesignCurveHelper.WalkSketchCurves(Subject)
                            .Where(sketchCurve => targetModelerFace.ContainsCurve(sketchCurve.TrimmedCurve, false))
                            .ToArray();
                    }
                    var junctions = BendUpSheetMetalCommand.CreateBends(targetFace, location, map.Keys, curves, true);
                    // A null result from the bend command is reported as Error.OperationFailed
                    // rather than as an empty map.
                    if (junctions == null)
                        throw Error.OperationFailed;

                    var result = new Dictionary<BendSpecification, CylindricalBend>(bendSpecs.Count);
                    foreach (var pair in junctions)
                    {
                        // The command's keys are internal specifications, which are translated
                        // back through map; each value is cast to ISheetMetalJunction before it is
                        // wrapped.
                        result[map[pair.Key]] = CylindricalBend.Wrap((ISheetMetalJunction)pair.Value);
                    }
                    return result;
                });
        }

        /// <summary>
        /// Creates cylindrical bends along the given crease edges, with rip-only bend relief and
        /// the given inner radius, which may be zero.
        /// </summary>
        public ICollection<CylindricalBend> CreateMissingBends(ICollection<DesignEdge> creaseEdges, double innerRadius)
        {
            Argument.ObjectIsNotNull("creaseEdges", creaseEdges);
            Argument.LengthIsNotNegative("innerRadius", innerRadius);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                delegate
                {
                    var edges = DesignEdge.Unwrap("desEdges", creaseEdges);
                    var junctions = CreateSheetMetalJunctionCommand.CreateCylindricalBends(Behavior, edges,
                        SheetMetalBendReliefType.RipsOnly,
                        innerRadius);
                    return CylindricalBend.Wrap(junctions);
                });
        }

        /// <summary>
        /// Creates rip junctions along the crease edges, with no bend relief, at the part's current
        /// inner radius, and returns the faces of all those junctions.
        /// </summary>
        public ICollection<DesignFace> CreateRips(ICollection<DesignEdge> creaseEdges)
        {
            Argument.ObjectIsNotNull("creaseEdges", creaseEdges);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                delegate
                {
                    var edges = DesignEdge.Unwrap("desEdges", creaseEdges);
                    var junctions = CreateSheetMetalJunctionCommand.CreateSheetMetalJunctions(Behavior, edges,
                        SheetMetalJunctionType.Rip,
                        SheetMetalBendReliefType.None, Behavior.InnerRadius);

                    // A set is used, so a face shared by several new junctions is returned only
                    // once.
                    var list = new Set<INominalFace>();
                    foreach (var junction in junctions)
                    {
                        list.AddRange(junction.Faces);
                    }
                    return DesignFace.Wrap((ICollection<INominalFace>) list);
                });
        }

        /// <summary>
        /// Hands the bend faces to the repair routine and wraps whatever bends it produces as axial
        /// bends.
        /// </summary>
        public ICollection<AxialBend> RepairBends(ICollection<DesignFace> bendFaces)
        {
            Argument.ObjectIsNotNull("bendFaces", bendFaces);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                delegate
                {
                    var faces = DesignFace.Unwrap("bendFaces", bendFaces);
                    var newBends = CreateSheetMetalJunctionCommand.RepairBends(Behavior, faces);
                    return AxialBend.Wrap(newBends);
                });
        }

        public ICollection<DesignEdge> GetCreaseEdges(DesignBody desBody)
        {
            Argument.ObjectIsNotNull("desBody", desBody);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                delegate
                {
                    var body = (INominalBody)UnwrapChild("desBody", desBody);
                    // A body from another part is rejected, because its edges would not be crease
                    // edges of this part.
                    if (body.Parent != Subject)
                        throw new ArgumentException("The design body does not belong to this sheet metal part.",
                            "desBody");

                    // The hard edges of the body are returned; these are the edges that
                    // CreateMissingBends and CreateRips accept.
                    var edges = SheetMetalHelper.GetHardEdges(body);
                    return DesignEdge.Wrap(edges);
                });
        }

        /// <summary>
        /// Creates one partial bead on a sheet face that follows the given path curves.
        /// </summary>
        public Bead CreateInternalBead(DesignFace substrate, ICollection<global::OblaLio.Api.V19.Geometry.ITrimmedCurve> path, double beadRadius, double edgeRadius)
        {
            Argument.ObjectIsNotNull("substrate", substrate);
            Argument.ObjectIsNotNull("path", path);
            Argument.LengthIsPositive("beadRadius", beadRadius);
            Argument.LengthIsPositive("edgeRadius", edgeRadius);

            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main,
                delegate
                {
                    var face = UnwrapSubstrateFace("substrate", substrate);
                    // Every curve in the path goes under the same substrate face, each with the
                    // shortest bead direction, so all of them describe one bead.
                    var dict = new MultiValueDictionary<INominalFace, global::OblaLio.Commands.SheetMetal.BeadCurve>();
                    foreach (var curve in global::OblaLio.Api.V19.Geometry.TrimmedCurve.Unwrap("path", path))
                    {
                        dict.Add(face, new global::OblaLio.Commands.SheetMetal.BeadCurve
                        {
                            Direction = BeadDirection.Shortest,
                            Path = curve
                        });
                    }

                    // The bead radius is passed twice, for both radius parameters of the command,
                    // so the bead's profile is symmetric.
                    var partialBeads = CreateSheetMetalBeadCommand.CreatePartialBeads(face.GetParent<global::OblaLio.Part>(), dict,
                        beadRadius, beadRadius,
                        edgeRadius);

                    global::OblaLio.SheetMetal.ISheetMetalBead result;
                    // The call fails with Error.OperationFailed unless exactly one bead comes out
                    // of the command.
                    if (!partialBeads.TryGetSingleMember(out result))
                        throw Error.OperationFailed;
                    return Bead.Wrap(result);
                });
        }

        /// <summary>
        /// Creates a full bead on a sheet face that passes through a point in a given direction.
        /// </summary>
        public Bead CreatePartitionBead(DesignFace substrate, global::OblaLio.Api.V19.Geometry.Point pointInFace, global::OblaLio.Api.V19.Geometry.Direction dir, double beadRadius,
            double edgeRadius)
        {
            Argument.ObjectIsNotNull("substrate", substrate);
            Argument.LengthIsPositive("beadRadius", beadRadius);
            Argument.LengthIsPositive("edgeRadius", edgeRadius);
            Argument.DirectionIsNotZero("dir", dir);

            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main,
                delegate
                {
                    var face = UnwrapSubstrateFace("substrate", substrate);
                    var point = global::OblaLio.Api.V19.Geometry.Point.Unwrap("pointInFace", pointInFace);
                    var direction = global::OblaLio.Api.V19.Geometry.Direction.Unwrap("dir", dir);
                    // The seed path is a tiny segment centred on the point: it runs 2 times
                    // LengthAccuracy along dir on each side, so its total length is 4 times
                    // LengthAccuracy, and dir's length scales it. Creating a full bead rather than
                    // a partial one is what turns this seed into a bead that divides the face.
                    var length = 2 * Accuracy.LengthAccuracy * direction;
                    global::OblaLio.Geometry.ITrimmedCurve line = new global::OblaLio.Geometry.LineSegment(point - length, point + length);

                    var dict = new MultiValueDictionary<INominalFace, global::OblaLio.Commands.SheetMetal.BeadCurve>
                    {
                        {
                            face,
                            new global::OblaLio.Commands.SheetMetal.BeadCurve
                            {
                                Direction = BeadDirection.Shortest,
                                Path = line
                            }
                        }
                    };

                    var fullBead = CreateSheetMetalBeadCommand.CreateFullBeads(face.GetParent<global::OblaLio.Part>(), dict,
                        beadRadius, beadRadius,
                        edgeRadius);

                    global::OblaLio.SheetMetal.ISheetMetalBead result;
                    if (!fullBead.TryGetSingleMember(out result))
                        throw Error.OperationFailed;
                    return Bead.Wrap(result);
                });
        }

        /// <summary>
        /// Used by both bead methods: the face must belong to the part and be a sheet face rather
        /// than a side face, otherwise an ArgumentException names the argument.
        /// </summary>
        INominalFace UnwrapSubstrateFace(string argName, DesignFace substrate)
        {
            var face = (INominalFace)UnwrapChild(argName, substrate);
            if (!SheetMetalHelper.IsSheetFace(face))
                throw new ArgumentException("Unsuitable substract face.", argName);
            return face;
        }

        public JoggleBend CreateJoggle(CylindricalBend bendA, CylindricalBend bendB)
        {
            Argument.ObjectIsNotNull("bendA", bendA);
            Argument.ObjectIsNotNull("bendB", bendB);

            // Passing the same bend twice is rejected before any remote call is made.
            if (bendA == bendB)
                throw new ArgumentException("The two bends are the same.");

            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main,
                delegate
                {
                    global::OblaLio.SheetMetal.ISheetMetalJunction junctionA = CylindricalBend.Unwrap("bendA", bendA);
                    global::OblaLio.SheetMetal.ISheetMetalJunction junctionB = CylindricalBend.Unwrap("bendB", bendB);

                    // A null joggle, for example when the two bends cannot form a joggle, is
                    // reported as Error.OperationFailed.
                    var joggle =
                        CreateSheetMetalJoggleFromJunctionsCommand.CreateJoggle(junctionA, junctionB);
                    if (joggle == null)
                        throw Error.OperationFailed;

                    return JoggleBend.Wrap(joggle);
                });
        }

        public Marker CreateMarker(DesignFace face, global::OblaLio.Api.V19.Geometry.PointUV location)
        {
            Argument.ObjectIsNotNull("face", face);
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                delegate
                {
                    var targetFace = (INominalFace)UnwrapChild("face", face);
                    // Markers are only placed on planar sheet faces; a side face or a curved face
                    // throws ArgumentException.
                    if (!SheetMetalHelper.IsSheetFace(targetFace)
                        || !targetFace.ModelerFace.IsGeometry<IPlane>())
                        throw new ArgumentException("The face must be planar and not a side face.", "face");

                    // The location is a UV parameter position on the face, not a 3D point.
                    return Marker.Wrap(global::OblaLio.SheetMetal.SheetMetalMarker.Create(
                        targetFace.GetParent<global::OblaLio.IPart>(), targetFace,
                        global::OblaLio.Api.V19.Geometry.PointUV.Unwrap("location", location)));
                });
        }

        /// <summary>
        /// Creates a hem along the whole edge: null start and end points tell the hem command not
        /// to limit it.
        /// </summary>
        public HemBend CreateHem(DesignEdge edge, HemStyle style)
        {
            Argument.ObjectIsNotNull("edge", edge);

            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                delegate
                {
                    return CreateHem(edge, style, null, null);
                });
        }

        public HemBend CreateHem(DesignEdge edge, HemStyle style, global::OblaLio.Api.V19.Geometry.Interval bounds)
        {
            Argument.ObjectIsNotNull("edge", edge);

            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                delegate
                {
                    // The bounds are parameters on the edge's curve; evaluating them gives the 3D
                    // points that limit the hem, for example bounds from 0.2 to 0.8 give the hem
                    // between the points the curve yields at those two parameters.
                    ICurve curve = global::OblaLio.Api.V19.Geometry.Curve.Unwrap("edge", edge.Shape.Geometry);
                    Point3D start = curve.Evaluate(bounds.Start).Point;
                    Point3D end = curve.Evaluate(bounds.End).Point;
                    return CreateHem(edge, style, start, end);
                });
        }

        /// <summary>
        /// Shared body of both public overloads, which always call it from inside their remote
        /// call.
        /// </summary>
        HemBend CreateHem(DesignEdge edge, HemStyle style, Point3D? start, Point3D? end)
        {
            Argument.ObjectIsNotNull("edge", edge);

            var internalEdge = UnwrapChild("edge", edge);
            var edges = new[] { internalEdge };
            // The edge is checked on its own, as a one-element selection, with the hem command's
            // own validity rule.
            if (!CreateSheetMetalHemCommand.IsValidSelection(edges))
                throw new ArgumentException("The edge is not suitable for creating a hem.", "edge");

            IDictionary<global::OblaLio.SheetMetal.SheetMetalHemParameterType,
                global::OblaLio.SheetMetal.ISheetMetalObjectNumericParameterValue> parameters;
            // The public style is turned into an internal hem type plus numeric parameters, using
            // the part's current thickness.
            var hemType = HemBend.GetTypeAndParameters(style, "style", Thickness, out parameters);
            // Always creates a single-edge hem with no bend relief.
            var result = CreateSheetMetalHemCommand.CreateHem(edges, start, end, hemType,
                parameters,
                HemCreationOption.SingleEdge, SheetMetalBendReliefType.None);

            return HemBend.Wrap(result);
        }

        /// <summary>
        /// Searches the owning part for sheet metal forms that have not yet been identified,
        /// creates form features for them, and returns them wrapped; ignoreCutouts is passed
        /// through to the search.
        /// </summary>
        public ICollection<SheetMetalForm> IdentifyForms(bool ignoreCutouts)
        {
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                delegate
                {
                    return SheetMetalForm.Wrap(IdentifyFormsCommand.IdentifyAndCreateForms(
                        SmtIdentifyHelper.FindUnidentifiedSheetMetalForms(Part.Unwrap("part", Owner), ignoreCutouts)));
                });
        }
    }
}
