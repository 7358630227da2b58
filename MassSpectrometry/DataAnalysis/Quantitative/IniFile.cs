/*
 * Loads an INI-style text file into an ordered list of IniFileSection objects and writes it back.
 * The constructor reads the whole file and Parse turns the text into sections. Callers find
 * sections by index or name and edit them, then Save or SaveAs rewrites the file from the list.
 * Only section headers and lines with a key before '=' survive a load, so any other line is not
 * written back.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class IniFile
    {
        private string _filePath;
        private List<IniFileSection> _sections;

        public IniFile(string path)
        {
            _filePath = path;
            string content = null;

            // FileShare.ReadWrite lets the file be read while another handle has it open for
            // writing. FileMode.Open throws if the path does not exist.
            using (FileStream stream = new FileStream(path, FileMode.Open,
                FileAccess.Read, FileShare.ReadWrite))
            {
                using (StreamReader sr = new StreamReader(stream))
                {
                    content = sr.ReadToEnd();
                }
            }

            // Parse the content into a collection of sections.
            _sections = Parse(content);
        }

        public static List<IniFileSection> Parse(string contents)
        {
            List<IniFileSection> sections = new List<IniFileSection>();
            string[] delim = new string[] { Environment.NewLine };
            // Blank lines vanish in the split. A whitespace-only line survives the split, but it
            // trims to empty and AddProperty then ignores it.
            string[] lines = contents.Split(delim, StringSplitOptions.RemoveEmptyEntries);

            IniFileSection currSection = null;

            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];
                line = line.Trim();

                // A trimmed line wrapped in brackets starts a new section. The name is the
                // untrimmed text between the brackets, so "[ A ]" gives " A ". Lines before the
                // first header are dropped because currSection is still null.
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    string sectionName = line.Substring(1, line.Length - 2);
                    currSection = new IniFileSection(sectionName);
                    sections.Add(currSection);
                }
                else if (currSection != null)
                {
                    currSection.AddProperty(line);
                }
            }
            return sections;
        }

        public string Path
        {
            get { return _filePath; }
        }

        public int NumSections
        {
            get { return _sections.Count; }
        }

        public IniFileSection GetSection(int index)
        {
            if (index >= 0 && index < NumSections)
            {
                return _sections[index];
            }
            return null;
        }

        public IniFileSection GetSection(string sectionName)
        {
            foreach (IniFileSection sec in _sections)
            {
                // The match is exact and case-sensitive. If section names repeat, the first one
                // wins.
                if (sec.Name == sectionName)
                {
                    return sec;
                }
            }
            return null;
        }

        public void AddSection(IniFileSection section)
        {
            _sections.Add(section);
        }

        public void RemoveSection(IniFileSection section)
        {
            _sections.Remove(section);
        }

        public void Save()
        {
            Write(_filePath);
        }

        public void SaveAs(string destPath)
        {
            // The stored path changes only after Write returns, so a failed write leaves Path
            // pointing at the old file.
            Write(destPath);
            _filePath = destPath;
        }

        private void Write(string destPath)
        {
            // FileMode.Create truncates an existing file. Each section is written as its bracketed
            // header, then its key=value lines, then a blank line.
            using (FileStream fs = new FileStream(destPath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
            {
                using (StreamWriter sw = new StreamWriter(fs))
                {
                    foreach (IniFileSection section in _sections)
                    {
                        sw.WriteLine(string.Format("[{0}]", section.Name));
                        section.Write(sw);
                        sw.WriteLine();
                    }
                }
            }
        }
    }
}
