/*
 * Lowercases a name, drops a first character of d or l, and keeps only letters; also holds one
 * static black pen of width 2 that all callers share.
 */
using System;

                namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID.GlycanStructure
                {


    public class GlycanUtils
    {
        public static System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black, 2.0f);
        public static string stripName(string s)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            string s2 = s.ToLower();
            for (int i = 0; i < s2.Length; i++)
            {
                char c = s2[i];
                if (i == 0)
                {
                    switch (c)
                    {
                        // Only index 0 is checked, so "D-Gal2" lowercases to "d-gal2", skips the
                        // d, drops '-' and '2', and returns "gal".
                        case 'd':
                            continue;
                        case 'l':
                            continue;
                    }
                }
                if (Char.IsLetter(c))
                    sb.Append(c);
            }
            return sb.ToString();
        }
    }

    }
