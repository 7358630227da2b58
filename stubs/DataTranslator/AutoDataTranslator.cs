// Stand-in for the vendor data translator (AutoDataTranslator, which converts old instrument data
// folders into the AcqData layout), which cannot be had here. It holds only the members that
// SearchReview/Analyzer.cs calls: a folder that already has AcqData counts as translated, and no
// translator program is installed, so an untranslated folder stays as it is.
using System;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class AutoDataTranslator : IDisposable
    {
        private readonly string _dataFolder;

        public AutoDataTranslator(string dataFolder)
        {
            _dataFolder = dataFolder;
        }

        public bool IsFileTranslated() => Directory.Exists(Path.Combine(_dataFolder, "AcqData"));

        public bool IsTranslatorInstalled() => false;

        public void StartTranslation()
        {
            throw new InvalidOperationException("No data translator is installed.");
        }

        /// <summary>Returns whether the folder is translated once the wait is over.</summary>
        public bool WaitForTranslationFinished(int timeoutMilliseconds, bool showProgress) => IsFileTranslated();

        public void Dispose()
        {
        }
    }
}
