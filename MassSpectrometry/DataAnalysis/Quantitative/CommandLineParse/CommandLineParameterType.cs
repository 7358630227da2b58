/*
 * Bit flags for command line parameters; each value is a distinct bit, so values combine with
 * bitwise OR.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse
{
    using System;

    /// <summary>
    /// Command line parameter types
    /// </summary>
    [Flags]
    public enum CommandLineParameterType
    {
        HasParameter = 1,

        ParameterIsOptional = 2,

        AllowMultiple = 4,

        /// <summary>
        /// Test for a flag with a bitwise AND, since a value may hold several flags.
        /// </summary>
        Optional = 16,
    }
}
