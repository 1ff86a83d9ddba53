/*
 * Maps a format version number to the list of types used by the second-generation replay data.
 * Versions 18 through 23 each have their own static list, and any other number falls back to the
 * version 18 list. All lists share a core: the V2 data classes, the FeatureTracking block classes,
 * import data, document state, the IPlane interface and two monikers. Version 18 also carries the
 * ScriptObject.V1 graph and connection types, and versions 20 to 23 add ReplaySimulationData.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.ViewModels.Script.ReplayData.V2
{
    public static class ReplayTypeHelper
    {
        /// <summary>
        /// Each call returns the list instance held for that version, not a copy, so a caller that
        /// changes it changes it for every later caller of the same version.
        /// </summary>
        public static ICollection<Type> GetTypes(int version)
        {
            switch (version)
            {
                // The lists are static fields, built once by the static initializers before the
                // first call reaches this switch.
                case 18:
                    return Types18;
                case 19:
                    return Types19;
                case 20:
                    return Types20;
                case 21:
                    return Types21;
                case 22:
                    return Types22;
                case 23:
                    return Types23;
                // Any version outside 18 to 23, such as 17, 24 or a negative number, gets the
                // version 18 list. Data stamped with a newer unlisted version is therefore handled
                // with the oldest set. Supporting a new version takes both a new list and a case
                // here.
                default:
                    return Types18;
            }
        }

        /// <summary>
        /// Besides the core, this list holds the ScriptObject.V1 graph, connection and key types,
        /// FeatureTrackCommandInfo, ReplayCommandInfoData, ProgenitorReplayKey and ChangeState,
        /// none of which any later list contains. It registers the interface IPlane where the V1
        /// helper registers the concrete Plane. The unqualified ReplayParameterData here and in
        /// every list resolves through this file's enclosing namespaces. It is not the class of
        /// that name in OblaLio.Replay.V1.
        /// </summary>
        static ICollection<Type> Types18 = new List<Type>()
        {
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayRecordData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayVariableData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayStartData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayGroupData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayMethodData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplaySketchData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayToolData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayParameterStartData),
            typeof(ReplayParameterData),
            typeof(OblaLio.Commands.FeatureTracking.BlockBase),
            typeof(OblaLio.Commands.FeatureTracking.ExpressionBlock),
            typeof(OblaLio.Commands.FeatureTracking.MethodBlock),
            typeof(OblaLio.Commands.FeatureTracking.ParameterBlock),
            typeof(OblaLio.Commands.FeatureTracking.ReadonlyScriptBlock),
            typeof(OblaLio.Commands.FeatureTracking.ScriptBlock),
            typeof(OblaLio.Commands.FeatureTracking.StartBlock),
            typeof(OblaLio.Commands.ScriptObject.V1.ReplayBodyGraph),
            typeof(OblaLio.Commands.ScriptObject.V1.ReplayAuxiliaryConnection),
            typeof(OblaLio.Commands.ScriptObject.V1.ReplayAuxiliaryConnectionKey),
            typeof(OblaLio.Commands.ScriptObject.V1.ReplayFeatureConnection),
            typeof(OblaLio.Commands.ScriptObject.V1.ReplayEdgeConnectionKey),
            typeof(OblaLio.Commands.ScriptObject.V1.ReplayFaceConnectionKey),
            typeof(OblaLio.Commands.ScriptObject.V1.FeatureTrackCommandInfo),
            typeof(OblaLio.Commands.ScriptObject.V1.ReplayCommandInfoData),
            typeof(OblaLio.Commands.ScriptObject.ProgenitorReplayKey),
            typeof(OblaLio.Commands.ImportFilePersistenceData),
            typeof(OblaLio.Scripting.ReplayDocState),
            typeof(OblaLio.Geometry.IPlane),
            typeof(OblaLio.Scripting.FeatureTrackBlockViewMoniker),
            typeof(OblaLio.Scripting.FeatureTrackScriptMoniker),
            typeof(OblaLio.Commands.ScriptObject.V1.ChangeState)
        };

        /// <summary>
        /// Version 18's list minus the ScriptObject.V1 types, FeatureTrackCommandInfo,
        /// ReplayCommandInfoData, ProgenitorReplayKey and ChangeState. The core, including
        /// ImportFilePersistenceData and ReplayDocState, stays.
        /// </summary>
        static ICollection<Type> Types19 = new List<Type>()
        {
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayRecordData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayVariableData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayStartData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayGroupData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayMethodData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplaySketchData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayToolData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayParameterStartData),
            typeof(ReplayParameterData),
            typeof(OblaLio.Commands.FeatureTracking.BlockBase),
            typeof(OblaLio.Commands.FeatureTracking.ExpressionBlock),
            typeof(OblaLio.Commands.FeatureTracking.MethodBlock),
            typeof(OblaLio.Commands.FeatureTracking.ParameterBlock),
            typeof(OblaLio.Commands.FeatureTracking.ReadonlyScriptBlock),
            typeof(OblaLio.Commands.FeatureTracking.ScriptBlock),
            typeof(OblaLio.Commands.FeatureTracking.StartBlock),
            typeof(OblaLio.Commands.ImportFilePersistenceData),
            typeof(OblaLio.Scripting.ReplayDocState),
            typeof(OblaLio.Geometry.IPlane),
            typeof(OblaLio.Scripting.FeatureTrackBlockViewMoniker),
            typeof(OblaLio.Scripting.FeatureTrackScriptMoniker)
        };

        /// <summary>
        /// Version 19's list with ReplaySimulationData added at the front; everything after it
        /// matches Types19 entry for entry.
        /// </summary>
        static ICollection<Type> Types20 = new List<Type>()
        {
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplaySimulationData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayRecordData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayVariableData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayStartData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayGroupData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayMethodData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplaySketchData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayToolData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayParameterStartData),
            typeof(ReplayParameterData),
            typeof(OblaLio.Commands.FeatureTracking.BlockBase),
            typeof(OblaLio.Commands.FeatureTracking.ExpressionBlock),
            typeof(OblaLio.Commands.FeatureTracking.MethodBlock),
            typeof(OblaLio.Commands.FeatureTracking.ParameterBlock),
            typeof(OblaLio.Commands.FeatureTracking.ReadonlyScriptBlock),
            typeof(OblaLio.Commands.FeatureTracking.ScriptBlock),
            typeof(OblaLio.Commands.FeatureTracking.StartBlock),
            typeof(OblaLio.Commands.ImportFilePersistenceData),
            typeof(OblaLio.Scripting.ReplayDocState),
            typeof(OblaLio.Geometry.IPlane),
            typeof(OblaLio.Scripting.FeatureTrackBlockViewMoniker),
            typeof(OblaLio.Scripting.FeatureTrackScriptMoniker)
        };

        /// <summary>
        /// Same entries as Types20 but a separate list object, so a change meant for several
        /// versions has to be made in each list.
        /// </summary>
        static ICollection<Type> Types21 = new List<Type>()
        {
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplaySimulationData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayRecordData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayVariableData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayStartData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayGroupData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayMethodData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplaySketchData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayToolData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayParameterStartData),
            typeof(ReplayParameterData),
            typeof(OblaLio.Commands.FeatureTracking.BlockBase),
            typeof(OblaLio.Commands.FeatureTracking.ExpressionBlock),
            typeof(OblaLio.Commands.FeatureTracking.MethodBlock),
            typeof(OblaLio.Commands.FeatureTracking.ParameterBlock),
            typeof(OblaLio.Commands.FeatureTracking.ReadonlyScriptBlock),
            typeof(OblaLio.Commands.FeatureTracking.ScriptBlock),
            typeof(OblaLio.Commands.FeatureTracking.StartBlock),
            typeof(OblaLio.Commands.ImportFilePersistenceData),
            typeof(OblaLio.Scripting.ReplayDocState),
            typeof(OblaLio.Geometry.IPlane),
            typeof(OblaLio.Scripting.FeatureTrackBlockViewMoniker),
            typeof(OblaLio.Scripting.FeatureTrackScriptMoniker)
        };

        /// <summary>
        /// Same entries as Types20 and Types21, kept as its own list.
        /// </summary>
        static ICollection<Type> Types22 = new List<Type>()
        {
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplaySimulationData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayRecordData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayVariableData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayStartData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayGroupData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayMethodData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplaySketchData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayToolData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayParameterStartData),
            typeof(ReplayParameterData),
            typeof(OblaLio.Commands.FeatureTracking.BlockBase),
            typeof(OblaLio.Commands.FeatureTracking.ExpressionBlock),
            typeof(OblaLio.Commands.FeatureTracking.MethodBlock),
            typeof(OblaLio.Commands.FeatureTracking.ParameterBlock),
            typeof(OblaLio.Commands.FeatureTracking.ReadonlyScriptBlock),
            typeof(OblaLio.Commands.FeatureTracking.ScriptBlock),
            typeof(OblaLio.Commands.FeatureTracking.StartBlock),
            typeof(OblaLio.Commands.ImportFilePersistenceData),
            typeof(OblaLio.Scripting.ReplayDocState),
            typeof(OblaLio.Geometry.IPlane),
            typeof(OblaLio.Scripting.FeatureTrackBlockViewMoniker),
            typeof(OblaLio.Scripting.FeatureTrackScriptMoniker)
        };

        /// <summary>
        /// Same entries as Types20, Types21 and Types22. The default branch never returns it, so
        /// only an exact 23 reaches it.
        /// </summary>
        static ICollection<Type> Types23 = new List<Type>()
        {
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplaySimulationData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayRecordData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayVariableData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayStartData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayGroupData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayMethodData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplaySketchData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayToolData),
            typeof(OblaLio.ViewModels.Script.ReplayData.V2.ReplayParameterStartData),
            typeof(ReplayParameterData),
            typeof(OblaLio.Commands.FeatureTracking.BlockBase),
            typeof(OblaLio.Commands.FeatureTracking.ExpressionBlock),
            typeof(OblaLio.Commands.FeatureTracking.MethodBlock),
            typeof(OblaLio.Commands.FeatureTracking.ParameterBlock),
            typeof(OblaLio.Commands.FeatureTracking.ReadonlyScriptBlock),
            typeof(OblaLio.Commands.FeatureTracking.ScriptBlock),
            typeof(OblaLio.Commands.FeatureTracking.StartBlock),
            typeof(OblaLio.Commands.ImportFilePersistenceData),
            typeof(OblaLio.Scripting.ReplayDocState),
            typeof(OblaLio.Geometry.IPlane),
            typeof(OblaLio.Scripting.FeatureTrackBlockViewMoniker),
            typeof(OblaLio.Scripting.FeatureTrackScriptMoniker)
        };
    }
}
