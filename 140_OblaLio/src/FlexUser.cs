/*
 * Holds a user name paired with a client string; the constructor sets both and either can be
 * replaced later through its property, with no checks, so null or empty values are kept as given.
 */
using System.Collections.Concurrent;

namespace OblaLio
{
    public class FlexUser
    {
        #region Variables

        private string userName;
        private string client;

        #endregion

        #region Instantiate

        /// <summary>
        /// The node argument becomes the Client value.
        /// </summary>
        public FlexUser(string name, string node)
        {
            this.userName = name;
            this.client = node;
        }

        #endregion

        #region Properties

        public string UserName
        {
            get
            {
                return this.userName;
            }
            set
            {
                   this.userName = value;
            }
        }

        public string Client
        {
            get
            {
                return this.client;
            }
            set
            {
                this.client = value;
            }
        }

        #endregion

    }
}
