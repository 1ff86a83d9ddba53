using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Serialization;

namespace OblaLio
{
   /// <summary>
   /// Class that wraps information about variable fillet spline points.
   /// </summary>
   [Serializable]
   public class VariableFilletInfoDef : WrapperDef, IVariableFilletInfoDef
   {
      /// <summary>
      /// Constructor used by static Create.
      /// </summary>
      /// <param name="parent">The parent.</param>
      /// <param name="subject">The subject being wrapped.</param>
      public VariableFilletInfoDef(IPartDef parent, INominalFaceDef subject)
         : base(parent, subject)
      {
      }

      /// <summary>
      /// Used by Clone.
      /// </summary>
      protected VariableFilletInfoDef(VariableFilletInfoDef other) : base(other)
      {
         // Each point is rebuilt from its reference point, proportion and signed radius, so the
         // clone never shares a point object or the list with the original.
         filletPoints = new List<FilletPoint>();
         foreach (IFilletPoint fp in other.FilletPoints)
         {
            filletPoints.Add(new FilletPoint(fp.RefPoint, fp.Proportion, fp.SignedRadius));
         }

         // Both edit flags are copied, so the clone keeps the variable or constant edit mode and
         // the linear or tangent radius law.
         editAsVariable = other.EditAsVariable;
         isLinearVarRad = other.IsLinearVarRad;
      }

      /// <summary>
      /// Get the evaluation of this definition in a context.
      /// </summary>
      public new IVariableFilletInfo GetEvaluation(IEvalContext context)
      {
         return (IVariableFilletInfo)base.GetEvaluation(context);
      }

      /// <summary>
      /// Creates the evaluation of this definition in a context.
      /// </summary>
      public sealed override IEvaluation CreateEvaluation(IEvalContext context)
      {
         // This is sealed, so every evaluation of this definition is a VariableFilletInfo; the
         // cast in GetEvaluation depends on that.
         return new VariableFilletInfo(context, this);
      }

      /// <summary>
      /// Clones the definition.
      /// </summary>
      public sealed override IDefinition Clone()
      {
         return new VariableFilletInfoDef(this);
      }

      /// <summary>
      /// Used by deserialization.
      /// </summary>
      protected internal VariableFilletInfoDef(IDeserializationProxy proxy)
         : base(proxy)
      { }

      /// <summary>
      /// Store information for serialization.  Used by deserialization.
      /// </summary>
      public new void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
      {
         base.GetObjectData(info, context);

         // The points are written as an array, and SetObjectData reads them back into a new list.
         FilletPoint[] fps = CollectionHelper.ToArray<FilletPoint>(filletPoints);
         info.AddValue("filletPoints", fps);
         info.AddValue("editAsVariable", editAsVariable);
         // The stored type is the VariableFilletInfoDef_v1 data form, which SetObjectData reads.
         DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.VariableFilletInfoDef_v1));
      }

      /// <summary>
      /// Used by deserialization.
      /// </summary>
      internal void SetObjectData(OblaLio.Serialization.VariableFilletInfoDef_v1 data)
      {
         // Only the points and the edit mode come back from the stored data; isLinearVarRad is not
         // written, so a loaded definition keeps its default of true.
         filletPoints = new List<FilletPoint>(data.filletPoints);
         editAsVariable = data.editAsVariable;
      }

      /// <summary>
      /// The fillet point collection.
      /// </summary>
      public ICollection<FilletPoint> FilletPoints
      {
         get { return filletPoints; }
         set
         {
            // Setting the same collection again returns before Backup, so no backup is taken when
            // nothing changes.
            if (value == filletPoints)
            {
               return;
            }
            // Backup runs before the field is replaced, so the old collection is still in place
            // when it is called.
            Backup();
            filletPoints = value;
         }
      }

      /// <summary>
      /// True if the fillet should be edited as a variable fillet, false 
      /// if it should be edited as a constant fillet.  
      /// </summary>
      public bool EditAsVariable
      {
         get
         {
            return editAsVariable;
         }
         set
         {
            editAsVariable = value;
         }
      }

      /// <summary>
      /// True if the fillet radius varies as linear with respect to arc length.
      /// False if it's tangent, starting with a certain rate at one end of the spine
      /// and a different rate on the other. Newly constructed VariableFilletInfoDef objects
      /// are by default Linear.
      /// </summary>
      public bool IsLinearVarRad
      {
         get
         {
            return isLinearVarRad;
         }
         set
         {
            isLinearVarRad = value;
         }
      }

      ICollection<FilletPoint> filletPoints;
      bool editAsVariable;
      /// <summary>
      /// A new or loaded definition starts with a linear radius law.
      /// </summary>
      bool isLinearVarRad = true;
   }
}
