/*
 * Contract for the context in which definitions are evaluated. It maps IDefinition objects or
 * ObjectIds to their IEvaluation, tracks update state for each evaluation and for the context
 * itself, looks up roots, walks evaluations by type, finds back references and reads configuration
 * overrides.
 */
using System;
using System.Collections.Generic;
using OblaLio.Configurations;

namespace OblaLio
{
    public interface IEvalContext : IReplayEvalContext
    {
        #region Doc

        IEvaluation GetEvaluation(IDefinition def);
        IEvaluation GetEvaluation(ObjectId id);

        IEvaluation GetParent(IDefinition definition);

        #endregion

        #region Update

        IUpdateState GetUpdateState(IEvaluation obj);
        /// <summary>
        /// The caller passes the previous IUpdateState and EvalContextUpdateState and receives the
        /// current context state through the out parameter, which is ready to pass back on the next
        /// call.
        /// </summary>
        IUpdateState GetUpdateState(IEvaluation obj, IUpdateState lastUpdateState, EvalContextUpdateState lastContextUpdateState, out EvalContextUpdateState contextUpdateState);

        void Update(Boolean updateWorld = false);
        EvalContextUpdateState UpdateState { get; }

        void OnClose();

        void UpdateEvaluation(IEvaluation eval);

        #endregion

        #region Queries

        IEvaluation GetRoot(DocSection section);

        IDocument Document { get; }

        IEnumerable<TEvaluation> WalkEvaluations<TEvaluation>() where TEvaluation : class, IEvaluation;
        /// <summary>
        /// The second type argument, constrained to TrackedReferenceType, selects by type alone; no
        /// value of that type is passed.
        /// </summary>
        ICollection<TEvaluation> GetBackReferences<TEvaluation, TTrackedReferenceType>(ObjectId id)
            where TEvaluation : class, IEvaluation
            where TTrackedReferenceType : TrackedReferenceType;
        #endregion
        #region Configuration Managment
        IConfiguration SourceConfiguration { get;}
        
        object GetOverrideParameter(IParameter parameter);
        #endregion
    }
}
