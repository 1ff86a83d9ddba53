
/*
 * Holds one seed item of any IEvaluation type, set and read through Seed.
 */
namespace OblaLio.Inference
{
    public class SearchObject<T> where T : IEvaluation
    {
        #region "Constructor"
        public SearchObject()
        {
        }
        #endregion
        #region "Parameters"
        public T Seed
        {
            get;
            set;
        }
        #endregion
      
    }

}
