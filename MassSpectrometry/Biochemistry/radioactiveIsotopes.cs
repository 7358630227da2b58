/*
 * Loads isotope masses once, when the type is first used, from radioactiveIsotopes.csv beside the
 * executable into a static dictionary keyed by nucleon number plus symbol, and answers lookups
 * from it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using Definitions;

namespace Biochemistry
{
	public class RadioactiveIsotopes
	{
		static Dictionary<string, double> m_masses;
		static RadioactiveIsotopes()
		{
			m_masses = new Dictionary<string, double>();
			string applicationPath = Path.GetDirectoryName(Application.ExecutablePath);
			StreamReader reader = new StreamReader(applicationPath + @"//radioactiveIsotopes.csv", Encoding.ASCII);
			string line = null;
			while ((line = reader.ReadLine()) != null)
			{
				// Reading stops at the first blank line, ignoring anything after it.
				if (line.Trim() == "")
				{
					break;
				}
				string[] terms = line.Split(new char[] { ',' });
				string symbol = terms[1].Trim();
				int nucleonNumber = int.Parse(terms[2]);
				double mass = double.Parse(terms[3], System.Globalization.CultureInfo.InvariantCulture);
				// Column 0 is not read; symbol "C" with nucleon number 14 gives key "14C", and a
				// repeated key makes Add throw.
				string id = ConstructID(symbol, nucleonNumber);
				m_masses.Add(id, mass);
			}
			reader.Close();
		}

		public static bool GetMass(string symbol, int nucleonNumber, out double mass)
		{
			string id = ConstructID(symbol, nucleonNumber);
			if (m_masses.ContainsKey(id))
			{
				mass = m_masses[id];
			}
			else
			{
				mass = double.NaN;
			}
			return !double.IsNaN(mass);
		}

		private static string ConstructID(string symbol, int nucleonNumber)
		{
			return nucleonNumber.ToString() + symbol;
		}
	}
}
