using System;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// This exception describes an error with XY data.
    /// </summary>
    public class InvalidXYDataException : ApplicationException
    {
        /// <summary>
        /// Messages come from the localized resource, so this constant has no effect on them.
        /// </summary>
        private const string invalidXYDataMessage = "Invalid XY data.";

        /// <summary>
        /// Default constructor.
        /// </summary>
        public InvalidXYDataException() : base(Resources.Invalid_XY_Data)
        {
        }

        /// <summary>
        /// Overloaded constructor with additional bad data information.
        /// </summary>
        /// <param name="auxMessage">Description of bad data.</param>
        public InvalidXYDataException(String auxMessage) : base(
            String.Format(CultureInfo.CurrentUICulture, "{0} - {1}", Resources.Invalid_XY_Data, auxMessage))
        {
        }

        /// <summary>
        /// Overloaded constructor with additional bad data information and inner exception.
        /// </summary>
        /// <param name="auxMessage">Description of bad data.</param>
        /// <param name="inner">Chained exception.</param>
        public InvalidXYDataException(String auxMessage, System.Exception inner) : base(
            String.Format(CultureInfo.CurrentUICulture, "{0} - {1}", Resources.Invalid_XY_Data, auxMessage), inner)
        {
        }
    }
}
