/*
 * Event argument that carries an exception to handlers; it is set once in the constructor and
 * exposed read-only.
 */
using System;

namespace SPF
{
    public class ErrorEventArgs : EventArgs
    {
        private Exception mobjError;

        #region Properties
        public Exception Error
        {
            get { return mobjError; }
        }
        #endregion

        #region Constructor
        public ErrorEventArgs(Exception pobjError)
        {
            mobjError = pobjError;
        }
        #endregion
    }
}
