using OblaLio.Api.V9;
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api;
using OblaLio.Api.V9.Geometry;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.Sketch;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// Sheet metal view of an unfolded part. Every member resolves the unfold info again on each
    /// call, so a part that stops being a flat pattern fails at access time rather than at
    /// construction.
    /// </summary>
    public class FlatPatternAspect : PartAspect
    {
        /// <summary>
        /// Returns null rather than throwing when the part is not an unfolded sheet metal part, so
        /// callers must null-check the result.
        /// </summary>
        static internal FlatPatternAspect GetAspect(global::OblaLio.IPart part)
        {
            if (!SheetMetalHelper.IsUnfoldedSheetMetalPart(part))
                return null;
            return new FlatPatternAspect(part);
        }

        /// <summary>
        /// Private so that instances only come from GetAspect, which has already checked the part
        /// kind.
        /// </summary>
        private FlatPatternAspect(global::OblaLio.IPart part)
            : base(part)
        {
        }

        private ISheetMetalUnfoldInfo UnfoldInfo
        {
            get
            {
                // Looked up on every access and never cached, so the result always reflects the
                // current state of the part.
                var sheetMetalUnfoldInfo = global::OblaLio.SheetMetal.SheetMetalUnfoldInfo.GetUnfoldInfo(this.Subject);
                // A null lookup becomes InvalidOperationException, which is what each public
                // member surfaces for a part that is not a flat pattern.
                if (sheetMetalUnfoldInfo == null)
                    throw new InvalidOperationException("The part is not a flat pattern part.");
                return sheetMetalUnfoldInfo;
            }
        }

        /// <summary>
        ///  Gets the master folded sheet metal part instance for customized folded parts
        /// </summary>
        /// <value> Returns the master folded sheet metal part.</value>
        public Part FoldedPart => RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<Part>) (() => Part.Wrap(this.UnfoldInfo.FoldedPart)));

        /// <summary>
        ///  Gets the anchor face for customized folded parts
        /// </summary>
        /// <value> Returns the anchor face.</value>
        public DesignFace AnchorFace => RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<DesignFace>) (() =>
        {
            var unfoldInfo = this.UnfoldInfo;
            INominalFace item;
            // An unfolded face can map to several nominal faces. Only the first is used, and null
            // comes back when there are none.
            return unfoldInfo.GetUnfoldedNominalFaces(unfoldInfo.UnfoldAnchorFace).TryGetFirstMember<INominalFace>(out item) ? DesignFace.Wrap(item) : null;
        }));

        /// <summary>
        ///  Gets the equivalent folded face for a given unfolded face
        /// </summary>
        /// <param name="unfoldedFace"> The unfolded face</param>
        /// <returns> Returns the folded face.</returns>
        public DesignFace GetFoldedFace(DesignFace unfoldedFace)
        {
            Argument.ObjectIsNotNull("unfoldedFace", (object) unfoldedFace);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<DesignFace>) (() =>
            {
                INominalFace item;
                // The face is unwrapped against this flat part because the argument belongs to the
                // unfolded side. A folded face may match several, and only the first is returned.
                return this.UnfoldInfo.GetFoldedNominalFaces(this.UnwrapChild<DesignFace>("unfoldedFace", unfoldedFace) as INominalFace).TryGetFirstMember<INominalFace>(out item) ? DesignFace.Wrap(item) : null;
            }));
        }

        /// <summary>
        ///  Gets the equivalent unfolded faces for a folded face
        /// </summary>
        /// <param name="foldedFace"> The folded face</param>
        /// <returns> Returns the unfolded faces.</returns>
        public ICollection<DesignFace> GetUnfoldedFaces(DesignFace foldedFace)
        {
            Argument.ObjectIsNotNull("foldedFace", (object) foldedFace);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<ICollection<DesignFace>>) (() =>
            {
                // The folded face belongs to the folded part, so it has to be unwrapped through
                // that part's sheet metal aspect and not through this one.
                var aspect = SheetMetalAspect.GetAspect(this.UnfoldInfo.FoldedPart);
                // Returns every match, so one folded face can give an empty collection or several
                // unfolded faces.
                return DesignFace.Wrap(this.UnfoldInfo.GetUnfoldedNominalFaces(aspect.UnwrapChild<DesignFace>("foldedFace", foldedFace) as INominalFace));
            }));
        }

        /// <summary>
        ///  Gets the equivalent folded edge for a given unfolded edge
        /// </summary>
        /// <param name="unfoldedEdge"> The unfolded edge</param>
        /// <returns> Returns the folded edge.</returns>
        public DesignEdge GetFoldedEdge(DesignEdge unfoldedEdge)
        {
            Argument.ObjectIsNotNull("unfoldedEdge", (object) unfoldedEdge);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<DesignEdge>) (() =>
            {
                INominalEdge item;
                // Takes the first match, or null when the unfolded edge has no folded counterpart.
                return this.UnfoldInfo.GetFoldedNominalEdges(this.UnwrapChild<DesignEdge>("unfoldedEdge", unfoldedEdge) as INominalEdge).TryGetFirstMember<INominalEdge>(out item) ? DesignEdge.Wrap(item) : null;
            }));
        }

        /// <summary>
        ///  Gets the equivalent unfolded edges for a folded edge
        /// </summary>
        /// <param name="foldedEdge"> The folded edge</param>
        /// <returns> Returns the unfolded edges.</returns>
        public ICollection<DesignEdge> GetUnfoldedEdges(DesignEdge foldedEdge)
        {
            Argument.ObjectIsNotNull("foldedEdge", (object) foldedEdge);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<ICollection<DesignEdge>>) (() =>
            {
                // The same ownership rule as GetUnfoldedFaces applies here: the folded edge is
                // unwrapped through the folded part's aspect.
                var aspect = SheetMetalAspect.GetAspect(this.UnfoldInfo.FoldedPart);
                return DesignEdge.Wrap(this.UnfoldInfo.GetUnfoldedNominalEdges(aspect.UnwrapChild<DesignEdge>("foldedEdge", foldedEdge) as INominalEdge));
            }));
        }

        /// <summary>
        ///  Gets the equivalent face for the given bend curve
        /// </summary>
        /// <param name="desCurve"> The design curve of type ISketchBSpline,ISketchCircle,ISketchEllipse etc </param>
        /// <returns> Returns the face on the bend</returns>
        public DesignFace GetBendFace(DesignCurve desCurve)
        {
            Argument.ObjectIsNotNull("desCurve", (object) desCurve);
            return RemoteObject.Result<DesignFace>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<DesignFace>) (() =>
            {
                INominalFace unfoldedFace;
                // Returns null, not an exception, when the curve is not one of the bend sketch
                // curves.
                return !this.UnfoldInfo.TryGetUnfoldedFaceFromSketchCurve(this.UnwrapChild<DesignCurve>("desCurve", desCurve), out unfoldedFace) ? (DesignFace) null : DesignFace.Wrap(unfoldedFace);
            }));
        }

        /// <summary>
        ///  Gets the equivalent face for the given analysis notes
        /// </summary>
        /// <param name="note"> The analysis note</param>
        /// <returns> Returns the face on the bend</returns>
        public DesignFace GetBendFace(Note note)
        {
            Argument.ObjectIsNotNull("note", (object) note);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<DesignFace>) (() =>
            {
                INominalFace unfoldedFace;
                // Returns null when the note is not tied to an unfolded bend face.
                return !this.UnfoldInfo.TryGetUnfoldedFaceFromNote(this.UnwrapChild<global::OblaLio.Api.V9.Note>(nameof (note), note), out unfoldedFace) ? (DesignFace) null : DesignFace.Wrap(unfoldedFace);
            }));
        }

        /// <summary>
        /// Returns all bend faces in the flat pattern.
        /// </summary>
        public ICollection<DesignFace> BendFaces => RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<ICollection<DesignFace>>) (() => DesignFace.Wrap(SheetMetalUnfoldHelper.FindFlattenedBendFaces(this.Subject))));

        /// <summary>
        /// Returns all the bends in the folded part that failed to bend during unfold because the
        /// bend did not touch enough of the base part.
        /// </summary>
        public ICollection<Bend> FailedBends => RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<List<Bend>>) (() =>
        {
            // The owner lookup needs the folded part's sheet metal aspect, because the features
            // live on the folded part.
            SheetMetalAspect foldedPart = this.FoldedPart.SheetMetal;
            var bendArray = new List<Bend>();
            foreach (var bendFace in this.BendFaces)
            {
                // A bend face with any smooth edge is treated as a failed bend. Faces without one
                // are skipped.
                if (bendFace.Shape.Edges.Any((edge => edge.IsSmooth)))
                {
                    var foldedFace = this.GetFoldedFace(bendFace);
                    // Bend faces whose folded face has no Bend feature are ignored.
                    var feature = foldedPart.GetFeature(foldedFace) as Bend;
                    if (feature != null)
                        bendArray.AddAssertUnique(feature);
                }
            }
            return bendArray;
        }));

        /// <summary>
        /// Returns the axis on which the bend happens for the unfolded face.
        /// </summary>
        /// <param name="bendFace"> The face on the unfolded part</param>
        /// <returns> The axis on which the bend occurs. This is a trimmed line. For stamping bends, this will be the mid line of the bend.</returns>
        /// <exception cref="T:System.ArgumentNullException"> The given argument is null.</exception>
        /// <exception cref="T:System.ArgumentException"> The given argument is not correct.</exception>
        public global::OblaLio.Api.V9.Geometry.ITrimmedCurve GetBendLine(DesignFace bendFace)
        {
            Argument.ObjectIsNotNull("bendFace", (object) bendFace);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<global::OblaLio.Api.V9.Geometry.ITrimmedCurve>) (() =>
            {
                var unwrapChild = (INominalFace) this.UnwrapChild<DesignFace>("bendFace", bendFace);
                foreach (var face in this.UnfoldInfo.GetFoldedNominalFaces(unwrapChild))
                {
                    // Only the first folded face is used, because the loop returns or throws on
                    // its first pass.
                    var bendAxisLine = SheetMetalBendHelper.ComputeBendAxisLine(face, unwrapChild);
                    if (bendAxisLine == null)
                        throw new InvalidOperationException("Failed to compute axis line.");
                    return (global::OblaLio.Api.V9.Geometry.ITrimmedCurve) global::OblaLio.Api.V9.Geometry.TrimmedCurve.Wrap(bendAxisLine);
                }
                // Reached only when the face has no folded counterpart.
                throw new InvalidOperationException("Not a valid flat face.");
            }));
        }

        /// <summary>
        /// Gets or sets partial bends. For more info, see <see cref="T:OblaLio.Api.V9.Bend"/>.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Partial bends allow you to flatten your sheet metal model by a fraction of the total
        /// bend amount. For example, you can flatten a sheet metal part having a 90 degree bend,
        /// by 45 degrees.
        /// </para>
        /// <note>
        /// This feature is supported specifically for simple bends. It will work for others, but
        /// may provide unexpected results.
        /// </note>
        /// </remarks>
        /// <exception cref="T:System.ArgumentNullException"> An argument is null.</exception>
        /// <exception cref="T:System.ArgumentException"> An argument is out of range.</exception>
        /// <exception cref="T:System.InvalidOperationException"> Not a valid sheet metal flat pattern.</exception>
        public IDictionary<Bend, double> PartialBends
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<Dictionary<Bend, double>>) (() =>
                {
                    var dictionary = new Dictionary<Bend, double>();
                    foreach (IEvaluation unwrapChild in this.UnfoldInfo.GetPartialBends())
                    {
                        // Every entry must be a sheet metal base. A single stray entry fails the
                        // whole read instead of being skipped.
                        if (!(unwrapChild is ISheetMetalBase sheetMetalBase))
                            throw new InvalidOperationException("Not a valid sheet metal bend.");
                        double amount;
                        // Bends that have no stored amount are left out of the dictionary.
                        if (this.UnfoldInfo.TryGetPartialBendAmount((IEvaluation) sheetMetalBase, out amount))
                            dictionary.Add(Bend.Wrap(sheetMetalBase), amount);
                    }
                    return dictionary;
                }));
            }
            set
            {
                Argument.ObjectIsNotNull("value", (object) value);
                // The range is checked before any write, so a bad value leaves the model
                // untouched. The allowed range is 0 to 1.5 inclusive, so 1.5 passes and 1.6
                // throws.
                foreach (var amount in (IEnumerable<double>) value.Values)
                {
                    if (amount < 0.0 || amount > 1.5)
                        throw new ArgumentOutOfRangeException("value", (object) amount, "Bend amount is out of range.");
                }
                // Changes to the model run on the main thread with write access.
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, (Task) (() =>
                {
                    var values = new Dictionary<global::OblaLio.SheetMetal.ISheetMetalBase, double?>();
                    foreach (var keyValuePair in value)
                    {
                        var sheetMetalBase = Bend.Unwrap("value", keyValuePair.Key);
                        if (sheetMetalBase == null)
                            throw new InvalidOperationException("Not a valid sheet metal bend.");
                        values.Add(sheetMetalBase, new double?(keyValuePair.Value));
                    }
                    // The incubator option chooses between partial and full unfold mode. The same
                    // dictionary is applied either way.
                    SheetMetalUnfoldUpdater.ApplyUpdate(this.UnfoldInfo, (IDictionary<global::OblaLio.SheetMetal.ISheetMetalBase, double?>) values, global::OblaLio.IncubatorOptions.PartialUnfold ? global::OblaLio.SheetMetal.SheetMetalUnfoldMode.PartialUnfold : global::OblaLio.SheetMetal.SheetMetalUnfoldMode.Unfold, false);
                }));
            }
        }

        /// <summary>
        /// Gets or sets the form state of the folded part.
        /// </summary>
        public FlatPatternFormState DefaultFormState
        {
            get
            {
                // This is read from the folded part's behavior, not from the flat pattern itself.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<FlatPatternFormState>) (() => global::OblaLio.SheetMetal.SheetMetalBehavior.GetBehavior(this.UnfoldInfo.FoldedPart).FlattenFormType.ToExternal()));
            }
            set
            {
                // Goes through a command on the active window, so the change is applied as a
                // command rather than by direct assignment.
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, (Task) (() => this.ExecuteCommand(new ModifySheetMetalPropertiesCommand(InteractionWindow.ActiveWindow, this.UnfoldInfo.FoldedPart, new ModifySheetMetalPropertiesCommand.Parameters()
                {
                    FlattenFormType = new FlattenFormType?(value.ToInternal())
                }))));
            }
        }

        /// <summary>
        /// Gets or sets the form states for forms in the model.
        /// </summary>
        public IDictionary<SheetMetalForm, FlatPatternFormState> FormStates
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<Dictionary<SheetMetalForm, FlatPatternFormState>>) (() =>
                {
                    var dictionary = new Dictionary<SheetMetalForm, FlatPatternFormState>();
                    // Only forms that carry an override are listed. Forms using the default state
                    // are absent.
                    foreach (global::OblaLio.SheetMetal.SheetMetalForm sheetMetalForm in this.UnfoldInfo.GetFormsWithFlattenTypeOverride())
                    {
                        FlattenFormType flattenTypeOverride;
                        if (this.UnfoldInfo.TryGetFormFlattenTypeOverride((global::OblaLio.SheetMetal.ISheetMetalForm) sheetMetalForm, out flattenTypeOverride))
                            dictionary.Add(SheetMetalForm.Wrap((global::OblaLio.SheetMetal.ISheetMetalForm) sheetMetalForm), flattenTypeOverride.ToExternal());
                    }
                    return dictionary;
                }));
            }
            set
            {
                Argument.ObjectIsNotNull("value", (object) value);
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, (Task) (() =>
                {
                    // Setting replaces everything: the table is cleared first, so an empty
                    // dictionary removes every override.
                    this.UnfoldInfo.ClearFormFlattenTypeOverridesTable();
                    foreach (var keyValuePair in value)
                        this.UnfoldInfo.AddFormFlattenTypeOverride(SheetMetalForm.Unwrap("value", keyValuePair.Key), keyValuePair.Value.ToInternal());
                    // The null bend map re-runs a full unfold so the new form states take effect.
                    SheetMetalUnfoldUpdater.ApplyUpdate(this.UnfoldInfo, (IDictionary<global::OblaLio.SheetMetal.ISheetMetalBase, double?>) null, global::OblaLio.SheetMetal.SheetMetalUnfoldMode.Unfold, false);
                }));
            }
        }

        /// <summary>
        /// Returns all the bend line annotation (notes) in the flat pattern.
        /// </summary>
        public ICollection<Note> BendNotes => RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<Note[]>) (() => this.UnfoldInfo.GetNoteCollection().ToArray<IEvaluation, global::OblaLio.Api.V9.Note>((Converter<IEvaluation, global::OblaLio.Api.V9.Note>) (note => global::OblaLio.Api.V9.Note.Wrap((global::OblaLio.Annotations.INote) note)))));

        /// <summary>
        /// Returns all the bend line sketches in the flat pattern.
        /// </summary>
        public ICollection<DesignCurve> BendLines => RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<DesignCurve[]>) (() => this.UnfoldInfo.GetBendAxisCollection().ToArray<IEvaluation, DesignCurve>((Converter<IEvaluation, DesignCurve>) (sketchCurve => DesignCurve.Wrap((ISketchCurve) sketchCurve)))));

        /// <summary>
        /// Returns all the form line sketches in the flat pattern. This method does not return all
        /// lines that were in the folded part.
        /// </summary>
        public ICollection<DesignCurve> FormLines => RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<DesignCurve[]>) (() => this.UnfoldInfo.GetFormOutlineCollection().ToArray<IEvaluation, DesignCurve>((Converter<IEvaluation, DesignCurve>) (sketchCurve => DesignCurve.Wrap((ISketchCurve) sketchCurve)))));
    }
}
