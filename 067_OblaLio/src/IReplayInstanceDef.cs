/*
 * Gets and sets an instance source as an untyped IMoniker<IEvaluation>.
 */
namespace OblaLio
{
    public interface IReplayInstanceDef
    {
        void SetSource(IMoniker<IEvaluation> newSource);
        IMoniker<IEvaluation> GetSource();
    }
}
