using OblaLio.Collections;
using OblaLio.Numeric;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Commands
{
   /// <summary>
   /// Delete the specified dimensions
   /// </summary>
   public class DeleteDCMDimensionCommand : ContextCommand, ICommand, ICommandBase, ICommandReplayable
   {
      /// <summary>
      /// The name a recorded script gives this command; its initializer is registered under it.
      /// </summary>
      public const string CommandName = "DeleteDCMDimension";

      #region Private Properties
      /// <summary>
      /// Get the name of the dimension command
      /// </summary>
      private string ConstraintName { get; }

      /// <summary>
      /// Gets the collection of dimensions IEvaluation, Both regular and custom dimensions
      /// </summary>
      private IList<IDimensionPresentation> DimensionPresentations { get; }
      #endregion

      #region Private Constructors

      /// <summary>
      /// Constructor couldn't be Changed
      /// </summary>
      /// <param name="rootContext"></param>
      /// <param name="dimensionPresentations"></param>
      private DeleteDCMDimensionCommand(
      IRootContext rootContext,
      IList<IDimensionPresentation> dimensionPresentations)
      : base(rootContext)
      {
         DimensionPresentations = dimensionPresentations;
         ConstraintName = "Delete dimensions";
      }
      #endregion

      #region  Public Entry Point
      /// <summary>
      /// Execute command entry point
      /// </summary>
      public static bool Execute(IRootContext rootContext, IList<IDimensionPresentation> dimensionPresentations)
      {
         // Only super-sketch dimensions are accepted. One other kind in the list rejects the whole
         // call with an exception, before the empty check on the next line.
         if ((dimensionPresentations.Any(dimensionPresentation => !dimensionPresentation.Dimension.IsSuperSketchDimension)))
         {
            throw Error.NotSupportedException(dimensionPresentations);
         }
         // An empty list returns false without running a command. Otherwise the session's command
         // result is returned.
         return !dimensionPresentations.IsEmpty() && Session.Current.ExecuteCommand(new DeleteDCMDimensionCommand(rootContext, dimensionPresentations));
      }
      #endregion
      #region Override methods
      /// <summary>
      /// The dimension command name, implemented the ICommand interface.
      /// </summary>
      public string Name
      {
         get
         {
            return ConstraintName;
         }
      }
      /// <summary>
      /// The Prepare method called by framework
      /// </summary>
      public void Prepare()
      {
      }

      /// <summary>
      /// Has to implement the function body to clean up the regular dimensions when delete the custom dimension.
      /// </summary>
      public void Apply()
      {
         if (DimensionPresentations.IsEmpty())
         {
            return;
         }
         // The provider is taken from the first dimension only, so every dimension in the list is
         // expected to belong to the same sketch provider.
         IDCMProviderProxy dcmProvider = DCMSketchCurveProxyHelper.GetDCMProvider(DimensionPresentations.GetFirstMember());
         if (dcmProvider == null)
         {
            return;
         }
         foreach (var curDimention in DimensionPresentations)
         {
            // The follow code could deleted the regular dimension and custom dimensions together
            ReplaceTheDimensionNameWithValue(curDimention);
            // Each dimension's dependents must be rewritten before it is deleted, because the
            // label lookup and the current value are read from the dimension that is about to be
            // removed.
            curDimention.Dimension.SuperSketchDimensionProxy?.Delete();
         }

         // Curve changes from all the deletions are gathered into one table and applied as a
         // single modification, giving one undoable step. When nothing changed, no modification
         // command is issued.
         ModifiedCurveTable modifiedCurveTable = DCMSketchCurveProxyHelper.GetModifiedCurveTable(dcmProvider, false, false);
         if (!modifiedCurveTable.IsEmpty)
         {
            SketchCurveModificationCommand.DoModification(Context, Context.ActiveContext, ConstraintName, SketchCommandType.Constraint, modifiedCurveTable, null);
         }
      }
      /// <summary>
      /// While the Tool would work
      /// </summary>
      public virtual void Complete()
      {
      }

      /// <summary>
      /// After the Tool had worked
      /// </summary>
      /// <param name="succeeded"></param>
      public void Finally(bool succeeded)
      {
      }

      /// <summary>
      /// Implement the  ICommandBase interface to trigger the DCM Tool
      /// </summary>
      /// <returns></returns>
      public IHasExecutableCommand StartExecutableCommand()
      {
         return new DCMDeleteDimensionCommandInitializer();
      }

      /// <summary>
      /// Implement the  ICommandBase interface to CleanUp the tool
      /// </summary>
      /// <returns></returns>
      public IHasExecutableCommand GetExecutableCommand()
      {
         return new DCMDeleteDimensionCommandInitializer();
      }
      #endregion

      #region Private Static Methods

      /// <summary>
      /// /Need to replace the variable with the real value
      /// </summary>
      /// <param name="theDimensionPresentation"></param>
      /// <returns></returns>
      private static bool ReplaceTheDimensionNameWithValue(IDimensionPresentation theDimensionPresentation)
      {
         // Get the master presentation of the custom dimension
         theDimensionPresentation = Occurrence.GetMaster<ISSDimensionPresentation>(theDimensionPresentation as ISSDimensionPresentation);
         // Throws when the presentation is not an ISSDimensionPresentation, or when it has no
         // master.
         Argument.IsNotNull("The Dimension presentation is invalid", theDimensionPresentation);
         // Testing whether the dimension is proper
         IDatum theSketch = theDimensionPresentation.Parent as IDatum;
         // A presentation whose parent is not a datum is left untouched and false is returned. The
         // caller ignores this result and still deletes the dimension.
         if (theSketch == null)
         {
            return false;
         }
         // Get the current sketch value and calculate the real value
         IDimension curDimension = theDimensionPresentation.Dimension;
         IUnits units = curDimension.GetUnits();
         ValueInfo dimensionValueInfo = curDimension.GetDimensionValueInfo();
         // The value is converted to the dimension's own units and formatted as an angle or a
         // distance, so the text inserted into other expressions reads the same as the value shown
         // to the user.
         string originalVariableValue = Session.Current.ScriptingContext.ConvertValueToDisplay((double)dimensionValueInfo.ConvertTo(curDimension.Value, units),
            dimensionValueInfo is AngleValueInfo ? OblaLio.UserInterface.OptionValueType.Angle : OblaLio.UserInterface.OptionValueType.Length);

         // Get all Dimension from the same sketch, then Testing whether the dimension denpended on this value. if yes, replace the string
         foreach (var curentry in theSketch.GetChildren<ISSDimensionPresentation>())
         {
            //Skip when the current iteration is identical
            if (curentry.Equals(theDimensionPresentation))
            {
               continue;
            }
            IDimension curIterationDimension = curentry.Dimension;
            IList<IEvaluation> dependedDimensions;

            // Obtain depended dimensions
            DCMDataManagerBase.Instance.GetDependentOnDimensions(curIterationDimension, out dependedDimensions);
            // testing whether the current dimension depended on the deleting Dimension.
            if (!dependedDimensions.IsEmpty() && dependedDimensions.Contains(curDimension))
            {
               // Current dimension Depended on the dimension, replace the expression with the value
               if (dependedDimensions.Count == 1)
               {
                  // If only One, clear the expression directly
                  curIterationDimension.Expression = String.Empty;
               }
               else
               {
                  // if more than one, Remove the dependency link and change the expression
                  // Replace the dimension name with a value first
                  string CurExpression = curIterationDimension.Expression;
                  // Each occurrence of the removed dimension's label becomes its current display
                  // value. For example, with a label such as "d1" and a value shown as "20 mm", an
                  // expression "d1 * 2" becomes "20 mm * 2", so the dependent dimension keeps its
                  // size.
                  string modifiedExpression = ScriptHelper.RenameVariable(curDimension.Label, originalVariableValue, CurExpression);
                  curIterationDimension.Expression = modifiedExpression;
                  // Manually Removed the depend link when the dimension dependency link
                  DCMDataManagerBase.Instance.RemoveDependentOnDimension(curIterationDimension, curDimension);
               }
            }
         }
         return true;
      }
     #endregion
   }
}
