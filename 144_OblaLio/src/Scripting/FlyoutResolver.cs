/*
 * Turns an object into a flyout description for scripting. Each Resolve call empties one shared
 * FlyoutData and adds the object to it on the main thread, then returns the result as a string.
 * Clear empties the same FlyoutData, also on the main thread.
 */
using OblaLio.Api.Scripting;
using OblaLio.UserInterface;
using System.Dynamic;

namespace OblaLio.Scripting
{
    public class FlyoutResolver : ScriptFoundation.Services.IDescriptionResolver
    {
        private readonly FlyoutData _data;

        public FlyoutResolver(IFlyoutData data)
        {
            this._data = new FlyoutData(data);
        }

        #region IDescriptionResolver Members

        public bool RequiresHtmlEscape
        {
            get { return true; }
        }

        public string Resolve(object obj)
        {
            return ScriptHelper.ExecuteAllOnMainThread(new GetValue<dynamic>(delegate
            {
                _data.Clear();
                // The dynamic cast makes the AddItem overload be chosen from obj's runtime type.
                return _data.AddItem((dynamic)obj);
            }));
        }

        #endregion

        #region IService Members

        public void Clear()
        {
            ScriptHelper.ExecuteAllOnMainThread(new Task(delegate()
            {
                _data.Clear();
            }));
        }

        #endregion
    }
}
