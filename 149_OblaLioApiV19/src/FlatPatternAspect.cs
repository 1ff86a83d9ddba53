using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;
using OblaLio.Collections;
using OblaLio.Commands.SheetMetal;
using OblaLio.SheetMetal;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// The aspect of a <see cref="Part"/> as a single-body sheet metal flat pattern.
    /// </summary>
    public class FlatPatternAspect : PartAspect
    {
        #region Wrapper Method

        /// <summary>
        /// Returns null for any part that is not an unfolded sheet metal part. Callers must check
        /// for null rather than expect an exception.
        /// </summary>
        internal static FlatPatternAspect GetAspect(OblaLio.IPart part)
        {
            if (!SheetMetalHelper.IsUnfoldedSheetMetalPart(part))
                return null;
            return new FlatPatternAspect(part);
        }

        #endregion

        #region Constructors

        private FlatPatternAspect(OblaLio.IPart part) : base(part)
        {
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// This is re-read from the part on every access, not cached. It throws once the part is no
        /// longer an unfolded flat pattern, so every member below fails the same way in that case.
        /// </summary>
        private SheetMetal.ISheetMetalUnfoldInfo UnfoldInfo
        {
            get
            {
                var unfoldInfo =
                    SheetMetal.SheetMetalUnfoldInfo.GetUnfoldInfo(Subject);
                if (unfoldInfo == null)
                    throw new InvalidOperationException("The part is not a flat pattern part.");
                return unfoldInfo;
            }
        }

        #endregion

        #region Public Properties and Methods

        /// <summary>
        /// The folded sheet metal part that the flat pattern was unfolded from.
        /// </summary>
        public Part FoldedPart
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                    Part.Wrap(UnfoldInfo.FoldedPart));
            }
        }

        /// <summary>
        /// The anchor <see cref="DesignFace"/> used in the unfolding of the part.
        /// </summary>
        public DesignFace AnchorFace
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                    {
                        var unfoldInfo = UnfoldInfo;
                        INominalFace face;
                        // The anchor is stored as a folded face, so it is mapped to the flat
                        // pattern first. Only the first unfolded face is returned, and the result
                        // is null if the anchor has no unfolded counterpart.
                        if (unfoldInfo.GetUnfoldedNominalFaces(unfoldInfo.UnfoldAnchorFace).TryGetFirstMember(out face))
                            return DesignFace.Wrap(face);
                        return null;
                    });
            }
        }

        /// <summary>
        /// Get the associated face in the folded sheet metal part.
        /// </summary>
        /// <param name="unfoldedFace">A face in this flat pattern.</param>
        /// <returns>
        /// The associated face in the folded sheet metal part or <see langword="null"/> if the
        /// face provided is not in the flat pattern.
        /// </returns>
        public DesignFace GetFoldedFace(DesignFace unfoldedFace)
        {
            Argument.ObjectIsNotNull("unfoldedFace", unfoldedFace);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    INominalFace face;
                    // If the unwrapped child is not a nominal face, the as-cast yields null, and
                    // that null is passed on to the lookup. Only the first folded match is
                    // returned.
                    if (UnfoldInfo.GetFoldedNominalFaces(UnwrapChild("unfoldedFace", unfoldedFace) as INominalFace).TryGetFirstMember(
                        out face))
                        return DesignFace.Wrap(face);
                    return null;
                });
        }

        /// <summary>
        /// Get associated faces.
        /// </summary>
        /// <param name="foldedFace">A face in the folded sheet metal part.</param>
        /// <returns>
        /// The associated faces in this flat pattern or <see langword="null"/>
        /// if the face provided is not in the folded sheet metal part.
        /// </returns>
        public ICollection<DesignFace> GetUnfoldedFaces(DesignFace foldedFace)
        {
            Argument.ObjectIsNotNull("foldedFace", foldedFace);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    // The folded face belongs to the folded part, so it must be unwrapped through
                    // that part's sheet metal aspect and not through this flat pattern.
                    var folded = SheetMetalAspect.GetAspect(UnfoldInfo.FoldedPart);
                    return DesignFace.Wrap(
                        UnfoldInfo.GetUnfoldedNominalFaces(folded.UnwrapChild("foldedFace", foldedFace) as INominalFace));
                });
        }

        /// <summary>
        /// Get the associated edge in the folded sheet metal part.
        /// </summary>
        /// <param name="unfoldedEdge">An edge in this flat pattern.</param>
        /// <returns>
        /// The associated edge in the folded sheet metal part or <see langword="null"/> if the
        /// edge provided is not in the flat pattern.
        /// </returns>
        public DesignEdge GetFoldedEdge(DesignEdge unfoldedEdge)
        {
            Argument.ObjectIsNotNull("unfoldedEdge", unfoldedEdge);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    INominalEdge edge;
                    if (UnfoldInfo.GetFoldedNominalEdges(UnwrapChild("unfoldedEdge", unfoldedEdge) as INominalEdge).TryGetFirstMember(
                        out edge))
                        return DesignEdge.Wrap(edge);
                    return null;
                });
        }

        /// <summary>
        /// Get associated edges.
        /// </summary>
        /// <param name="foldedEdge">A edge in the folded sheet metal part.</param>
        /// <returns>
        /// The associated edges in this flat pattern or <see langword="null"/>
        /// if the edge provided is not in the folded sheet metal part.
        /// </returns>
        public ICollection<DesignEdge> GetUnfoldedEdges(DesignEdge foldedEdge)
        {
            Argument.ObjectIsNotNull("foldedEdge", foldedEdge);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    // As with faces, the folded edge is unwrapped through the folded part's sheet
                    // metal aspect.
                    var folded = SheetMetalAspect.GetAspect(UnfoldInfo.FoldedPart);
                    return DesignEdge.Wrap(
                        UnfoldInfo.GetUnfoldedNominalEdges(folded.UnwrapChild("foldedEdge", foldedEdge) as INominalEdge));
                });
        }

        /// <summary>
        /// The face in this flat pattern corresponding to a bend line sketch.
        /// </summary>
        /// <param name="desCurve">A <see cref="DesignCurve"/> for a bend line.</param>
        /// <returns>The corresponding face if the curve represents a bend line, or <see langword="null"/> otherwise.</returns>
        public DesignFace GetBendFace(DesignCurve desCurve)
        {
            Argument.ObjectIsNotNull("desCurve", desCurve);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    INominalFace face;
                    if (UnfoldInfo.TryGetUnfoldedFaceFromSketchCurve(UnwrapChild("desCurve", desCurve),
                        out face))
                        return DesignFace.Wrap(face);
                    return null;
                });
        }

        /// <summary>
        /// The face in this flat pattern corresponding to a bend line note.
        /// </summary>
        /// <param name="note">A <see cref="Note"/> labeling a bend line.</param>
        /// <returns>The corresponding face if the note represents a bend line, or <see langword="null"/> otherwise.</returns>
        public DesignFace GetBendFace(Note note)
        {
            Argument.ObjectIsNotNull("note", note);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    INominalFace face;
                    if (UnfoldInfo.TryGetUnfoldedFaceFromNote(UnwrapChild("note", note),
                        out face))
                        return DesignFace.Wrap(face);
                    return null;
                });
        }

        /// <summary>
        /// The collection of bend faces in this flat pattern.
        /// </summary>
        public ICollection<DesignFace> BendFaces
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                    {
                        return DesignFace.Wrap(SheetMetalUnfoldHelper.FindFlattenedBendFaces(Subject));
                    });
            }
        }

        /// <summary>
        /// The collection of bends for which the unfold either failed or was not fully successful.
        /// </summary>
        /// <remarks>
        /// If an unfold operation cannot generate a full 2D rendering of the folded geometry, it will
        /// generate corrective 3D geometry. As a result, the bends that failed to unfold will not appear
        /// as sheet metal features in the folded part. There are a variety of circumstances that can
        /// cause an unfold operation to fail for a particular bend or bends including:
        /// <list type="bullet">
        ///     <item><description>
        ///         The bend has no bend radius value
        ///     </description></item>
        ///     <item><description>
        ///         The unfold anchor face splits one of the bends
        ///     </description></item>
        /// </list>
        /// </remarks>
        public ICollection<Bend> FailedBends
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                    {
                        // This reads the folded part's sheet metal aspect through the public
                        // FoldedPart property, so each step re-enters the remote call wrapper from
                        // inside an outer read.
                        var folded = FoldedPart.SheetMetal;
                        var result = new List<Bend>();
                        // A bend face counts as failed when any of its edges is smooth. Each one
                        // is mapped back to the folded part and kept only if the folded face's
                        // feature is a Bend.
                        foreach (var unfoldedFace in BendFaces)
                        {
                            if (unfoldedFace.Shape.Edges.Any(edge => edge.IsSmooth))
                            {
                                var foldedFace = GetFoldedFace(unfoldedFace);
                                var bend = folded.GetFeature(foldedFace) as Bend;
                                if (bend != null)
                                    result.AddAssertUnique(bend);
                            }
                        }
                        return result;
                    });
            }
        }

        /// <summary>
        /// The axis line of a specified bend in the appropriate sketch plane.
        /// </summary>
        /// <param name="bendFace">A bend <see cref="DesignFace"/> in this flat pattern.</param>
        /// <returns>A line sketch at the current unfolded size of the bend.</returns>
        public ITrimmedCurve GetBendLine(DesignFace bendFace)
        {
            Argument.ObjectIsNotNull("bendFace", bendFace);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    var nominalFace = (INominalFace) UnwrapChild("bendFace", bendFace);
                    var result = SheetMetalBendHelper.GetBendAxisLine(UnfoldInfo, nominalFace);
                    // A null axis line is turned into an exception, unlike the bend face lookups,
                    // which return null.
                    if (result == null)
                        throw new InvalidOperationException("Failed to compute axis line.");
                    return TrimmedCurve.Wrap(result);
                });
        }

        /// <summary>
        /// The complete set of partial bends.
        /// </summary>
        /// <remarks>
        /// This property may also be used to set partial bends to use in the computation
        /// of an updated flat pattern geometry. Such a table may contain additional entries for bends
        /// defined in the flat pattern but changes to the flat pattern will only be made
        /// through the entries for the bends of the folded part.
        /// <para>
        /// When setting a form as a flat pattern, the partial bends amount will only be applied to the
        /// unfolded faces of the bends associated with the form. The axis of the bend will remain
        /// intact. When a bend line is moved in the flat pattern, it will only change the associated
        /// bend's partial bend amount, and it will not affect associated forms.
        /// </para>
        /// <para>
        /// To update the flat pattern with new partial bends:
        /// <list type="number">
        /// <item><description>Create a new <see cref="Dictionary{TKey,TValue}"/> with new <see cref="FlatPatternAspect.PartialBends"/> inside</description></item>
        /// <item><description>Set the dictionary to the property <see cref="FlatPatternAspect.PartialBends"/></description></item>
        /// </list></para>
        /// </remarks>
        /// <example>
        /// This example shows how to update the flat pattern with new partial bends.
        /// <code>
        /// void FlatPatterns_PartialBends(OblaLio.Api.V19.Part part)
        /// {
        ///     var flatPattern = part.FlatPattern;
        ///     Dictionary&lt;Bend, double&gt; partialBends = new Dictionary&lt;Bend, double&gt;(); 
        ///     // Modify the flat pattern partial bend percentage by 30% for the last 2 bends
        ///     int count = flatPattern.FoldedPart.SheetMetal.Bends.Count;
        ///     partialBends[flatPattern.FoldedPart.SheetMetal.Bends[count - 1]] = 0.3;
        ///     partialBends[flatPattern.FoldedPart.SheetMetal.Bends[count - 2]] = 0.3;
        ///     flatPattern.PartialBends = partialBends;
        /// }
        /// </code>
        /// </example>
        public IDictionary<Bend, double> PartialBends
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                    {
                        var unfoldInfo = UnfoldInfo;
                        var table = new Dictionary<Bend, double>();
                        // Only entries that are sheet metal bases are listed. Each one is kept
                        // only if a partial bend amount can be read for it, so a bend with no
                        // stored amount is left out rather than given a default.
                        foreach (var bend in unfoldInfo.GetPartialBends().OfType<SheetMetal.ISheetMetalBase>())
                        {
                            double value;
                            if (unfoldInfo.TryGetPartialBendAmount(bend, out value))
                                table.Add(Bend.Wrap(bend), value);
                        }
                        return table;
                    });
            }
            set
            {
                // Writes run on the main thread, while reads run on any thread. The unfold update
                // changes the document.
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
                    {
                        var table = UnwrapBendTable("value", value);
                        // The unfold mode depends on the PartialUnfold incubator option. When it
                        // is on, only partial bend changes are recomputed; otherwise bend
                        // positions are updated. The same table can therefore give different
                        // geometry depending on that option.
                        SheetMetalUnfoldUpdater.ApplyUpdate(UnfoldInfo, table, (IncubatorOptions.PartialUnfold
                            ? SheetMetal.SheetMetalUnfoldMode.UpdatePartialBendChanges
                            : SheetMetal.SheetMetalUnfoldMode.UpdateBendPositions), false);
                    });
            }
        }

        /// <summary>
        /// Compute the effect on all of the bodies of a given set of partial bends.
        /// </summary>
        /// <param name="partialBends">The partial bend table.</param>
        /// <returns>A table of body transformations.</returns>
        public IDictionary<DesignBody, Matrix> GetBendEffect(IDictionary<Bend, double> partialBends)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
                {
                    var table = UnwrapBendTable("partialBends", partialBends);
                    IDictionary<INominalBody, OblaLio.Geometry.Matrix> effect;
                    // The bend effect is computed against the folded part without changing it. A
                    // failed computation throws instead of returning an empty table.
                    if (!SheetMetalUnfoldUpdater.ComputeBendEffect(UnfoldInfo.FoldedPart, table, out effect))
                        throw Error.OperationFailed;
                    return effect.ToDictionary(item => DesignBody.Wrap(item.Key), item => Matrix.Wrap(item.Value));
                });
        }

        /// <summary>
        /// This converts the public bend table into the internal form used by the unfold updater.
        /// The values become nullable doubles only because the updater's table type requires it;
        /// every entry written here holds a value. An empty input gives an empty table.
        /// </summary>
        private static Dictionary<SheetMetal.ISheetMetalBase, double?> UnwrapBendTable(string argName,
            IDictionary<Bend, double> partialBends)
        {
            Argument.ObjectIsNotNull(argName, partialBends);
            var table = new Dictionary<SheetMetal.ISheetMetalBase, double?>();
            foreach (var item in partialBends)
            {
                var bend = Bend.Unwrap(argName, item.Key);
                // This explicit check means a key that unwraps to null is reported as an
                // ArgumentNullException on the caller's argument name, instead of failing later
                // inside the unfold update.
                if (bend == null)
                    throw new ArgumentNullException(argName, "Bend is null.");
                var ratio = item.Value;
                // Each ratio must lie in the closed range 0 to 1.5, so both 0 and 1.5 pass. A
                // value of -0.1 or 1.6 throws before anything is added to the table, so a rejected
                // dictionary leaves no partial result behind.
                if (ratio < 0 || ratio > 1.5)
                    throw new ArgumentOutOfRangeException(argName, ratio, "Bend proportion is out of range.");
                // Dictionary.Add throws ArgumentException if two wrapper keys unwrap to the same
                // internal bend. A table that names one bend twice is therefore rejected here, not
                // merged.
                table.Add(bend, ratio);
            }
            return table;
        }

        /// <summary>
        /// The default state of all forms in this flat pattern.
        /// </summary>
        public FlatPatternFormState DefaultFormState
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                    {
                        var unfoldInfo = UnfoldInfo;
                        var behavior = SheetMetalBehavior.GetBehavior(unfoldInfo.FoldedPart);
                        return behavior.FlattenFormType.ToExternal();
                    });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
                    {
                        var folded = UnfoldInfo.FoldedPart;
                        // Changing the default form state goes through the sheet metal properties
                        // command on the folded part and the active window. It is not written
                        // directly, so it behaves like the same edit made in the properties
                        // window.
                        ExecuteCommand(new ModifySheetMetalPropertiesCommand(OblaLio.UserInterface.InteractionWindow.ActiveWindow, folded, new ModifySheetMetalPropertiesCommand.Parameters()
                            {
                                FlattenFormType = value.ToInternal()
                            }));
                    });
            }
        }

        /// <summary>
        /// Override the default form state of forms in the flat pattern.
        /// </summary>
        /// <remarks>
        /// To return a form to its default state, exclude it from the table.
        ///   
        /// This methods provides the same basic function as
        /// the Discard option in the Flat Pattern Properties window.
        /// </remarks>
        public IDictionary<SheetMetalForm, FlatPatternFormState> FormStates
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                    {
                        var unfoldInfo = UnfoldInfo;
                        var table = new Dictionary<SheetMetalForm, FlatPatternFormState>();
                        foreach (var form in unfoldInfo.GetFormsWithFlattenTypeOverride())
                        {
                            SheetMetal.FlattenFormType type;
                            if (unfoldInfo.TryGetFormFlattenTypeOverride(form, out type))
                                table.Add(SheetMetalForm.Wrap(form), type.ToExternal());
                        }
                        return table;
                    });
            }
            set
            {
                // The null check runs before the write, so a null table never clears the existing
                // overrides.
                Argument.ObjectIsNotNull("value", value);
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
                    {
                        var unfoldInfo = UnfoldInfo;
                        // The existing overrides are cleared first and then refilled, so the
                        // assigned table replaces them all. Any form left out goes back to the
                        // default state, and an empty table clears every override.
                        unfoldInfo.ClearFormFlattenTypeOverridesTable();
                        foreach (var item in value)
                            unfoldInfo.AddFormFlattenTypeOverride(SheetMetalForm.Unwrap("value", item.Key),
                                item.Value.ToInternal());
                        // A null bend table means the partial bends are left as they are; only the
                        // bend positions are recomputed so that the new form states take effect.
                        SheetMetalUnfoldUpdater.ApplyUpdate(unfoldInfo, null,
                            SheetMetal.SheetMetalUnfoldMode.UpdateBendPositions, false);
                    });
            }
        }

        /// <summary>
        /// The collection of bend notes in this flat pattern.
        /// </summary>
        public ICollection<Note> BendNotes
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    return CollectionHelper.ToArray(UnfoldInfo.GetNoteCollection(),
                        note => Note.Wrap((OblaLio.Annotations.INote)note));
                });
            }
        }

        /// <summary>
        /// The collection of bend line sketches in this flat pattern.
        /// </summary>
        public ICollection<DesignCurve> BendLines
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                    {
                        return CollectionHelper.ToArray(UnfoldInfo.GetBendAxisCollection(), 
                            sketchCurve => DesignCurve.Wrap((OblaLio.Sketch.ISketchCurve)sketchCurve));
                    });
            }
        }
        
        /// <summary>
        /// The collection of boundary line sketches for the formed geometry on this flat pattern.
        /// </summary>
        public ICollection<DesignCurve> FormLines
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    return CollectionHelper.ToArray(UnfoldInfo.GetFormOutlineCollection(), 
                        sketchCurve => DesignCurve.Wrap((OblaLio.Sketch.ISketchCurve)sketchCurve));
                });
            }
        }

        /// <summary>
        /// The collection of flat body bodies in this flat pattern.
        /// </summary>
        /// <remarks>
        /// The flat bodies represent the master geometry in a shared, non-occurring configuration.
        /// </remarks>
        public ICollection<DesignBody> FlatBodies
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                    {
                        var all = UnfoldInfo.GetFlatBodies();
                        return DesignBody.Wrap(all);
                    });
            }
        }

        /// <summary>
        /// Compute the transform to bring a flat body into its appropriate place in the flat pattern.
        /// </summary>
        /// <param name="desBody">A flat body.</param>
        /// <param name="transform">The unfolding transform.</param>
        /// <returns>
        /// <see langword="true"/> if the body provided is a
        /// flat body in this flat pattern, and <see langword="false"/> otherwise.
        /// </returns>
        public bool TryGetUnfoldTransform(DesignBody desBody, out Matrix transform)
        {
            Argument.ObjectIsNotNull("desBody", desBody);
            OblaLio.Geometry.Matrix result = null;
            bool success = RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    var nominalBody = (INominalBody) UnwrapChild("desBody", desBody);
                    var unfoldInfo = UnfoldInfo;
                    // Any body that is not one of this pattern's flat bodies gives false, not an
                    // exception.
                    if (!unfoldInfo.GetFlatBodies().Contains(nominalBody))
                        return false;
                    result = unfoldInfo.GetTransform(nominalBody);
                    return true;
                });
            // The wrap is done outside the remote call, after the captured result has been set
            // inside it.
            if (success)
            {
                transform = global::OblaLio.Api.V19.Geometry.Matrix.Wrap(result);
                return true;
            }
            return TryGetHelper.Failed(out transform);
        }

        /// <summary>
        /// The collection of lightweight notes in this flat pattern.
        /// </summary>
        /// <remarks>
        /// They include texts on bend lines, text for face colors on the flat pattern, and additional texts or flags anchored on the sheet metal part.
        /// </remarks>
        public ICollection<ILightweightNote> LightweightNotes
        {
            get
            {
                // The texts are collected before and outside the remote read call. Only the
                // wrapping is done inside it.
                var unfoldedTexts=
                    SheetMetalText.GetSheetMetalText(Subject).OfType<SheetMetal.ISheetMetalText> ().ToList();
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                    {
                        return LightweightNoteGeneral.Wrap(unfoldedTexts);
                    });
            }
        }

        #endregion
    }

    internal static class FlatPatternFormStateHelper
    {
        public static FlatPatternFormState ToExternal(this SheetMetal.FlattenFormType type)
        {
            switch (type)
            {
                // Any unrecognized internal value is shown as Form, the same as Original.
                default:
                    return FlatPatternFormState.Form;
                case SheetMetal.FlattenFormType.None:
                    return FlatPatternFormState.None;
                case SheetMetal.FlattenFormType.OutlineOnly:
                    return FlatPatternFormState.Outline;
                case SheetMetal.FlattenFormType.Original:
                    return FlatPatternFormState.Form;
            }
        }

        public static SheetMetal.FlattenFormType ToInternal(this FlatPatternFormState state)
        {
            switch (state)
            {
                // Any unrecognized external state is stored as Original, the same as Form.
                default:
                    return SheetMetal.FlattenFormType.Original;
                case FlatPatternFormState.Form:
                    return SheetMetal.FlattenFormType.Original;
                case FlatPatternFormState.Outline:
                    return SheetMetal.FlattenFormType.OutlineOnly;
                case FlatPatternFormState.None:
                    return SheetMetal.FlattenFormType.None;
            }
        }
    }
}
