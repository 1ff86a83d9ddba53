/*
 * Supplies the mesh-settings panel with defaults, current values and size limits that depend on
 * what is selected and how meshing is configured. Default codes for each settings parameter come
 * from the handler's meshing and blocking types, user settings, the kinds of bodies in the model
 * and the physics type. Current values are read from the selection, which is resolved to geometry,
 * faces or bodies by filter mode, or from the handler's current mesh settings. The size fields
 * (element size, curvature and proximity minimum sizes, defeature size) bound each other: the
 * min/max update methods read their present values and write each field's MinimumValue or
 * MaximumValue, and the clean/clear methods reset those bounds.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    internal partial class AddMeshCommonSettingOptionsGroup : DynamicToolOptionsPanelGroupBuilder
	{
        /// <summary>
        /// Returns true only when the selected geometry of the active filter mode carries size
        /// controls. With an empty selection it returns false. In body mode the first selected
        /// object picks which check runs: bodies, or beams (curves are first turned into their
        /// beams). Enumerable.All is true for an empty sequence, so a selection yielding no bodies
        /// or beams counts as overridden.
        /// </summary>
        protected bool IsElementSizeOverriddenBySizeControlsForCurrentSelection()
        {
            if (CollectionHelper.IsEmpty(Window.RootContext.Selection))
            {
                return false;
            }

            if (IsFilterByBody())
            {
                var selectedObject = Window.RootContext.Selection.FirstOrDefault();
                if (selectedObject == null)
                {
                    return false;
                }

                if (TypeHelper.IsType<INominalBody>(selectedObject.GetType()))
                {
                    return AmiToolHelper.GetBodiesFromSelection(Window).All(AmiToolHelper.IsSelectionOnSizeControl);
                }

                var selection = Window.RootContext.Selection;
                if (TypeHelper.IsType<Sketch.ISketchCurve>(selectedObject.GetType()))
                {
                    var beamsFromSelection = AmiToolHelper.GetBeamsFromSelection(selection);
                    if (beamsFromSelection.Any())
                    {
                        // The selection is replaced with the beams so the beam check below looks
                        // at beams, not curves; selectedObject becomes the first beam so the type
                        // test passes.
                        selection = new Collection<IEvaluation>();
                        foreach (var beam in beamsFromSelection)
                        {
                            selection.AddUnique(beam);
                        }
                        selectedObject = selection.First();
                    }
                }

                if (TypeHelper.IsType<IBeam>(selectedObject.GetType()))
                {
                    return AmiToolHelper.GetBeamsFromSelection(selection).All(AmiToolHelper.IsSelectionOnSizeControl);
                }
            }

            // Sweep-face filtering never reports an override. A body-mode selection that is
            // neither a body nor a beam also reaches this point.
            if (IsFilterBySweepFaces())
            {
                return false;
            }

            // A face counts as overridden when it has its own size control or when its parent body
            // does.
            return IsFilterByFaces() && AmiToolHelper.GetFacesFromSelection().All(face => AmiToolHelper.IsSelectionOnSizeControl(face) || AmiToolHelper.IsSelectionOnSizeControl(face.GetParent<INominalBody>()));
        }
        
        /// <summary>
        /// Reports whether a size control defines the given parameter. This applies only in face
        /// mode without sweep faces, and only when exactly one selected face has a size control.
        /// For example, two faces with controls give false, even if both define the parameter.
        /// </summary>
        private bool IsPropertyOverridenBySizeControl(AnalysisMeshFaceControlParameterType paramType)
        {
            if (IsFilterByFaces() && !IsFilterBySweepFaces())
            {
                var faces = AmiToolHelper.GetFacesFromSelection().Where(face => AmiToolHelper.IsSelectionOnSizeControl(face));
                if (faces.Count() != 1)
                {
                    return false;
                }

                return AnalysisMeshFaceControl.GetControl(faces.Single()).IsParameterDefined(paramType);
            }
            return false;
        }

        /// <summary>
        /// Returns the default as the integer code of the matching enum, or null when there is no
        /// single default. That happens for transition ratio and growth rate when the model has
        /// both sheet and solid bodies, or neither, and for parameter types not handled here.
        /// </summary>
        public int? GetDefaultValueForSetting(AnalysisMeshSettingsParameterType parameterType)
        {
            var isRootContextSheetBody = AmiMeshSettingsHelper.CheckModelHasSheetBodies(Window);
            var isRootContextSolidBody = AmiMeshSettingsHelper.CheckModelHasSolidBodies(Window);
            var physicsType = AmiMeshHelper.GetPhysicsType();

            switch (parameterType)
            {
                case AnalysisMeshSettingsParameterType.MeshingAlgorithm:
                    // The meshing algorithm default is the physics type's own integer value.
                    return (int)(AmiMeshHelper.GetPhysicsType());
                case AnalysisMeshSettingsParameterType.GeneralMeshingLevel:
                    return IsFilterByBody() ? (int)GeneralMeshingLevelType.Coarse : (int)GeneralMeshingLevelType.Medium;
                case AnalysisMeshSettingsParameterType.FreeMeshType:
                    // A user setting chooses tetrahedron or polyhedron only for free,
                    // geometry-based blocking meshing; every other combination gets polyhedron.
                    if (Handler.MeshingType == MeshingType.Free &&
                        Handler.BlockingMeshingType == BlockingMeshingType.GeometryBased)
                        return (int)(UserSettings.Default.AmiMeshSettings.FreeMeshTypeOption ==
                                    AmiMeshSettings.FreeMeshType.TetrahedronOnly ? FreeMeshType.Tetrahedron :
                                            FreeMeshType.Polyhedron);

                    return (int)FreeMeshType.Polyhedron;
                case AnalysisMeshSettingsParameterType.AbortOnMaxSkewnessExceeded:
                case AnalysisMeshSettingsParameterType.AbortOnMaxAspectRatioExceeded:
                    return (int)QaqcCheckOptionType.Disable;
                case AnalysisMeshSettingsParameterType.TransitionRatio:
                    // A model holding both sheet and solid bodies has no shared default, so null
                    // is returned before any flags are read.
                    if (isRootContextSheetBody && isRootContextSolidBody)
                        return null;

                    // In free meshing the curvature and proximity user flags map directly to a
                    // ratio type. For example, curvature on and proximity off gives Curvature;
                    // both off gives None.
                    if (Handler.MeshingType == MeshingType.Free && UserSettings.Default.AmiMeshSettings.CurvatureFlag &&
                                    UserSettings.Default.AmiMeshSettings.ProximityFlag)
                    {
                        return (int)(TransitionRatioType.CurvatureProximity);
                    }

                    if (Handler.MeshingType == MeshingType.Free && UserSettings.Default.AmiMeshSettings.CurvatureFlag &&
                                                      !UserSettings.Default.AmiMeshSettings.ProximityFlag)
                    {
                        return (int)(TransitionRatioType.Curvature);
                    }

                    if (Handler.MeshingType == MeshingType.Free &&
                        !UserSettings.Default.AmiMeshSettings.CurvatureFlag &&
                         UserSettings.Default.AmiMeshSettings.ProximityFlag)
                    {
                        return (int)(TransitionRatioType.Proximity);
                    }

                    if (Handler.MeshingType == MeshingType.Free &&
                        !UserSettings.Default.AmiMeshSettings.CurvatureFlag &&
                        !UserSettings.Default.AmiMeshSettings.ProximityFlag)
                    {
                        return (int)(TransitionRatioType.None);
                    }

                    // Outside free meshing the kind of body decides. Fluids physics always gets
                    // CurvatureProximity. Otherwise solid models get Curvature and sheet models
                    // get None. A model with neither kind breaks out and returns null.
                    if (isRootContextSolidBody)
                        return physicsType == PhysicsType.Fluids ? (int)TransitionRatioType.CurvatureProximity : (int)TransitionRatioType.Curvature;

                    if (isRootContextSheetBody)
                        return physicsType == PhysicsType.Fluids ? (int)TransitionRatioType.CurvatureProximity : (int)TransitionRatioType.None;

                    break;
                case AnalysisMeshSettingsParameterType.VolumeMeshGrowthRate:
                    if (isRootContextSheetBody && isRootContextSolidBody)
                        return null;

                    // Solid models grow at Medium for fluids and Fast otherwise; sheet-only models
                    // always grow at Fast.
                    if (isRootContextSolidBody)
                        return physicsType == PhysicsType.Fluids ? (int)GrowthRateValueType.Medium : (int)GrowthRateValueType.Fast;

                    if (isRootContextSheetBody)
                        return (int)GrowthRateValueType.Fast;

                    break;
                case AnalysisMeshSettingsParameterType.ElementShape:
                    if (Handler.MeshingType == MeshingType.Free)
                    {
                        return (int)ElementShapeType.AllTriangles;
                    }

                    return (int)ElementShapeType.QuadDominant;
                case AnalysisMeshSettingsParameterType.MeshMethod:
                    // In free meshing, Patch is used for geometry-based blocking or when automatic
                    // hex blocking is off. For example, free meshing that is not geometry-based
                    // with the flag on falls through to AutomaticHex.
                    var blockingAutomaticHexMeshing = IncubatorOptions.MelmedexAutoMeshing || LegacyBehavior.IsLegacy(1.322);
                    if (Handler.MeshingType == MeshingType.Free)
                    {
                        if (Handler.BlockingMeshingType == BlockingMeshingType.GeometryBased ||
                            !blockingAutomaticHexMeshing)
                        {
                            return (int)MeshMethodType.Patch;
                        }
                    }

                    return (int)MeshMethodType.AutomaticHex;
                case AnalysisMeshSettingsParameterType.BlockingMaterials:
                    // Convert.ToInt32(false) is 0.
                    return Convert.ToInt32(false);
                case AnalysisMeshSettingsParameterType.NumberOfDivisionsSelection:
                    return (int)(BlockingOption.DivisionsOnEdges);
                case AnalysisMeshSettingsParameterType.AdvancedBlockingMethod:
                    return UserSettings.Default.BlockingSettings.MeshMethod;
                case AnalysisMeshSettingsParameterType.AssociateInnerVertex:
                    return Convert.ToInt32(UserSettings.Default.BlockingSettings.AssociateInner);
                case AnalysisMeshSettingsParameterType.UseNormalProjection:
                    return Convert.ToInt32(UserSettings.Default.BlockingSettings.NormalProjection);
                case AnalysisMeshSettingsParameterType.BlockMaterialAssignment:
                    return Convert.ToInt32(BlockMaterialOptionType.SingleBlock);
            }

            return null;
        }

        /// <summary>
        /// Builds min/max bounds for validating the given property from the other size fields. Only
        /// enabled fields that have been initialized contribute. A bound that is not set keeps the
        /// settings object's default.
        /// </summary>
        protected virtual IMelmedexMeshSettingsParameters GetCurrentValuesForValidation(AnalysisMeshSettingsParameterType propertyType)
		{
			var validationSettings = new AnalysisMeshValidationSettings();
			switch (propertyType)
			{
				// The maximum proximity size may not fall below the curvature minimum size.
				case AnalysisMeshSettingsParameterType.ProximityMaximumSize:
					if (IsCurvatureSizeFunctionInitialized && _curvatureMinimumSize.Enabled)
					{
						validationSettings.MinimumSize = _curvatureMinimumSize.Value;
					}

					break;
				case AnalysisMeshSettingsParameterType.CurvatureMinimumSize:
					if (IsElementSizeInitialized && _elementSize.Enabled)
					{
						validationSettings.MaximumSize = _elementSize.Value;
					}

					// Defeature size becomes the lower bound only when it and the curvature
					// minimum size are both enabled and positive. For example, a curvature minimum
					// of 2 and a defeature size of 0.5 give a MinimumSize of 0.5.
					if (_curvatureMinimumSize.Enabled && _curvatureMinimumSize.Value > 0 && DefeatureSize.Enabled && DefeatureSize.Value > 0)
					{
						validationSettings.MinimumSize = DefeatureSize.Value;
					}

					break;
				case AnalysisMeshSettingsParameterType.ElementSize:
					if (IsCurvatureSizeFunctionInitialized && _curvatureMinimumSize.Enabled)
					{
						validationSettings.MinimumSize = _curvatureMinimumSize.Value;
					}

					// For the element size itself, its current value is also passed as the
					// maximum.
					if (IsElementSizeInitialized && _elementSize.Enabled)
					{
						validationSettings.MaximumSize = _elementSize.Value;
					}

					break;
				case AnalysisMeshSettingsParameterType.ProximityMinimumSize:
					if (IsElementSizeInitialized && _elementSize.Enabled)
					{
						validationSettings.MaximumSize = _elementSize.Value;
					}

					if (_proximityMinimumSize.Enabled && _proximityMinimumSize.Value > 0 && DefeatureSize.Enabled && DefeatureSize.Value > 0)
					{
						validationSettings.MinimumSize = DefeatureSize.Value;
					}

					break;
				case AnalysisMeshSettingsParameterType.DefeaturingTolerance:
					// The defeaturing tolerance is capped by the smallest active minimum size; in
					// free meshing that cap is double.MaxValue.
					validationSettings.MaximumSize = GetTempMaxSizeValue(AnalysisMeshSettingsParameterType.DefeaturingTolerance);
					break;
			}

			return validationSettings;
		}

		/// <summary>
		/// Resets the minimums to 0 and the maximums to Int32.MaxValue. CleanTempSizeValues uses
		/// double.MaxValue for the same maximums.
		/// </summary>
		public virtual void ClearTextboxMinMaxValues()
		{
			_elementSize.MinimumValue = 0d;
			_curvatureMinimumSize.MinimumValue = 0d;
			_proximityMinimumSize.MinimumValue = 0d;
			_curvatureMinimumSize.MaximumValue = Int32.MaxValue;
			_proximityMinimumSize.MaximumValue = Int32.MaxValue;
			DefeatureSize.MaximumValue = Int32.MaxValue;
		}

		/// <summary>
		/// Checks enhanced properties first, then face filtering, then body or sweep-face
		/// filtering. When none applies it returns an empty collection.
		/// </summary>
		public ICollection<IEvaluation> ResolveSelectionForSettingsChange()
		{
            if (IsFromEnhancedProperties())
            {
                return AmiToolHelper.GetGeometryFromSelection();
            }

            if (IsFilterByFaces())
            {
                return GetAllSelectedFaces();
            }

            if (IsFilterByBody() || IsFilterBySweepFaces())
            {
                return GetAllSelectedBodies();
            }

            return EmptyCollection<IEvaluation>.Default;
        }

		/// <summary>
		/// In automatic meshing in MeshSettings mode, outside enhanced properties, with bodies or
		/// faces selected, a non-null value from the handler's current mesh settings wins.
		/// Otherwise the selection decides.
		/// </summary>
		protected int? ResolveIntegerPropertyValue(AnalysisMeshSettingsParameterType parameterType)
		{
			var selection = ResolveSelectionForSettingsChange();
			if (Handler.MeshingType == MeshingType.Automatic && Handler.CurrentToolMode == AddMeshToolMode.MeshSettings && !IsFromEnhancedProperties() &&
			    (selection.OfType<INominalBody>().Any() ||
			     selection.OfType<INominalFace>().Any()))
			{
				if (Handler.CurrentMeshSettings != null)
				{
					var value =
						AmiMeshSettingsHelper.GetIntegerPropertyFromMeshSettings(parameterType, Handler.CurrentMeshSettings);
					if (value != null)
					{
						return value;
					}
				}
			}
			// With nothing selected, the root-level value is used.
			if (selection == null || !selection.Any())
			{
                return AmiMeshSettingsHelper.GetRootIntegerProperty(parameterType);
			}

			var selectedBodies = selection.OfType<INominalBody>().ToList();
			var selectedFaces = selection.OfType<INominalFace>().ToList();
            // Bodies and faces cannot be resolved together, and other geometry alone has no value,
            // so both cases return null.
            if ((!selectedBodies.Any() && !selectedFaces.Any()) || (selectedBodies.Any() && selectedFaces.Any()))
            {
                return null;
            }

		    if (selectedBodies.Any())
			{
				// The helper combines the value across all selected bodies.
				return AmiMeshSettingsHelper.ResolveIntegerProperty(parameterType, selectedBodies);
			}

			if (selectedFaces.Any())
			{
				return AmiMeshSettingsHelper.ResolveIntegerProperty(parameterType, selectedFaces);
			}
		    return null;
		}

		/// <summary>
		/// Checks that stored body settings keep defeaturing tolerance ≤ minimum size ≤ element
		/// size for each active size function. Lifted nullable comparisons are false when either
		/// side is null, so missing values never fail a check. For example, curvature minimum 3
		/// with element size 2 gives false; curvature minimum 0.1 with tolerance 0.2 gives false. A
		/// null SizeFunction always passes.
		/// </summary>
		public bool ValidateExistingBodySettings(IAnalysisMeshBodySettings bodysetting)
		{
			double? elementSize = bodysetting.MaximumSize;
			double? defeaturingTolerance = bodysetting.DefeaturingTolerance;
			double? proximityMinimumSize = bodysetting.ProximityMinimumSize;
			double? curvatureMinimumSize = bodysetting.MinimumSize;
			if (bodysetting.SizeFunction != null)
			{
				SizeFunctionType sizeFunctionMode = (SizeFunctionType)bodysetting.SizeFunction;
				if (sizeFunctionMode == SizeFunctionType.Curvature || sizeFunctionMode == SizeFunctionType.Both)
				{
					if (curvatureMinimumSize > 0 && curvatureMinimumSize > elementSize)
					{
						return false;
					}

					if (defeaturingTolerance > 0 && curvatureMinimumSize < defeaturingTolerance)
					{
						return false;
					}
				}
				if (sizeFunctionMode == SizeFunctionType.Proximity || sizeFunctionMode == SizeFunctionType.Both)
				{
					if (proximityMinimumSize > 0 && proximityMinimumSize > elementSize)
						return false;

					if (defeaturingTolerance > 0 && proximityMinimumSize < defeaturingTolerance)
						return false;
				}
			}
			return true;
		}

        /// <summary>
        /// Removes all temporary bounds: minimums go to 0 and maximums to double.MaxValue.
        /// </summary>
        public void CleanTempSizeValues()
		{
			_elementSize.MinimumValue = 0d;
			_curvatureMinimumSize.MinimumValue = 0d;
			_proximityMinimumSize.MinimumValue = 0d;
            DefeatureSize.MaximumValue = double.MaxValue;
            _curvatureMinimumSize.MaximumValue = double.MaxValue;
            _proximityMinimumSize.MaximumValue = double.MaxValue;

		}

		/// <summary>
		/// Element size's minimum follows the curvature and proximity minimum sizes; those minimums
		/// in turn follow the defeature size.
		/// </summary>
		public void UpdateTempMinSizeValue()
		{
			_elementSize.MinimumValue = GetTempMinSizeValue(AnalysisMeshSettingsParameterType.ElementSize);
			_curvatureMinimumSize.MinimumValue = GetTempMinSizeValue(AnalysisMeshSettingsParameterType.CurvatureMinimumSize);
			_proximityMinimumSize.MinimumValue = GetTempMinSizeValue(AnalysisMeshSettingsParameterType.ProximityMinimumSize);
		}

		/// <summary>
		/// Curvature and proximity minimum sizes are capped at a positive element size. When
		/// element size is not positive, their previous maximums are left as they are.
		/// </summary>
		public void UpdateTempMaxSizeValue()
		{
			if (_elementSize.Value > 0)
			{
				_proximityMinimumSize.MaximumValue = _elementSize.Value;
                _curvatureMinimumSize.MaximumValue = _elementSize.Value;
			}

			DefeatureSize.MaximumValue = GetTempMaxSizeValue(AnalysisMeshSettingsParameterType.DefeaturingTolerance);
		}

		/// <summary>
		/// Returns 0 when no positive source exists. For the defeaturing tolerance it takes the
		/// smaller of the enabled positive minimum sizes, falling back to element size. For
		/// example, proximity 1.5 and curvature 0.8 give 0.8. Free meshing then replaces the result
		/// with double.MaxValue.
		/// </summary>
		private double GetTempMaxSizeValue(AnalysisMeshSettingsParameterType property)
		{
			double maxSize = 0;
			switch (property)
			{
				case AnalysisMeshSettingsParameterType.ProximityMinimumSize:
				case AnalysisMeshSettingsParameterType.CurvatureMinimumSize:
					if (_elementSize.Value > 0)
					{
						maxSize = (_elementSize.Value);
					}
					break;
				case AnalysisMeshSettingsParameterType.DefeaturingTolerance:
					if (_proximityMinimumSize.Enabled && _curvatureMinimumSize.Enabled && _proximityMinimumSize.Value > 0 && _curvatureMinimumSize.Value > 0)
					{
						maxSize = Math.Min(_proximityMinimumSize.Value, _curvatureMinimumSize.Value);
					}
					else if (_proximityMinimumSize.Enabled && _proximityMinimumSize.Value > 0)
					{
						maxSize = (_proximityMinimumSize.Value);
					}
					else if (_curvatureMinimumSize.Enabled && _curvatureMinimumSize.Value > 0)
					{
						maxSize = (_curvatureMinimumSize.Value);
					}
					else if (_elementSize.Value > 0)
					{
						maxSize = (_elementSize.Value);
					}
					if (Handler.MeshingType == MeshingType.Free)
					{
						maxSize = Double.MaxValue;
					}
					break;
			}
			return maxSize;
		}

		/// <summary>
		/// Returns 0 when nothing sets a floor.
		/// </summary>
		private double GetTempMinSizeValue(AnalysisMeshSettingsParameterType property)
		{
			double minSize = 0d;
		    // True when the current settings use PreBasedDefeaturing; null current settings give
		    // false.
		    bool isMeshBasedDefeaturingOff = Handler.CurrentMeshSettings?.MeshBasedDefeaturing == MeshBasedDefeaturingType.PreBasedDefeaturing;
			switch (property)
			{
				case AnalysisMeshSettingsParameterType.CurvatureMinimumSize:
				case AnalysisMeshSettingsParameterType.ProximityMinimumSize:
                    // Curvature and proximity minimum sizes may not go below a positive defeature
                    // size, unless pre-based defeaturing is active.
                    if (DefeatureSize.Value > 0 && !isMeshBasedDefeaturingOff)
					{
						minSize = DefeatureSize.Value;
					}
			        break;
				case AnalysisMeshSettingsParameterType.ElementSize:
					// With both minimum sizes enabled and positive, element size may not go below
					// the larger one. For example, 1.5 and 0.8 give 1.5.
					if (_proximityMinimumSize.Enabled && _curvatureMinimumSize.Enabled)
					{
						if (_proximityMinimumSize.Value > 0 && _curvatureMinimumSize.Value > 0)
						{
							minSize = Math.Max(_proximityMinimumSize.Value, _curvatureMinimumSize.Value);
						}
						else
						{
							if (_proximityMinimumSize.Value > 0)
							{
								minSize = _proximityMinimumSize.Value;
							}

							// If only proximity is positive, its value stays and the defeature
							// size may raise it. A positive curvature value takes over regardless
							// of proximity.
							if (_curvatureMinimumSize.Value > 0)
							{
								minSize = (_curvatureMinimumSize.Value);
							}
							else if (DefeatureSize.Value > 0 && !isMeshBasedDefeaturingOff)
							{
								minSize = Math.Max(minSize, DefeatureSize.Value);
							}
						}
					}
					else if (_proximityMinimumSize.Enabled && _proximityMinimumSize.Value > 0)
					{
						// With only proximity enabled, the floor is the larger of proximity and an
						// applicable defeature size. For example, 0.8 and 1.2 give 1.2.
						minSize = DefeatureSize.Value > 0 && !isMeshBasedDefeaturingOff ? Math.Max(_proximityMinimumSize.Value, DefeatureSize.Value) : _proximityMinimumSize.Value;
					}
					else if (_curvatureMinimumSize.Enabled && _curvatureMinimumSize.Value > 0)
					{
						minSize = DefeatureSize.Value > 0 && !isMeshBasedDefeaturingOff ? Math.Max(_curvatureMinimumSize.Value, DefeatureSize.Value) : _curvatureMinimumSize.Value;
					}
					else if (DefeatureSize.Value > 0 && !isMeshBasedDefeaturingOff && AmiMeshHelper.GetPhysicsType() != PhysicsType.Structural)
					{
						minSize = DefeatureSize.Value;
					}
					break;
			}
			return minSize;
		}

		/// <summary>
		/// Follows the same rules as the integer version, with two differences. In automatic
		/// MeshSettings mode it returns the mesh-settings value even when that value is null. An
		/// empty selection returns null instead of a root value.
		/// </summary>
		protected double? ResolveDoublePropertyValue(AnalysisMeshSettingsParameterType parameterType)
		{
			var selection = ResolveSelectionForSettingsChange();
            if (Handler.MeshingType == MeshingType.Automatic && Handler.CurrentToolMode == AddMeshToolMode.MeshSettings && !IsFromEnhancedProperties() &&
			    (selection.OfType<INominalBody>().Any() || selection.OfType<INominalFace>().Any()))
			{
				if (Handler.CurrentMeshSettings != null)
				{
					return AmiMeshSettingsHelper.GetDoublePropertyFromMeshSettings(parameterType, Handler.CurrentMeshSettings);
				}
			}
            if (selection == null || !selection.Any())
			{
				return null;
			}

			var selectedBodies = selection.OfType<INominalBody>().ToList();
		    var selectedFaces = selection.OfType<INominalFace>().ToList();

            if ((!selectedBodies.Any() && !selectedFaces.Any()) || (selectedBodies.Any() && selectedFaces.Any()))
            {
                return null;
            }

		    if (selectedBodies.Any())
			{
                return AmiMeshSettingsHelper.ResolveDoubleProperty(parameterType, selectedBodies);
			}

			if (selectedFaces.Any())
			{
                return AmiMeshSettingsHelper.ResolveDoubleProperty(parameterType, selectedFaces);
			}

			return null;
		}
	}
}
