using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Members to use for error/messaging from a Form.
    /// </summary>
    public interface ILastOperation
    {
        #region Public interface

        /// <summary>
        /// Property for the last error.
        /// </summary>
        int LastError
        {
            // Error code of the most recent operation.
            get;
        }//end of property LastError

        /// <summary>
        /// Property for the last error message.
        /// </summary>
        string LastErrorMessage
        {
            get;
        }//end of property LastErrorMessage

        /// <summary>
        /// The list of messages returning from the operation from the search.
        /// </summary>
        List<string> MessageList
        {
            // Messages gathered during the last search operation, possibly more than one.
            get;
        }//end of property MessageList

        #endregion Public interface

    }//end of interface ILastOperation

}//end of namespace
