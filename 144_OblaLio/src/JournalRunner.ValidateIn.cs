/*
 * Replays one journal validation entry. HandleValidateIn takes the expected class name from
 * tokens[i] and reads the following tokens as command=expected pairs. For each pair it picks a
 * target object held by JournalManager, calls the named method on it through reflection and
 * compares the result with the journal text. Scalar results are compared on the spot and gathered
 * into an error text. Structured results are collected and passed, after the loop, to one of the
 * Compute or Compare methods, such as the rotate, analysis and autoscale comparers below. The
 * validate class on JournalManager is switched for the entry and put back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using OblaLio.Journal;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio
{
	public partial class JournalRunner
	{
		/// <summary>
		/// Returns the outcome for the validation entry that starts at tokens[i]. That token must
		/// contain '=' with the expected class name after it, because parts[1] is read without a
		/// check.
		/// </summary>
		private OblaLio.Journal.ReplayOutcome HandleValidateIn(int i, string[] tokens)
		{
			// These three outcomes sit outside the try so the check after the catch can read them.
			// CheckValidationSets sets areaOutcome and lengthOutcome. validationOutcome becomes
			// ReplayValidationFailure on any scalar mismatch.
			OblaLio.Journal.ReplayOutcome areaOutcome = OblaLio.Journal.ReplayOutcome.Success;
			OblaLio.Journal.ReplayOutcome validationOutcome = OblaLio.Journal.ReplayOutcome.Success;
			OblaLio.Journal.ReplayOutcome lengthOutcome = OblaLio.Journal.ReplayOutcome.Success;
			try
			{
				string[] parts = tokens[i].Split(new char[]
				{
					'='
				});
				// For example "X=SomeCommand" gives "SomeCommand". The value may be changed later
				// by the UV grid redirect or by stripping DiscoPrefix.
				string validateClassName = parts[1];
				// Each flag records that a kind of result was seen. Together they choose which
				// comparer decides the outcome after the loop.
				bool hasArea = false;
				bool hasLength = false;
				bool hasAutoScale = false;
				bool hasRotate = false;
				bool hasSelection = false;
				bool hasMassProperties = false;
				bool hasUVGrid = false;
				bool hasMiniToolbar = false;
				bool hasFindFix = false;
				bool hasMenu = false;
				bool hasAnalysis = false;
				bool hasImage = false;
				// Area and length pairs are collected here, not compared one by one, so that
				// CheckValidationSets can judge them as whole sets.
				List<double> expectedAreas = new List<double>();
				List<double> actualAreas = new List<double>();
				List<double> expectedLengths = new List<double>();
				List<double> actualLengths = new List<double>();
				ValidationData<OblaLio.UserInterface.JournalAutoScaleInfo> autoScaleData = new ValidationData<OblaLio.UserInterface.JournalAutoScaleInfo>();
				ValidationData<OblaLio.UserInterface.JournalRotateInfo> rotateData = new ValidationData<OblaLio.UserInterface.JournalRotateInfo>();
				ValidationData<OblaLio.Commands.ValidationInfo> selectionData = new ValidationData<OblaLio.Commands.ValidationInfo>();
				ValidationData<OblaLio.UserInterface.JournalUVGridInfo> uvGridData = new ValidationData<OblaLio.UserInterface.JournalUVGridInfo>();
				ValidationData<OblaLio.UserInterface.FindFixValidationInfo> findFixData = new ValidationData<OblaLio.UserInterface.FindFixValidationInfo>();
				ValidationData<OblaLio.UserInterface.JournalImageInfo> imageData = new ValidationData<OblaLio.UserInterface.JournalImageInfo>();
				ValidationData<OblaLio.MenuValidation.MenuValidationInfo> menuData = new ValidationData<OblaLio.MenuValidation.MenuValidationInfo>();
				ValidationData<OblaLio.MiniToolbarValidation.MiniToolbarValidationInfo> miniToolbarData = new ValidationData<OblaLio.MiniToolbarValidation.MiniToolbarValidationInfo>();
				ValidationData<OblaLio.UserInterface.JournalAnalysisInfo> analysisData = new ValidationData<OblaLio.UserInterface.JournalAnalysisInfo>();
				// Keeps the last command read, which is also the name passed to
				// CheckValidationSets after the loop.
				string commandName = string.Empty;
				string errorMessages = string.Empty;
				// Working copy of the journal line. Each mismatched expected value is replaced
				// with the actual value, so the line can be rewritten if the user accepts an
				// update.
				string currentLine = OblaLio.UserInterface.Session.JournalReader.CurrentLine;
				for (int j = 0; j < tokens.Length; j++)
				{
					// The expansion is written back into the caller's tokens array.
					tokens[j] = Environment.ExpandEnvironmentVariables(tokens[j]);
				}
				int tokenCount = tokens.Length;
				// Holds the validate classes as they were before the first redirect in this entry,
				// captured only once. A null value tells the finally block that nothing was
				// redirected.
				object savedValidateClass = null;
				object savedMassPropertiesValidateClass = null;
				string className;
				string operation;
				string subject;
				string property;
				string action;
				try
				{
					// The loop starts after the class-name token. Reading method parameters also
					// advances k, so those tokens are never treated as commands.
					for (int k = i + 1; k < tokenCount; k++)
					{
						// When this is false, the arguments are already prepared and the following
						// tokens are not read as parameters.
						bool readParameters = true;
						object[] arguments = null;
						string key;
						// Tokens for which Split returns false are skipped.
						if (this.Split(tokens[k], '=', out commandName, out key))
						{
							// Autoscale: the expected info is parsed here and the validation
							// target becomes the scene with that id. If there is no such scene,
							// the whole entry passes without being checked.
							if (commandName == "ValidateAutoScaleInfo")
							{
								autoScaleData.JournalInfo = OblaLio.UserInterface.JournalAutoScaleInfo.FromString(key);
								uint sceneId = autoScaleData.JournalInfo.SceneId;
								if (savedValidateClass == null)
								{
									savedValidateClass = OblaLio.Journal.JournalManager.Instance.JournalValidateClass;
								}
								if (savedMassPropertiesValidateClass == null)
								{
									savedMassPropertiesValidateClass = OblaLio.Journal.JournalManager.Instance.JournalMassPropertiesValidateClass;
								}
								OblaLio.UserInterface.GraphicsScene graphicsScene = OblaLio.UserInterface.GraphicsSceneContext.TryGetScene(sceneId);
								if (graphicsScene != null)
								{
									OblaLio.Journal.JournalManager.Instance.JournalValidateClass = graphicsScene;
								}
								else
								{
									// Returning here still runs the finally block, which restores
									// the classes saved above.
									return OblaLio.Journal.ReplayOutcome.Success;
								}
							}
							else if (commandName == "ValidateMassProperties")
							{
								// Mass-properties entries are only queued, together with their
								// journal line number and state. ComputeMassPropertyDifferences
								// compares them once the matching EndMarker sets
								// hasMassProperties.
								OblaLio.Journal.JournalMassPropertiesInfo jmp = OblaLio.Journal.JournalMassPropertiesInfo.FromString(key);
								jmp.lineNumberInJournalFile = OblaLio.UserInterface.Session.JournalReader.LineNumber;
								jmp.journalLineState = OblaLio.UserInterface.Session.JournalReader.JournalLineState;
								this.massPropertiesInfoList.Add(jmp);
								return OblaLio.Journal.ReplayOutcome.Success;
							}
							else if (commandName == "BeginMarker")
							{
								// BeginMarker opens a block that spans several journal lines. For
								// mass properties it empties the queue. For SetSelectionCommand it
								// starts collecting selection XML in fields that last across calls
								// until EndMarker.
								if (validateClassName == typeof(OblaLio.Commands.RegenerateMassPropertiesValidationCommand).Name)
								{
									this.massPropertiesInfoList.Clear();
								}
								else if (validateClassName == typeof(OblaLio.Commands.SetSelectionCommand).Name)
								{
									this.inMultiLineSelectionValidation = true;
									this.multiLineSelectionValidationXml = string.Empty;
									this.multiLineSelectionValidationActualInfo = null;
								}
								return OblaLio.Journal.ReplayOutcome.Success;
							}
							else if (commandName == "ValidateUVGridInfo")
							{
								// UV grid: the target becomes the active tool and the command
								// becomes FindUVGridInfo, called with the journal info's Id. The
								// expected class name is set to the tool's own type name so that
								// the class check below matches.
								uvGridData.JournalInfo = OblaLio.UserInterface.JournalUVGridInfo.FromString(key);
								uint uvSceneId = uvGridData.JournalInfo.SceneId;
								if (savedValidateClass == null)
								{
									savedValidateClass = OblaLio.Journal.JournalManager.Instance.JournalValidateClass;
								}
								if (savedMassPropertiesValidateClass == null)
								{
									savedMassPropertiesValidateClass = OblaLio.Journal.JournalManager.Instance.JournalMassPropertiesValidateClass;
								}
								if (OblaLio.UserInterface.GraphicsSceneContext.TryGetScene(uvSceneId) != null)
								{
									OblaLio.Journal.JournalManager.Instance.JournalValidateClass = ((IHostWindow)JournalRunner.ActiveWindow).ActiveTool;
									commandName = "FindUVGridInfo";
									readParameters = false;
									arguments = new object[]
									{
										uvGridData.JournalInfo.Id
									};
									validateClassName = ((IHostWindow)JournalRunner.ActiveWindow).ActiveTool.GetType().Name;
								}
								else
								{
									return OblaLio.Journal.ReplayOutcome.Success;
								}
							}
							else if (JournalRunner.ActiveWindow != null)
							{
								// For any other command, an active tool that implements
								// IJournalValidateClassProvider may supply its own target for this
								// class and command pair.
								IJournalValidateClassProvider journalValidateClassProvider = ((IHostWindow)JournalRunner.ActiveWindow).ActiveTool as IJournalValidateClassProvider;
								if (journalValidateClassProvider != null)
								{
									object journalValidateClass;
									if (journalValidateClassProvider.TryGetJournalValidateClass(validateClassName, commandName, out journalValidateClass))
									{
										if (savedValidateClass == null)
										{
											savedValidateClass = OblaLio.Journal.JournalManager.Instance.JournalValidateClass;
										}
										if (savedMassPropertiesValidateClass == null)
										{
											savedMassPropertiesValidateClass = OblaLio.Journal.JournalManager.Instance.JournalMassPropertiesValidateClass;
										}
										OblaLio.Journal.JournalManager.Instance.JournalValidateClass = journalValidateClass;
									}
								}
							}
							// With no validate class set, the step is reported as not having taken
							// place.
							if (OblaLio.Journal.JournalManager.Instance.JournalValidateClass != null)
							{
								string actualClassName;
								// The mass-properties class is used only when its type name
								// matches the expected class. Otherwise it is cleared on the
								// shared JournalManager and the general validate class is used
								// instead.
								if (OblaLio.Journal.JournalManager.Instance.JournalMassPropertiesValidateClass != null)
								{
									actualClassName = OblaLio.Journal.JournalManager.Instance.JournalMassPropertiesValidateClass.GetType().Name;
									if (actualClassName != validateClassName)
									{
										OblaLio.Journal.JournalManager.Instance.JournalMassPropertiesValidateClass = null;
										actualClassName = OblaLio.Journal.JournalManager.Instance.JournalValidateClass.GetType().Name;
									}
								}
								else
								{
									actualClassName = OblaLio.Journal.JournalManager.Instance.JournalValidateClass.GetType().Name;
								}
								object validateTarget;
								if (OblaLio.Journal.JournalManager.Instance.JournalMassPropertiesValidateClass != null)
								{
									validateTarget = OblaLio.Journal.JournalManager.Instance.JournalMassPropertiesValidateClass;
								}
								else
								{
									validateTarget = OblaLio.Journal.JournalManager.Instance.JournalValidateClass;
								}
								// Mini-toolbar validation always uses its own dedicated class,
								// whatever the two classes above hold.
								if (validateClassName == typeof(OblaLio.MiniToolbarValidation.ValidateMiniToolbarCommand).Name)
								{
									actualClassName = OblaLio.Journal.JournalManager.Instance.JournalMiniToolbarValidateClass.GetType().Name;
									validateTarget = OblaLio.Journal.JournalManager.Instance.JournalMiniToolbarValidateClass;
								}
								else if (validateClassName.StartsWith(this.DiscoPrefix))
								{
									// Names that carry DiscoPrefix are compared without it, and
									// the stripped name is kept for the rest of the loop.
									validateClassName = validateClassName.Substring(this.DiscoPrefix.Length);
								}
								if (validateClassName != actualClassName)
								{
									// A class mismatch fails the entry only when
									// ValidateDuringReplay is on. Otherwise the entry passes
									// unchecked.
									if (OblaLio.Journal.JournalManager.Instance.ValidateDuringReplay)
									{
										OblaLio.Journal.JournalManager.ShowValidationError(string.Format("Validation error: step#{0:D5}# during replay. Expected validation class {1}, but found {2}.", OblaLio.Journal.JournalManager.Instance.JournalReplayingStepNumber, validateClassName, actualClassName));
										return OblaLio.Journal.ReplayOutcome.ReplayValidationFailure;
									}
									else
									{
										return OblaLio.Journal.ReplayOutcome.Success;
									}
								}
								else
								{
									// The method is found by name alone, so an overloaded name
									// would make GetMethod throw AmbiguousMatchException.
									MethodInfo method = validateTarget.GetType().GetMethod(commandName);
									if (method == null)
									{
										BuildOperationInfo(commandName, string.Empty, out className, out operation, out subject, out property, out action);
										OblaLio.Journal.JournalManager.ShowValidationError(string.Format("Validation error: step#{0:D5}# During replay validation, {1} {2} did not successfully occur.", OblaLio.Journal.JournalManager.Instance.JournalReplayingStepNumber, subject, property));
										return OblaLio.Journal.ReplayOutcome.ReplayValidationFailure;
									}
									else
									{
										// Each parameter uses the next token, and the text after
										// its '=' becomes the argument. For example, a method
										// taking an int and a double uses tokens k+1 and k+2, and
										// the loop then resumes at k+3. Int32 and Double values
										// are converted with the current culture, and any other
										// type gets the raw string.
										if (method.GetParameters().Length != 0 & readParameters)
										{
											arguments = new object[method.GetParameters().Length];
											for (int l = 0; l < method.GetParameters().Length; l++)
											{
												ParameterInfo parameterInfo = method.GetParameters()[l];
												parts = tokens[k = k + 1].Split(new char[]
												{
													'='
												});
												if (parameterInfo.ParameterType.Name.Equals("Int32"))
												{
													int intValue = Convert.ToInt32(parts[1]);
													arguments[l] = intValue;
												}
												else if (parameterInfo.ParameterType.Name.Equals("Double"))
												{
													double doubleValue = Convert.ToDouble(parts[1]);
													arguments[l] = doubleValue;
												}
												else if (parameterInfo.ParameterType.Name.Equals("String"))
												{
													arguments[l] = Convert.ToString(parts[1]);
												}
												else
												{
													arguments[l] = parts[1];
												}
											}
										}
										object result;
										try
										{
											// A thrown exception is reported as the Exception
											// outcome and ends the entry. The finally block still
											// restores the classes.
											result = method.Invoke(validateTarget, arguments);
										}
										catch (Exception exception)
										{
											this.OutputError(JournalHelper.OutputTraceDebugPlaybackMessage("Failed to invoke method in", exception));
											OblaLio.Journal.JournalManager.Instance.OnReplayOutcome(OblaLio.Journal.ReplayOutcome.Exception);
											return OblaLio.Journal.ReplayOutcome.Exception;
										}
										bool isEqual = true;
										string actualText;
										// Int32 results are compared as numbers.
										// Convert.ToInt32(key) throws FormatException when the key
										// is not numeric.
										if (method.ReturnParameter.ParameterType.Name.Equals("Int32"))
										{
											int actualInt = Convert.ToInt32(result);
											actualText = Convert.ToString(actualInt);
											int expectedInt = Convert.ToInt32(key);
											if (actualInt != expectedInt)
											{
												isEqual = false;
											}
										}
										else if (method.ReturnParameter.ParameterType.Name.Equals("Double"))
										{
											// Invariant culture makes a key such as "12.5" read
											// the same way on any locale.
											double actualDouble = Convert.ToDouble(result, CultureInfo.InvariantCulture);
											double expectedDouble = Convert.ToDouble(key, CultureInfo.InvariantCulture);
											actualText = Convert.ToString(actualDouble);
											// Only ValidateArea and ValidateLength results are
											// collected here. CheckValidationSets compares them
											// after the loop.
											if (commandName.Equals("ValidateArea"))
											{
												hasArea = true;
												expectedAreas.Add(expectedDouble);
												actualAreas.Add(actualDouble);
												if (DefaultModeler.IsAcis)
												{
													hasArea = true;
												}
											}
											else if (commandName.Equals("ValidateLength"))
											{
												hasLength = true;
												expectedLengths.Add(expectedDouble);
												actualLengths.Add(actualDouble);
												if (DefaultModeler.IsAcis)
												{
													hasLength = true;
												}
											}
										}
										else
										{
											// Each structured result is stored and flagged, and
											// continue skips the text comparison below. For
											// autoscale, JournalInfo was already set by
											// ValidateAutoScaleInfo, so only ActualInfo is filled
											// here, rebuilt from the result's string form.
											if (method.ReturnType.Name == "JournalAutoScaleInfo")
											{
												autoScaleData.ActualInfo = OblaLio.UserInterface.JournalAutoScaleInfo.FromString(result.ToString());
												hasAutoScale = true;
												continue;
											}
											if (method.ReturnType.Name == "JournalRotateInfo")
											{
												rotateData.ActualInfo = (OblaLio.UserInterface.JournalRotateInfo)result;
												rotateData.JournalInfo = OblaLio.UserInterface.JournalRotateInfo.FromString(key);
												hasRotate = true;
												continue;
											}
											if (method.ReturnType.Name == "JournalAnalysisInfo")
											{
												analysisData.ActualInfo = (OblaLio.UserInterface.JournalAnalysisInfo)result;
												analysisData.JournalInfo = OblaLio.UserInterface.JournalAnalysisInfo.FromString(key);
												hasAnalysis = true;
												continue;
											}
											if (method.ReturnType.Name == "ValidationInfo")
											{
												// In multi-line selection mode each line's key is
												// added to the XML buffer and only the latest actual
												// info is kept. The comparison waits for EndMarker.
												if (this.inMultiLineSelectionValidation)
												{
													this.multiLineSelectionValidationXml += key;
													this.multiLineSelectionValidationActualInfo = (OblaLio.Commands.ValidationInfo)result;
													continue;
												}
												selectionData.ActualInfo = (OblaLio.Commands.ValidationInfo)result;
												selectionData.JournalInfo = OblaLio.Commands.ValidationInfo.FromString(key);
												// A journal value that cannot be parsed is a
												// ParseError and ends the entry.
												if (selectionData.JournalInfo == null)
												{
													OblaLio.Journal.JournalManager.Instance.SetLastError(OblaLio.Journal.ReplayOutcome.ParseError, "Journal parse error. Expected validation information. Got nothing.");
													return OblaLio.Journal.ReplayOutcome.ParseError;
												}
												hasSelection = true;
												continue;
											}
											else if (method.Name == "EndMarker")
											{
												// EndMarker closes a BeginMarker block. For mass
												// properties it only raises the flag. For
												// SetSelectionCommand it parses the collected XML as
												// one ValidationInfo and clears the buffers. For any
												// other class it does nothing.
												if (validateClassName == typeof(OblaLio.Commands.RegenerateMassPropertiesValidationCommand).Name)
												{
													hasMassProperties = true;
													continue;
												}
												if (!(validateClassName == typeof(OblaLio.Commands.SetSelectionCommand).Name))
												{
													continue;
												}
												this.inMultiLineSelectionValidation = false;
												selectionData.ActualInfo = this.multiLineSelectionValidationActualInfo;
												selectionData.JournalInfo = OblaLio.Commands.ValidationInfo.FromString(this.multiLineSelectionValidationXml);
												if (selectionData.JournalInfo == null)
												{
													OblaLio.Journal.JournalManager.Instance.SetLastError(OblaLio.Journal.ReplayOutcome.ParseError, "Journal parse error. Expected validation info in " + this.multiLineSelectionValidationXml);
													return OblaLio.Journal.ReplayOutcome.ParseError;
												}
												this.multiLineSelectionValidationXml = string.Empty;
												this.multiLineSelectionValidationActualInfo = null;
												hasSelection = true;
												continue;
											}
											else
											{
												if (method.ReturnType.Name == "Point3D")
												{
													// Point3D results take the key as their text, so the
													// text check below matches unless the result
													// implements ISingleValueJournalEquatable.
													actualText = key;
												}
												else if (method.ReturnType.Name == "JournalUVGridInfo")
												{
													// A null result leaves ActualInfo null.
													uvGridData.ActualInfo = ((result == null) ? null : OblaLio.UserInterface.JournalUVGridInfo.FromString(result.ToString()));
													hasUVGrid = true;
													continue;
												}
												else if (method.ReturnType.Name == "FindFixValidationInfo")
												{
													findFixData.ActualInfo = (OblaLio.UserInterface.FindFixValidationInfo)result;
													findFixData.JournalInfo = OblaLio.UserInterface.FindFixValidationInfo.FromString(key);
													if (findFixData.JournalInfo == null)
													{
														OblaLio.Journal.JournalManager.Instance.SetLastError(OblaLio.Journal.ReplayOutcome.ParseError, "Journal parse error. Expected validation info in \"" + key + "\"");
														return OblaLio.Journal.ReplayOutcome.ParseError;
													}
													hasFindFix = true;
													continue;
												}
												else if (method.ReturnType.Name == "MenuValidationInfo")
												{
													menuData.ActualInfo = (OblaLio.MenuValidation.MenuValidationInfo)result;
													menuData.JournalInfo = OblaLio.MenuValidation.MenuValidationInfo.FromString(key);
													if (menuData.JournalInfo == null)
													{
														OblaLio.Journal.JournalManager.Instance.SetLastError(OblaLio.Journal.ReplayOutcome.ParseError, "Journal parse error. Expected menu validation data from \"" + key + "\".");
														return OblaLio.Journal.ReplayOutcome.ParseError;
													}
													hasMenu = true;
													continue;
												}
												else if (method.ReturnType.Name == "MiniToolbarValidationInfo")
												{
													miniToolbarData.ActualInfo = (OblaLio.MiniToolbarValidation.MiniToolbarValidationInfo)result;
													miniToolbarData.JournalInfo = OblaLio.MiniToolbarValidation.MiniToolbarValidationInfo.FromString(key);
													if (miniToolbarData.JournalInfo == null)
													{
														OblaLio.Journal.JournalManager.Instance.SetLastError(OblaLio.Journal.ReplayOutcome.ParseError, "Journal parse error. Expected MiniToolbar validation data from \"" + key + "\".");
														return OblaLio.Journal.ReplayOutcome.ParseError;
													}
													hasMiniToolbar = true;
													continue;
												}
												else
												{
													if (method.ReturnType.Name == "JournalImageInfo")
													{
														// imageData is typed for JournalImageInfo, so these
														// assignments compile only because
														// JournalAnalysisImageInfo derives from it.
														if (method.ReflectedType.Name == "ValidateAnalysisViewSnapshotCommand")
														{
															imageData.ActualInfo = (OblaLio.UserInterface.JournalAnalysisImageInfo)result;
															imageData.JournalInfo = OblaLio.UserInterface.JournalAnalysisImageInfo.FromString(key);
															hasImage = true;
														}
														else
														{
															imageData.ActualInfo = (OblaLio.UserInterface.JournalImageInfo)result;
															imageData.JournalInfo = OblaLio.UserInterface.JournalImageInfo.FromString(key);
															hasImage = true;
														}
														continue;
													}
													actualText = result.ToString();
												}
											}
											// A result that implements
											// ISingleValueJournalEquatable decides equality
											// itself, using invariant culture. Any other result
											// must match the key exactly as text, including case.
											ISingleValueJournalEquatable singleValueJournalEquatable = result as ISingleValueJournalEquatable;
											if (singleValueJournalEquatable != null)
											{
												isEqual = singleValueJournalEquatable.Equals(key, CultureInfo.InvariantCulture);
											}
											else if (!actualText.Equals(key))
											{
												isEqual = false;
											}
											else
											{
												isEqual = true;
											}
										}
										// On a mismatch the loop does not stop. It adds an error
										// block, replaces every occurrence of the expected text in
										// currentLine with the actual text and records the last
										// error, then goes on to check the remaining commands.
										if (!isEqual)
										{
											string journalClassName;
											if (OblaLio.Journal.JournalManager.Instance.JournalMassPropertiesValidateClass != null)
											{
												journalClassName = OblaLio.Journal.JournalManager.Instance.JournalMassPropertiesValidateClass.GetType().Name;
											}
											else
											{
												journalClassName = OblaLio.Journal.JournalManager.Instance.JournalValidateClass.GetType().Name;
											}
											BuildOperationInfo(commandName, journalClassName, out className, out operation, out subject, out property, out action);
											errorMessages += string.Format("Validation error: step#{0:D5}# while {1} of {2}.\nExpected {3} of {4}:{5}\nReturned {6} of {7}:{8}\n", new object[]
											{
												OblaLio.Journal.JournalManager.Instance.JournalReplayingStepNumber,
												operation,
												className,
												property,
												subject,
												key,
												property,
												subject,
												actualText
											});
											currentLine = currentLine.Replace(key, actualText);
											validationOutcome = OblaLio.Journal.ReplayOutcome.ReplayValidationFailure;
											OblaLio.Journal.JournalManager.Instance.SetLastError(OblaLio.Journal.ReplayOutcome.ReplayValidationFailure, errorMessages);
										}
									}
								}
							}
							else
							{
								BuildOperationInfo(commandName, string.Empty, out className, out operation, out subject, out property, out action);
								OblaLio.Journal.JournalManager.ShowValidationError(string.Format("Validation error: step#{0:D5}# During replay, {1} did not occur which prevented the {2} of the {3} to be validated.", OblaLio.Journal.JournalManager.Instance.JournalReplayingStepNumber, action, property, subject));
								return OblaLio.Journal.ReplayOutcome.ReplayValidationFailure;
							}
						}
					}
				}
				finally
				{
					// Both classes are restored together. This includes a mass-properties class
					// that was cleared above, but only when some redirect saved the old values.
					if (savedValidateClass != null)
					{
						OblaLio.Journal.JournalManager.Instance.JournalValidateClass = savedValidateClass;
						OblaLio.Journal.JournalManager.Instance.JournalMassPropertiesValidateClass = savedMassPropertiesValidateClass;
					}
				}
				// The first matching branch decides the outcome, so the order matters. Autoscale,
				// rotate and analysis come before the ValidateDuringReplay check, which is why
				// their comparers test Options.Default.ValidateDuringReplay themselves. The
				// exclusions send an entry that mixes, say, autoscale with area on to the area and
				// length checks.
				if (hasAutoScale && !hasArea && !hasLength && !hasMassProperties)
				{
					return JournalRunner.ComputeAutoScaleDifferences(autoScaleData);
				}
				else if (hasRotate && !hasArea && !hasLength && !hasMassProperties)
				{
					return JournalRunner.ComputeRotateDifferences(rotateData);
				}
				else if (hasAnalysis)
				{
					return JournalRunner.ComputeAnalysisDifferences(analysisData);
				}
				else if (!OblaLio.Journal.JournalManager.Instance.ValidateDuringReplay)
				{
					return OblaLio.Journal.ReplayOutcome.Success;
				}
				else if (hasMassProperties && !hasArea && !hasLength && !hasAutoScale)
				{
					return this.ComputeMassPropertyDifferences();
				}
				else if (hasSelection && !hasArea && !hasLength && !hasMassProperties)
				{
					return ComputeSelectionDifferences(selectionData);
				}
				else if (hasUVGrid && !hasArea && !hasLength && !hasAutoScale)
				{
					return CompareUVGridInfo(uvGridData);
				}
				else if (hasFindFix && !hasArea && !hasLength && !hasAutoScale)
				{
					return JournalRunner.ComputeFixValidationDifferences(findFixData);
				}
				else if (hasMenu)
				{
					return JournalRunner.ComputeMenuValidationDifferences(menuData);
				}
				else if (hasMiniToolbar)
				{
					return JournalRunner.ComputeMiniToolbarValidationDifferences(miniToolbarData);
				}
				else if (hasImage)
				{
					return JournalRunner.ComputeImageDifferences(imageData);
				}
				else
				{
					if (hasArea || hasLength)
					{
						// The class name used in messages follows the same rule as the target
						// choice: the mass-properties class if one is set, else the general
						// validate class.
						string journalClassName;
						if (OblaLio.Journal.JournalManager.Instance.JournalMassPropertiesValidateClass != null)
						{
							journalClassName = OblaLio.Journal.JournalManager.Instance.JournalMassPropertiesValidateClass.GetType().Name;
						}
						else
						{
							journalClassName = OblaLio.Journal.JournalManager.Instance.JournalValidateClass.GetType().Name;
						}
						if (hasArea)
						{
							// The scalar errors gathered so far are passed along with the sets.
							areaOutcome = this.CheckValidationSets(OblaLio.Journal.JournalValidation.Area, expectedAreas, actualAreas, commandName, journalClassName, errorMessages);
						}
						if (hasLength)
						{
							lengthOutcome = this.CheckValidationSets(OblaLio.Journal.JournalValidation.Length, expectedLengths, actualLengths, commandName, journalClassName, errorMessages);
						}
					}
					// Scalar mismatches are shown here only when the area and length sets passed.
					// If the user accepts the update, the journal reader records a one-line fix
					// that replaces the current line with currentLine.
					if (areaOutcome == OblaLio.Journal.ReplayOutcome.Success && lengthOutcome == OblaLio.Journal.ReplayOutcome.Success && validationOutcome == OblaLio.Journal.ReplayOutcome.ReplayValidationFailure)
					{
						bool updateLine = false;
						validationOutcome = OblaLio.Journal.JournalManager.ShowNiceValidationError(errorMessages, true, OblaLio.UserInterface.Session.JournalReader.AutoUpdating, out updateLine);
						if (updateLine)
						{
							OblaLio.UserInterface.Session.JournalReader.AddOneUpdateInformation(OblaLio.UserInterface.Session.JournalReader.LineNumber, 1, OblaLio.Journal.JournalUpdater.UpdatingType.FixOneLine, OblaLio.UserInterface.Session.JournalReader.CurrentLine, currentLine, false, null, true);
						}
						return validationOutcome;
					}
				}
			}
			catch (IOException ioException)
			{
				// An IOException is reported as ParseError both to OnReplayOutcome and to the
				// last-error record.
				this.OutputError(JournalHelper.OutputTraceDebugPlaybackMessage("Failed to parse window information in journal", ioException));
				OblaLio.Journal.JournalManager.Instance.OnReplayOutcome(OblaLio.Journal.ReplayOutcome.ParseError);
				OblaLio.Journal.JournalManager.Instance.SetLastError(OblaLio.Journal.ReplayOutcome.ParseError, "Failed to parse window information in journal." + ioException.Message);
				return OblaLio.Journal.ReplayOutcome.ParseError;
			}
			// Reached when no branch above returned. A failed area or length set fails the entry,
			// and otherwise it passes.
			if (areaOutcome == OblaLio.Journal.ReplayOutcome.ReplayValidationFailure || lengthOutcome == OblaLio.Journal.ReplayOutcome.ReplayValidationFailure || areaOutcome == OblaLio.Journal.ReplayOutcome.ReplayValidationFailure)
			{
				return OblaLio.Journal.ReplayOutcome.ReplayValidationFailure;
			}
			return OblaLio.Journal.ReplayOutcome.Success;
		}

		/// <summary>
		/// Returns Success when the actual and journal rotation info are equal. When they differ
		/// because SceneIsComplete differs, or because journal values are requested globally or by
		/// the entry's UseJournal, the journal's rotation center and projection are applied and the
		/// step passes. It fails only when validation is on.
		/// </summary>
		private static OblaLio.Journal.ReplayOutcome ComputeRotateDifferences(ValidationData<OblaLio.UserInterface.JournalRotateInfo> rotateValidationData)
		{
			if (!OblaLio.UserInterface.JournalRotateInfo.Equals(rotateValidationData.ActualInfo, rotateValidationData.JournalInfo))
			{
				bool sceneIsComplete = rotateValidationData.JournalInfo.SceneIsComplete;
				bool actualSceneIsComplete = rotateValidationData.ActualInfo.SceneIsComplete;
				bool useJournalValues = JournalRunner.RotationInfoUseJournalValues() || rotateValidationData.JournalInfo.UseJournal;
				if (sceneIsComplete != actualSceneIsComplete || useJournalValues)
				{
					// This runs after the finally block of HandleValidateIn, so the class read
					// here is the restored validate class. The journal values are applied only if
					// it is a ViewRotationHandler.
					ViewRotationHandler viewRotationHandler = OblaLio.Journal.JournalManager.Instance.JournalValidateClass as ViewRotationHandler;
					if (viewRotationHandler != null)
					{
						viewRotationHandler.RotationCenter = rotateValidationData.JournalInfo.RotationCenter;
						viewRotationHandler.Projection = rotateValidationData.JournalInfo.SceneMatrix;
					}
					return OblaLio.Journal.ReplayOutcome.Success;
				}
				if (!Options.Default.ValidateDuringReplay)
				{
					return OblaLio.Journal.ReplayOutcome.Success;
				}
				OblaLio.Journal.JournalManager.ShowValidationError(string.Format("Validation error: step#{0:D5}# during validation of rotate.\n  Expected Info: {1}\n  Actual Info:   {2}", OblaLio.Journal.JournalManager.Instance.JournalReplayingStepNumber, rotateValidationData.JournalInfo, rotateValidationData.ActualInfo));
				return OblaLio.Journal.ReplayOutcome.ReplayValidationFailure;
			}
			return OblaLio.Journal.ReplayOutcome.Success;
		}

		/// <summary>
		/// Passes when the actual node count is within a fraction of the expected count. A
		/// tolerance of 0 is replaced by 0.05 and written back to JournalInfo. For example, 1000
		/// expected nodes allow a difference of 50: 1050 passes and 1051 fails. With 0 expected
		/// nodes, any difference fails.
		/// </summary>
		private static OblaLio.Journal.ReplayOutcome ComputeAnalysisDifferences(ValidationData<OblaLio.UserInterface.JournalAnalysisInfo> journalValidationData)
		{
			int numNodes = journalValidationData.JournalInfo.NumNodes;
			int actualNumNodes = journalValidationData.ActualInfo.NumNodes;
			double tolerance = journalValidationData.JournalInfo.ValidationTolerance;
			if (tolerance == 0.0)
			{
				tolerance = (journalValidationData.JournalInfo.ValidationTolerance = 0.05);
			}
			int difference = Math.Abs(actualNumNodes - numNodes);
			if (Options.Default.ValidateDuringReplay && difference > numNodes * tolerance)
			{
				OblaLio.Journal.JournalManager.ShowValidationError(string.Format("Validation error: step#{0:D5}# during validation of analysis results.\n  Expected Info: {1}\n  Actual Info:   {2}", OblaLio.Journal.JournalManager.Instance.JournalReplayingStepNumber, journalValidationData.JournalInfo, journalValidationData.ActualInfo));
				return OblaLio.Journal.ReplayOutcome.ReplayValidationFailure;
			}
			return OblaLio.Journal.ReplayOutcome.Success;
		}

		/// <summary>
		/// Works like the rotate comparer, but without a per-entry UseJournal setting. When the
		/// infos differ in SceneIsComplete, or journal values are requested, the journal's scene
		/// matrix is applied to the scene with the journal's id, if that scene still exists, and
		/// the step passes.
		/// </summary>
		private static OblaLio.Journal.ReplayOutcome ComputeAutoScaleDifferences(ValidationData<OblaLio.UserInterface.JournalAutoScaleInfo> autoScaleData)
		{
			if (!OblaLio.UserInterface.JournalAutoScaleInfo.Equals(autoScaleData.ActualInfo, autoScaleData.JournalInfo))
			{
				bool sceneIsComplete = autoScaleData.JournalInfo.SceneIsComplete;
				bool actualSceneIsComplete = autoScaleData.ActualInfo.SceneIsComplete;
				bool useJournalValues = JournalRunner.AutoScaleInfoUseJournalValues();
				if (sceneIsComplete != actualSceneIsComplete || useJournalValues)
				{
					OblaLio.UserInterface.GraphicsScene graphicsScene = OblaLio.UserInterface.GraphicsSceneContext.TryGetScene(autoScaleData.JournalInfo.SceneId);
					if (graphicsScene != null)
					{
						graphicsScene.Projection = autoScaleData.JournalInfo.SceneMatrix;
					}
					return OblaLio.Journal.ReplayOutcome.Success;
				}
				if (!Options.Default.ValidateDuringReplay)
				{
					return OblaLio.Journal.ReplayOutcome.Success;
				}
				OblaLio.Journal.JournalManager.ShowValidationError(string.Format("Validation error: step#{0:D5}# during validation of autoscale.\n  Expected Info: {1}\n  Actual Info:   {2}", OblaLio.Journal.JournalManager.Instance.JournalReplayingStepNumber, autoScaleData.JournalInfo, autoScaleData.ActualInfo));
				return OblaLio.Journal.ReplayOutcome.ReplayValidationFailure;
			}
			return OblaLio.Journal.ReplayOutcome.Success;
		}
	}
}
