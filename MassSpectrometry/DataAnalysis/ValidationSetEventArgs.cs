using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	public class ValidationSetEventArgs : EventArgs
	{
		/// <summary>
		/// The key is stored exactly as given, including null.
		/// </summary>
		public ValidationSetEventArgs(string usageKey) : base()
		{
			m_usageKey = usageKey;
		}
		/// <summary>
		/// The usage key of the parameter that is supposedly validated.
		/// </summary>
		public string ValidatedParameterUsageKey
		{
			get
			{
				return m_usageKey;
			}
		}

		private string m_usageKey;

	}
}
