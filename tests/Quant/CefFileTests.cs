/*
 * Reads a small CEF XML document compound by compound and checks names, formula, CAS, mass, time,
 * spectrum details and peaks. The thread culture is set to de-DE in the constructor and restored
 * in Dispose, which xUnit calls after each test, so every number in the file is parsed under a
 * decimal-comma culture. GetNextCompound returns the compounds in file order and null after the
 * last.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CefFileIO;
using Xunit;

namespace Tests.Quant
{
    public class CefFileTests : IDisposable
    {
        /// <summary>
        /// Captured when the test object is built, before the constructor changes the culture.
        /// </summary>
        private readonly CultureInfo m_culture = Thread.CurrentThread.CurrentCulture;

        // The file's numbers read the same under a decimal-comma culture.
        public CefFileTests()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = m_culture;
        }

        /// <summary>
        /// The first compound has FbF and MFE spectra, and GetSpectrum returns the FbF one. The
        /// second has no name, gives its polarity as "-", and gives its peaks as X and Y lists.
        /// </summary>
        const string Cef = @"<?xml version=""1.0""?>
<CEF version=""1.0.0.0"">
 <CompoundList instrumentConfiguration=""GCQTOF"">
  <Compound mppid=""1"" algo=""FindByFormula"">
   <Location m=""194.0804"" rt=""5.25"" />
   <Results><Molecule name=""Caffeine"" formula=""C8H10N4O2"">
     <Database><Accession db=""KEGG"" id=""C07481"" /><Accession db=""CAS ID"" id=""58-08-2"" /></Database>
   </Molecule></Results>
   <Spectrum type=""FbF"" cpdAlgo=""FindByFormula"">
    <MSDetails scanType=""Scan"" p=""Positive"" ce=""20.5V"" />
    <MzOfInterest><mz>195.0877</mz></MzOfInterest>
    <MSPeaks><p x=""195.0877"" rx=""195.0877"" y=""1000"" /><p x=""196.0911"" y=""95.5"" /></MSPeaks>
   </Spectrum>
   <Spectrum type=""MFE"" cpdAlgo=""FindByMolecularFeature""><MSPeaks><p x=""1"" y=""1"" /></MSPeaks></Spectrum>
  </Compound>
  <Compound algo=""Quantitation"">
   <Location m=""100.5"" rt=""7.5"" />
   <Spectrum type=""Quant"" cpdAlgo=""Quantitation"">
    <MSDetails p=""-"" />
    <XYData><X>101.1 102.2</X><Y>10 20</Y></XYData>
   </Spectrum>
  </Compound>
 </CompoundList>
</CEF>";

        [Fact]
        public void ReadsCompoundsOneByOne()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, Cef);
            using (ICefFile file = CefFileReader.Open(path))
            {
                // Comes from instrumentConfiguration="GCQTOF" on the compound list.
                Assert.True(file.GCQTOF());
                ICefCompound c = file.GetNextCompound();
                Assert.Equal("Caffeine", c.Name);
                Assert.Equal("C8H10N4O2", c.Formula);
                // The CAS value comes from the "CAS ID" accession, not from KEGG.
                Assert.Equal("58-08-2", c.CasNumber);
                Assert.Equal(5.25, c.RetentionTimeInMinutes);
                Assert.Equal(194.0804, c.NeutralMass);
                ICefSpectrum s = c.GetSpectrum();
                Assert.Equal("FbF", s.Type);
                Assert.Equal(IonPolarity.Positive, s.IonPolarity);
                // "20.5V" is read as 20.5 despite the unit and the German culture.
                Assert.Equal(20.5, s.CollisionEnergy);
                Assert.Equal(195.0877, s.MzOfInterest);
                Assert.Equal(2, s.Peaks.Count);
                Assert.Equal(95.5, s.Peaks[1].Intensity);

                ICefCompound c2 = file.GetNextCompound();
                // The expected text is built with the current culture, so under de-DE it reads "C2
                // - 7,5".
                Assert.Equal("C2 - " + 7.5, c2.Name);
                // A polarity of "-" is read as negative.
                Assert.Equal(IonPolarity.Negative, c2.GetSpectrum().IonPolarity);
                // The X and Y lists are paired by position, so the second peak has m/z 102.2 and
                // intensity 20.
                Assert.Equal(102.2, c2.GetSpectrum().Peaks[1].MZ);     // <XYData> through the stand-in
                Assert.Null(file.GetNextCompound());
            }
            File.Delete(path);
        }
    }
}
