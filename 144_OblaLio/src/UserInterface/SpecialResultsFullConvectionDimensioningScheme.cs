/*
 * Owns the on-model dialog with two fields, film coefficient and ambient temperature, for full
 * convection conditions. Update resolves the selected evaluation into a face, mesh point, body or
 * mesh, turns it into a 3D anchor point, loads the starting values and adds one dimension there.
 * When the user commits a field with Enter or Tab, SetValue updates the matching value. If either
 * value changed, it raises ValueChanged with the old and new pairs packed as arrays, and the tool
 * handler listens to that event. FocusDimensionField puts focus back on the field that was last
 * changed.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SpecialResultsFoundation.Commands;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The user facing dimensioning scheme for Full Convection, this is the dimension that owns the user facing dialog box
    /// </summary>
    class SpecialResultsFullConvectionDimensioningScheme : SrMultiFieldDimensioningScheme
    {
        /// <summary>
        /// Holds the values the dialog shows and edits; these fields are read back through
        /// FilmCoeficient and AmbientTemperature.
        /// </summary>
        protected double filmCoeficient;
        protected double ambientTemp;
        /// <summary>
        /// Values carried over from the handler's last commit, used only when the edited condition
        /// is not a full convection condition.
        /// </summary>
        private Tuple<double, double> currentFullConvectionValue;

        /// <summary>
        /// Raised from SetValue with arrays ordered film coefficient and then ambient temperature.
        /// </summary>
        public EventHandler<ValueChangedEventArgs<double[]>> ValueChanged;

        /// <summary>
        /// The base scheme gets the FullConvection type, the optional anchor, two nulls and a zero
        /// vector.
        /// </summary>
        public SpecialResultsFullConvectionDimensioningScheme(RootUIObject rootObject, Point3D? startPoint, Tuple<double, double> currentFullConvectionValue)
            : base(rootObject, BoundaryConditionType.FullConvection, startPoint, null, null, Vector.Zero)
        {
            this.currentFullConvectionValue = currentFullConvectionValue;
        }

        public double FilmCoeficient
        {
            get { return filmCoeficient; }
        }
        public double AmbientTemperature
        {
            get { return ambientTemp; }
        }

        public override bool Update(bool expand)
        {
            // Replays the stored evaluation, condition and distance, and always passes true
            // instead of the given expand value.
            return Update(eval, bc, distance, true);
        }

        public override bool Update(IEvaluation evalIn, INominalBoundaryCondition editBc, double distanceIn, bool expand)
        {
            eval = evalIn;
            bc = editBc;
            distance = distanceIn;
            // Without a selected evaluation, a live condition's first evaluation stands in, so a
            // condition can be re-edited without reselecting it.
            if (eval == null && bc.IsAlive() && bc.Evals.Any())   //for re-editing the values fast
                eval = bc.Evals.FirstOrDefault();


            var currentPart = CurrentPartHelper.GetCurrentPart((IHostWindow)InteractionWindow.ActiveWindow);
            var currentSolution = MainForm.Instance.SpecialResults.SolutionManager.CurrentSolution;

            //dialog box only dimenions
            INominalFace face = eval as INominalFace;
            IMeshPoint meshPoint = eval as IMeshPoint;
            INominalBody body = eval as INominalBody;
            IMesh mesh = eval as IMesh;
            IComponent thisComponent = eval as IComponent;
            IStoredSelection storedSelection = eval as IStoredSelection;

            // For a stored selection, the primary bucket is checked in the order body, mesh, face,
            // mesh point, and only the first kind found replaces its variable.
            if (storedSelection != null)
            {
                ICollection<IEvaluation> secondarysel = storedSelection.GetSelection(SelectionBucket.Primary);
                if (secondarysel.Any(e => e is INominalBody))
                {
                    body = secondarysel.OfType<INominalBody>().FirstOrDefault();
                }
                else if (secondarysel.Any(e => e is IMesh))
                {
                    mesh = secondarysel.OfType<IMesh>().FirstOrDefault();
                }
                else if (secondarysel.Any(e => e is INominalFace))
                {
                    face = secondarysel.OfType<INominalFace>().FirstOrDefault();
                }
                else if (secondarysel.Any(e => e is IMeshPoint))
                {
                    meshPoint = secondarysel.OfType<IMeshPoint>().FirstOrDefault();
                }
            }
            // A component overrides all four variables with the first child of each kind from its
            // source occurrence. Any of them can be null, and the anchor chain below then picks
            // the first one present.
            if (thisComponent != null)
            {
                body = thisComponent.SourceOccurrence.GetChildren<INominalBody>().FirstOrDefault();
                mesh = thisComponent.SourceOccurrence.GetChildren<IMesh>().FirstOrDefault();
                face = thisComponent.SourceOccurrence.GetChildren<INominalFace>().FirstOrDefault();
                meshPoint = thisComponent.SourceOccurrence.GetChildren<IMeshPoint>().FirstOrDefault();
            }
            //dimensions in the dialog box require where the user clicks to be converted into 3d space
            if (face != null)
            {		//only the face geometry will exist in the nominal model at this point in time since Rev 18
                IFace imodelerFace = ((IDesignFace)face).ModelerFace;
                if (startPoint == null)
                    startPoint = FaceGeometry.MidPoint(imodelerFace);
            }
            else if (meshPoint != null)
            {
                Box boundingBox;
                ModifyBoundaryConditionVectorValueCommand.GetMeshPointNormal(meshPoint, out boundingBox);
                if (startPoint == null)
                    startPoint = boundingBox.Center;

            }
            else if (body != null)
            {
                startPoint = ((IBounded)body).GetBoundingBox(Matrix.Identity).Center;
            }
            else if (mesh != null)
            {
                Box boundingBox = ((BodyDisplay)GraphicsSceneContext.GetMeshDisplay(mesh)).GetBoundingBox(mesh.MasterTransform);
                startPoint = boundingBox.Center;
            }

            // Values are loaded and old dimensions removed before the anchor check. A missing
            // anchor therefore returns false, with the values loaded and no dimension shown.
            GetExistingBcInfo(bc, currentSolution, currentPart);
            RemoveAllDimensions();
            if (startPoint == null)
                return false;
            AddDimension();

            return true;
        }

        protected virtual void GetExistingBcInfo(INominalBoundaryCondition bc, ISpecialResultsSolution currentSolution, IPart currentPart)
        {
            // An existing full convection condition supplies its Value as the film coefficient and
            // its FullConvectionTemperature; otherwise the handler's last pair is used, or 0 and
            // 20 when none exists.
            if (bc is IFullConvectionCondition)
            {
                filmCoeficient = ((INominalBoundaryCondition)bc).Value;
                ambientTemp = ((IFullConvectionCondition)bc).FullConvectionTemperature;
            }
            else
            {
                filmCoeficient = currentFullConvectionValue != null ? currentFullConvectionValue.Item1 : 0;
                ambientTemp = currentFullConvectionValue != null ? currentFullConvectionValue.Item2 : 20;
            }
        }
        protected virtual void AddDimension()
        {
            var normalDimension = SpecialResultsFullConvectionDimension.Create(this, rootObject, new ShortestDistanceUIDimensionGeometry(startPoint.Value));
            normalDimension.IsInformational = false;
            // The single dimension points at the anchor itself and draws no ruler.
            normalDimension.TargetPoint = startPoint.Value;
            normalDimension.DrawRuler = false;
            AddDimension(normalDimension);
        }

        protected override void SetValue(object sender, UIDimension.DimensionChangedEventArgs e)
        {
            var dim = sender as SpecialResultsFullConvectionDimension;
            if (dim == null) return;
            var oldValueFC = filmCoeficient;
            var oldValueAT = ambientTemp;
            // Each event changes at most one field. For example, field 1 committed as 25 while
            // ambientTemp is 20 sets ambientTemp to 25, and the event then carries old values {h,
            // 20} and new values {h, 25}.
            if (e.FieldIndex == 0 && filmCoeficient != e.NewValue)
            {
                filmCoeficient = e.NewValue;
            }
            else if (e.FieldIndex == 1 && ambientTemp != e.NewValue)
            {
                ambientTemp = e.NewValue;
            }

            //saving this for later where sometimes escape doesn't trigger this (user pressing escape while inside the text box will not fire off a event.
            EditResult = e.Result;

            //these are the only ways to commit an can escape
            if ((e.Result != SnapEditFormResult.Enter) && (e.Result != SnapEditFormResult.Tab))
                return;

            // This is not really a change. Do nothing.
            if (filmCoeficient == oldValueFC && ambientTemp == oldValueAT)
                return;
            var newValue = new ValueChangedEventArgs<double[]>(new double[] { oldValueFC, oldValueAT }, new double[] { filmCoeficient, ambientTemp });
            // Remembered so FocusDimensionField returns focus to the field that was just edited.
            valueChangedIndex = e.FieldIndex;
            if (ValueChanged != null)
                ValueChanged(this, newValue);
        }
        protected override void FocusDimensionField(UIDimension dimension)
        {
            using (new SetFlag(SpecialResultsBCTool.IsDimTextBoxFocusChange, true))
            {
                //Focus the Mainform after clicking the base to make sure editbox closes;
                if (!((IHostWindow)rootObject.Window).Control.Focused)
                    ((IHostWindow)rootObject.Window).Control.Focus();

                var fields = ((UITextBoxObject)dimension.DimensionText).ChildFields;
                // An index past the field count falls back to field 0. For example, index 1 with a
                // single field focuses field 0.
                int fieldIdx = valueChangedIndex < fields.Count ? valueChangedIndex : 0;
                rootObject.SetFocus(fields[fieldIdx]);
            }
        }
    }
}
