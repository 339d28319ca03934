/*
 * Event argument that carries a text message to handlers; it is set once in the constructor and
 * exposed read-only.
 */
using System;

namespace SPF
{
    public class MessageEventArgs : EventArgs
    {
        private string mstrMessage;

        #region Properties
        public string Message
        {
            get { return mstrMessage; }
        }
        #endregion

        #region Constructor
        public MessageEventArgs(string pstrMessage)
        {
            mstrMessage = pstrMessage;
        }
        #endregion
    }
}
