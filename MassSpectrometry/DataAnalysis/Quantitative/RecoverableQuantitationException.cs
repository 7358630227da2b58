/*
 * A serializable ApplicationException subclass whose three constructors pass the message and inner
 * exception straight to the base class.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	[Serializable]
	public class RecoverableQuantitationException : ApplicationException
	{
		public RecoverableQuantitationException() {}

		public RecoverableQuantitationException(string message) : base(message) {}

		public RecoverableQuantitationException(string message, Exception innerException) : base( message, innerException ) {}
	}
}
