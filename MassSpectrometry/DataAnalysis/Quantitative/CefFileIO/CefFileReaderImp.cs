/*
 * Streams compounds out of a CEF XML file one at a time, using a single forward-only XmlReader
 * that the constructor opens and Dispose closes. GetNextCompound jumps to the next Compound
 * element and reads its algo attribute and its Location. It then walks the compound's children up
 * to the closing tag and hands Results, FragmentIonConfirmation and Spectrum elements to helpers
 * that fill a CefCompound. Most helpers move the shared reader themselves with ReadToDescendant
 * and attribute cursors, so each one depends on where the previous one left it. ReadSpectrum
 * instead loads its element into a small XmlDocument node and reads from that. Because every call
 * advances the same reader, GetInstrumentType can only find the CompoundList tag if it is called
 * before the reader has passed it.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CefFileIO
{
	/// <summary>
	/// This implementation of CefFileReader reads the xml one node at a time. use to read very large cef files.
	/// Lock down access of CefFileReaderImp as internal class
	/// </summary>
	internal sealed class CefFileReaderImp : IDisposable
	{
		private readonly XmlReader mXmlReader;
		/// <summary>
		/// Counter behind the default names "C1", "C2" and so on. It moves on only when a
		/// compound's closing tag is reached.
		/// </summary>
		private short mCompoundId = 1;
		/// <summary>
		/// Cached by GetInstrumentType; null means the lookup has not been done yet.
		/// </summary>
		private string instrumentType;

		public string FullFileName { get; private set; }

		public CefFileReaderImp(string fullFileName)
		{
			FullFileName = fullFileName;

			// The reader is created from the path, and nothing but Dispose closes it.
			mXmlReader = XmlReader.Create(fullFileName);
		}

		// Reads just one CEF Compound structure from the xml
		// This allows us to assure that only one compoudn will be in memory at any one time
		// Since this function is just reading XML we do not have to keep track of when to close the file
		public CefCompound GetNextCompound()
		{
			// ReadToFollowing searches forward from wherever the reader stands, at any depth.
			// Compounds are therefore returned in document order, and each call resumes after the
			// last one.
			if (mXmlReader.ReadToFollowing("Compound"))
			{
				// This default name is replaced by ReadLocationAttributes when the Location has an
				// rt, and again by ReadMoleculeInformation when the Molecule has a name.
				var cefCompound = new CefCompound { Name = "C" + mCompoundId };

				// ReadCompoundAttributes leaves the reader on an attribute, and
				// ReadLocationAttributes moves back to the element before searching its
				// descendants.
				ReadCompoundAttributes(cefCompound);
				// ReadToDescendant skips everything before Location. A Results,
				// FragmentIonConfirmation or Spectrum element placed before Location in the
				// compound is therefore never reached by the loop below.
				ReadLocationAttributes(cefCompound);

				while (mXmlReader.Read())
				{
					// The helpers consume their own nested elements, so the first Compound end tag
					// seen here closes the current compound. If the file ends first, Read returns
					// false and the partly filled compound is still returned, without advancing
					// the counter.
					if (mXmlReader.NodeType == XmlNodeType.EndElement && mXmlReader.Name == "Compound")
					{
						// Done with this compound
						mCompoundId++;
						break;
					}

					if (mXmlReader.NodeType != XmlNodeType.Element) continue;

					// Each helper moves the reader past part of the subtree. Any element name not
					// listed here is stepped over node by node.
					switch (mXmlReader.Name)
					{
						case "Results":
							ReadMoleculeInformation(cefCompound);
							break;

						case "FragmentIonConfirmation":
							ReadFragmentMsDetailsAttributes(cefCompound);
							ReadFragmentIonPeaks(cefCompound);
							break;

						case "Spectrum":
							ReadSpectrum(cefCompound);
							break;
					}
				}

				return cefCompound;
			}

			// No more compounds found
			return null;
		}

		/// <summary>
		/// A spectrum is copied only when its cpdAlgo equals the compound's algo and its type
		/// matches GetSpectrumTypeMatchingAlgorithm. For example, algo "FindByFormula" keeps type
		/// "FbF" but skips "MFE". An unknown algo keeps any non-empty type, while an empty type
		/// maps to "Undefined" and is skipped. When several spectra match, Type is overwritten each
		/// time, MSPeaks replaces the peak list and XYData appends to it.
		/// </summary>
		private void ReadSpectrum(CefCompound compound)
		{
			// Read the appropriate Spectrum based upon on cref Algo attribute
			string specType = "";
			var xmlDoc = new XmlDocument();
			// ReadNode pulls the whole Spectrum subtree into memory and moves the shared reader
			// past it, so the main loop never sees its children.
			XmlNode xmlNode = xmlDoc.ReadNode(mXmlReader);

			if (xmlNode.Attributes["cpdAlgo"] != null &&
				xmlNode.Attributes["cpdAlgo"].Value == compound.FeatureFindingAlgorithm)
			{
				if (xmlNode.Attributes != null && xmlNode.Attributes["type"] != null)
				{
					specType = xmlNode.Attributes["type"].Value;
				}

				if (specType == GetSpectrumTypeMatchingAlgorithm(compound.FeatureFindingAlgorithm, specType))
				{
					compound.Spectrum.Type = specType;

					foreach (XmlNode childNode in xmlNode.ChildNodes)
					{
						if (childNode.Name == "MSDetails" && childNode.Attributes != null)
							ReadSpectrumMsDetailsAttributes(compound, childNode);
						else if (childNode.Name == "MzOfInterest") ReadMzOfInterest(compound, childNode);
						else if (childNode.Name == "MSPeaks") ReadMSPeaks(compound, childNode);
						else if (childNode.Name == "XYData")
							ReadXYData(compound, xmlNode);
					}
				}
			}
		}

		/// <summary>
		/// Hands the node to MsExImAdapter and copies its arrays as peaks only when both exist, are
		/// non-empty, have equal length and use DataUnit.Mass for X; otherwise nothing is added.
		/// Existing peaks are kept, and any exception is discarded.
		/// </summary>
		private static void ReadXYData(CefCompound compound, XmlNode node)
		{
			var adapter = new MsExImAdapter();
			IMassSpectrumFactory factory = null;

			try
			{
				adapter.ReadFromXml(node);
				factory = adapter.MassSpectrumFactory;

				// Save adapter spectrum to compound spectrum
				if (factory != null && factory.XArray != null && factory.YArray != null
					&& factory.XArray.Length > 0 &&
					factory.XArray.Length == factory.YArray.Length && factory.XUnits == DataUnit.Mass)
					for (int i = 0; i < factory.XArray.Length; i++)
					{
						var peak = new CefPeak();
						// A negative X becomes its magnitude, e.g. -250.1 is stored as 250.1.
						peak.MZ = Math.Abs(factory.XArray[i]);
						peak.Intensity = factory.YArray[i];
						compound.Spectrum.Peaks.Add(peak);
					}
			}
			catch (Exception)
			{
				// swallow
			}
		}

		/// <summary>
		/// Replaces any earlier peaks. A p element without both x and y is skipped, and text that
		/// fails to parse becomes 0 through ParseDouble. Example: p x="-150.1" y="2000" gives MZ
		/// 150.1 and Intensity 2000; an rx of 150.2 on the same element would give MZ 150.2
		/// instead.
		/// </summary>
		private static void ReadMSPeaks(CefCompound compound, XmlNode childNode)
		{
			compound.Spectrum.Peaks.Clear();
			foreach (XmlNode peakNode in childNode.ChildNodes)
			{
				if (peakNode.Name == "p" && peakNode.Attributes != null && peakNode.Attributes["x"] != null &&
					peakNode.Attributes["y"] != null)
				{
					var peak = new CefPeak();
					if (peakNode.Attributes["rx"] != null)	// The rx is the MZ floor that was removed.
					{
						peak.MZ = Math.Abs(ParseDouble(peakNode.Attributes["rx"].Value));
					}
					else
					{
						peak.MZ = Math.Abs(ParseDouble(peakNode.Attributes["x"].Value));
					}
					peak.Intensity = ParseDouble(peakNode.Attributes["y"].Value);

					compound.Spectrum.Peaks.Add(peak);
				}
			}
		}

		/// <summary>
		/// The three polarity spellings are checked in the fixed order p, Polarity, polarity, so
		/// when several are present the last one wins. Values are lower-cased first: "+",
		/// "Positive" or "POSITIVE" give Positive, and any other text, including "-" or empty,
		/// gives Negative. If none is present, IonPolarity keeps its previous value.
		/// </summary>
		private static void ReadSpectrumMsDetailsAttributes(CefCompound compound, XmlNode childNode)
		{
			if (childNode.Attributes["p"] != null)
			{
				var polarityAttribute = childNode.Attributes["p"].Value.ToLower();
				if (polarityAttribute == "+" || polarityAttribute == "Positive".ToLower())
				{
					compound.Spectrum.IonPolarity = IonPolarity.Positive;
				}
				else
				{
					compound.Spectrum.IonPolarity = IonPolarity.Negative;
				}
			}

			if (childNode.Attributes["Polarity"] != null)
			{
				var polarityAttribute = childNode.Attributes["Polarity"].Value.ToLower();
				if (polarityAttribute == "+" || polarityAttribute == "Positive".ToLower())
				{
					compound.Spectrum.IonPolarity = IonPolarity.Positive;
				}
				else
				{
					compound.Spectrum.IonPolarity = IonPolarity.Negative;
				}
			}

			if (childNode.Attributes["polarity"] != null)
			{
				var polarityAttribute = childNode.Attributes["polarity"].Value.ToLower();
				if (polarityAttribute == "+" || polarityAttribute == "Positive".ToLower())
				{
					compound.Spectrum.IonPolarity = IonPolarity.Positive;
				}
				else
				{
					compound.Spectrum.IonPolarity = IonPolarity.Negative;
				}
			}

			// scanType replaces the "Scan" default set by the CefSpectrum constructor.
			if (childNode.Attributes["scanType"] != null)
			{
				compound.Spectrum.ScanType = childNode.Attributes["scanType"].Value;
			}

			// MSD4.0 versions of the Cef file use CollisionEnergy, since it is internally consistent
			// (does not therefore need to distinguish between QQQeeV and CE)
			if (childNode.Attributes["ce"] != null)
			{
				char[] charsToTrim = { 'V', 'v' };
				// TrimEnd drops every trailing V or v, so "35V" parses to 35, while text such as
				// "high" gives null rather than 0.
				var energy = childNode.Attributes["ce"].Value.TrimEnd(charsToTrim);
				compound.Spectrum.CollisionEnergy = ParseNullableDouble(energy);
			}

			// MSD4.0 versions of the Cef file use FragmentorVoltage, since it is internally consistent
			// (does not therefore need to distinguish between QQQeeV and FV)
			if (childNode.Attributes["fv"] != null)
			{
				char[] charsToTrim = { 'V', 'v' };
				var fragVoltage = childNode.Attributes["fv"].Value.TrimEnd(charsToTrim);
				compound.Spectrum.FragmentorVoltage = ParseNullableDouble(fragVoltage);
			}
		}

		/// <summary>
		/// Each mz child overwrites MzOfInterest, so the last one that parses wins. One that fails
		/// to parse leaves the earlier value in place.
		/// </summary>
		private static void ReadMzOfInterest(CefCompound compound, XmlNode childNode)
		{
			foreach (XmlNode mzOfInterest in childNode.ChildNodes)
			{
				if (mzOfInterest.Name == "mz" && mzOfInterest.InnerText != null)
				{
					try
					{
						compound.Spectrum.MzOfInterest = Math.Abs(double.Parse(mzOfInterest.InnerText, System.Globalization.CultureInfo.InvariantCulture));
					}
					catch (Exception)
					{
						// swallow
					}
				}
			}
		}

		/// <summary>
		/// MoveToElement leaves the MSDetails attribute cursor, and ReadToDescendant then searches
		/// only below that element (the MSDetails element, when one was found). Peaks are appended,
		/// so several FragmentIonConfirmation elements in one compound add to the same list.
		/// </summary>
		private void ReadFragmentIonPeaks(CefCompound compound)
		{
			mXmlReader.MoveToElement();
			if (mXmlReader.ReadToDescendant("FragmentIonPeaks") && mXmlReader.ReadToDescendant("fp"))
			{
				// pattern match the xml a preset attribute order and assume everything is specified 
				// in that order
				do
				{
					var bounceOffPeak = new CefFragmentIonPeak();
					do
					{

						if (mXmlReader.Name == "x")
						{
							// x and rx both set MZ, so whichever comes later in attribute order
							// wins. ReadContentAsDouble expects xs:double text and throws on
							// anything else, and that exception ends GetNextCompound.
							bounceOffPeak.MZ = Math.Abs(mXmlReader.ReadContentAsDouble());
						}
						if (mXmlReader.Name == "rx")
						{
							bounceOffPeak.MZ = Math.Abs(mXmlReader.ReadContentAsDouble());
						}
						if (mXmlReader.Name == "y")
						{
							bounceOffPeak.Intensity = mXmlReader.ReadContentAsDouble();
						}
						// Only liby is matched without regard to case; the other attribute names
						// must match exactly.
						if (String.Compare(mXmlReader.Name, "liby", StringComparison.InvariantCultureIgnoreCase) == 0)
						{
							bounceOffPeak.LibraryAbundance = mXmlReader.ReadContentAsDouble();
						}
						if (mXmlReader.Name == "fv")
						{
							bounceOffPeak.FragmentorVoltage = mXmlReader.ReadContentAsDouble();
						}
						if (mXmlReader.Name == "ce") // cef implementation
						{
							bounceOffPeak.CollisionEnergy = mXmlReader.ReadContentAsDouble();
						}
						if (mXmlReader.Name == "coelutionscore") // cef implementation V6.0 of new confirmation
						{
							bounceOffPeak.CoelutionScore = mXmlReader.ReadContentAsDouble();
						}
					} while (mXmlReader.MoveToNextAttribute());

					compound.FragmentIonConfirmation.FragmentIonPeaks.Add(bounceOffPeak);

				} while (mXmlReader.ReadToNextSibling("fp"));
			}
		}
		
		/// <summary>
		/// This case-folds the value, so "Positive" and "POSITIVE" also count as positive, as in
		/// ReadSpectrumMsDetailsAttributes.
		/// </summary>
		private void ReadFragmentMsDetailsAttributes(CefCompound compound)
		{
			// Unlike ReadSpectrumMsDetailsAttributes, spellings are handled in attribute order, so
			// the last polarity attribute on the element wins.
			if (mXmlReader.ReadToDescendant("MSDetails"))
			{
				while (mXmlReader.MoveToNextAttribute())
				{
					var attributeName = mXmlReader.Name;
					switch (attributeName)
					{
						case "p":
						case "Polarity":
						case "polarity":
							var bounceOffPolarity = mXmlReader.Value.ToLower();
							if (bounceOffPolarity == "+" || bounceOffPolarity == "Positive".ToLower())
							{
								compound.FragmentIonConfirmation.IonPolarity = IonPolarity.Positive;
							}
							else
							{
								compound.FragmentIonConfirmation.IonPolarity = IonPolarity.Negative;
							}
							break;
					}
				}
			}
		}

		/// <summary>
		/// Molecule is looked for only inside the Results element. Its name replaces the generated
		/// "C" name, and formula is stored as written.
		/// </summary>
		private void ReadMoleculeInformation(CefCompound compound)
		{
			if (mXmlReader.ReadToDescendant("Molecule"))
			{
				while (mXmlReader.MoveToNextAttribute())
				{
					switch (mXmlReader.Name)
					{
						case "name":
							compound.Name = mXmlReader.Value;
							break;
						case "formula":
							compound.Formula = mXmlReader.Value;
							break;
					}
				}

				// Called while the reader sits on a Molecule attribute; ReadCASNumber moves back
				// to the element first.
				ReadCASNumber(compound);
			}
		}

		// Original version of the method only looked for the first CAS element in the Cef file. 
		// But the NIST '08 PCDL contains more than one CAS database element which comes before the actual CAS
		// number, so now we have to look for all Accession elements until we find the one we want.
		private void ReadCASNumber(CefCompound compound)
		{
			// Within one Accession, id must come directly after db="CAS ID", because only the next
			// attribute is checked. Example: Accession db="PubChem" id="702" followed by Accession
			// db="CAS ID" id="64-17-5" skips the first and stores 64-17-5. An empty id is stored,
			// but the search goes on to the next Accession.
			bool foundCAS = false;
			mXmlReader.MoveToElement();
			if (mXmlReader.ReadToDescendant("Database"))
			{
				if (mXmlReader.ReadToDescendant("Accession"))
				{
					while (true)
					{
						do
						{
							if (mXmlReader.Name == "db")
							{
								var db = mXmlReader.ReadContentAsString();
								if ((db == "CAS ID") && (mXmlReader.MoveToNextAttribute()))
								{
									if (mXmlReader.Name == "id")
									{
										compound.CasNumber = mXmlReader.ReadContentAsString();
										foundCAS = compound.CasNumber != string.Empty;
										if (foundCAS)
										{
											break;
										}
									}
								}
							}
						} while (mXmlReader.MoveToNextAttribute());

						// Look for next Accession element, if we haven't found CAS number yet.
						if (!foundCAS && mXmlReader.ReadToNextSibling("Accession"))
						{
							continue;
						}
						break;
					}
				}
			}
		}
		
		private void ReadLocationAttributes(CefCompound compound)
		{
			mXmlReader.MoveToElement();
			if (mXmlReader.ReadToDescendant("Location"))
			{
				while (mXmlReader.MoveToNextAttribute())
				{
					switch (mXmlReader.Name)
					{
						case "m":
							compound.NeutralMass = mXmlReader.ReadContentAsDouble();
							break;
						// rt also rebuilds the name with the counter, e.g. compound 3 at rt 5.25
						// becomes "C3 - 5.25". Both m and rt must be xs:double text, or
						// ReadContentAsDouble throws.
						case "rt":
							compound.RetentionTimeInMinutes = mXmlReader.ReadContentAsDouble();
							compound.Name = "C" + mCompoundId + " - " + compound.RetentionTimeInMinutes;
							break;
					}
				}
			}
		}

		/// <summary>
		/// Leaves the reader on the compound's last attribute. Only algo is kept, and it drives the
		/// spectrum filtering in ReadSpectrum.
		/// </summary>
		private void ReadCompoundAttributes(CefCompound compound)
		{

			while (mXmlReader.MoveToNextAttribute())
			{
				var attribute = mXmlReader.Name;

				switch (attribute)
				{
					case "algo":
						compound.FeatureFindingAlgorithm = mXmlReader.Value;
						break;

					default:
						break;
				}
			}
		}

		/// <summary>
		/// Maps an algo value to the spectrum type that ReadSpectrum accepts; both
		/// molecular-feature algorithms map to "MFE". A null algorithm takes the default branch
		/// like any unknown one.
		/// </summary>
		private string GetSpectrumTypeMatchingAlgorithm(string featureFindingAlgorithm, string defaultReturn)
		{
			var returnString = "Undefined";

			switch (featureFindingAlgorithm)
			{
				case "FindByMolecularFeature":
				case "FindByProteinMolecularFeature":
					returnString = "MFE";
					break;
				case "FindByFormula":
					returnString = "FbF";
					break;
				case "FindByAMDIS":
					returnString = "AMDIS";
					break;
				case "UnknownsAnalysis":
					returnString = "Deconvoluted";
					break;
				case "Quantitation":
					returnString = "Quant" ;
					break;
				default:
					// Unknown algorithm: fall back to the given spectrum type.
					if (!string.IsNullOrEmpty(defaultReturn))
						returnString = defaultReturn;
					break;
			}

			return returnString;
		}

		/// <summary>
		/// Reads only the Molecule name attribute, without the formula or the CAS number that
		/// ReadMoleculeInformation also takes.
		/// </summary>
		private void ReadResultsNode(CefCompound compound)
		{
			if (mXmlReader.ReadToDescendant("Molecule"))
			{
				while (mXmlReader.MoveToNextAttribute())
				{
					var attribute = mXmlReader.Name;

					switch (attribute)
					{
						case "name":
							compound.Name = mXmlReader.Value;
							break;

						default:
							Default();
							break;
					}
				}
			}
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		private static double ParseDouble(string stringDouble)
		{
			// TryParse sets the out value to 0 on failure, so null, missing or bad text yields 0.
			// NumberStyles.Float allows a sign, a decimal point, an exponent and surrounding
			// spaces, but not thousands separators: "1e3" gives 1000 and "1,234.5" gives 0.
			var retValue = 0.0;
			double.TryParse( stringDouble, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out retValue );
			return retValue;
		}

		private static double? ParseNullableDouble(string stringDouble)
		{
			var retValue = 0.0;

			// Returning null on failure keeps an absent or unreadable value distinct from a real
			// 0.
			if (double.TryParse(stringDouble, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out retValue))
			{
				return retValue;
			}
			else
			{
				return null;
			}
		}

		private void Default()
		{
			switch (mXmlReader.NodeType)
			{
				case XmlNodeType.Element:
					break;

				case XmlNodeType.Attribute:
					break;

				case XmlNodeType.Text:
					break;

				case XmlNodeType.CDATA:
					break;

				case XmlNodeType.EntityReference:
					break;

				case XmlNodeType.Entity:
					break;

				case XmlNodeType.ProcessingInstruction:
					break;

				case XmlNodeType.Comment:
					break;

				case XmlNodeType.Document:
					break;

				case XmlNodeType.DocumentType:
					break;

				case XmlNodeType.DocumentFragment:
					break;

				case XmlNodeType.Notation:
					break;

				case XmlNodeType.Whitespace:
					break;

				case XmlNodeType.SignificantWhitespace:
					break;

				case XmlNodeType.EndElement:
					break;

				case XmlNodeType.EndEntity:
					break;

				case XmlNodeType.XmlDeclaration:
					break;
			}
		}

		public void Dispose()
		{
			// Closes the one reader that every read method here shares.
			mXmlReader.Close();
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public string GetInstrumentType()
		{
			// "not found" is set before the search, so a failed or empty search is cached too, and
			// later calls do not read again.
			if (instrumentType == null)
			{
				instrumentType = "not found";

				try
				{
					// Searches forward from the shared reader's current position, so a
					// CompoundList start tag that GetNextCompound has already passed is not found.
					// Any exception, such as malformed XML, leaves "not found".
					if (mXmlReader.ReadToFollowing("CompoundList"))
					{
						while (mXmlReader.MoveToNextAttribute())
						{
							var attribute = mXmlReader.Name;

							switch (attribute)
							{
								case "instrumentConfiguration":
									instrumentType = mXmlReader.Value;
									break;
							}
						}
					}

				}
				catch (Exception)
				{
					// ignore
				}
			}
			return instrumentType;
		}
	}
}
