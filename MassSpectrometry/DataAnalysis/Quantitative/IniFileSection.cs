/*
 * Holds one section's name and an ordered list of key/value pairs, in which keys may repeat.
 * IniFile.Parse feeds raw lines to AddProperty(string). Lookup, removal and update each scan for
 * the first pair whose key matches exactly. Write emits every pair in list order.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class IniFileSection
    {
        private string _name;

        private List<KeyValuePair<string, string>> _properties;

        public IniFileSection(string sectionName)
        {
            _name = sectionName;
            _properties = new List<KeyValuePair<string, string>>();
        }

        public string Name
        {
            get { return _name; }
        }

        public void AddProperty(string nameValueString)
        {
            // Splits at the first '='. "a=b=c" gives key "a" and value "b=c", and "a=" gives an
            // empty value. A line with no '=', or one starting with '=', is skipped. Neither part
            // is trimmed.
            int pos = nameValueString.IndexOf('=');
            if (pos > 0)
            {
                string name = nameValueString.Substring(0, pos);
                pos++;
                string value = nameValueString.Substring(pos, nameValueString.Length - pos);
                AddProperty(name, value);
            }
        }

        public void AddProperty(string propertyName, string propertyValue)
        {
            _properties.Add(new KeyValuePair<string, string>(propertyName, propertyValue));
        }

        public void RemoveProperty(string propertyName)
        {
            foreach (KeyValuePair<string, string> pairs in _properties)
            {
                if (pairs.Key == propertyName)
                {
                    // Only the first match is removed. Returning right away keeps the foreach from
                    // moving on over the changed list.
                    _properties.Remove(pairs);
                    return;
                }
            }
        }

        public string GetProperty(string propertyName)
        {
            foreach (KeyValuePair<string, string> pairs in _properties)
            {
                if (pairs.Key == propertyName)
                {
                    return pairs.Value;
                }
            }
            return null;
        }

        public void SetPropertyValue(string propertyName, string propertyValue)
        {
            for (int i = 0; i < _properties.Count; i++)
            {
                if (_properties[i].Key == propertyName)
                {
                    // Replacing in place keeps the pair's position in the written file. A key that
                    // is absent is appended at the end.
                    _properties[i] = new KeyValuePair<string, string>(propertyName, propertyValue);
                    return;
                }
            }
            AddProperty(propertyName, propertyValue);
        }

        internal void Write(StreamWriter sw)
        {
            foreach (KeyValuePair<string, string> pairs in _properties)
            {
                sw.WriteLine(string.Format("{0}={1}", pairs.Key, pairs.Value));
            }
        }
    }
}
