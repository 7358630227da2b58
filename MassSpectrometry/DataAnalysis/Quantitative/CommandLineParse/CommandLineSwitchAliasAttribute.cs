/*
 * Gives a switch member an extra short name, and AllowMultiple lets one member carry several. The
 * parser lowercases each alias and rejects any alias that matches a switch or another alias.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse
{
    using System;

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
    public sealed class CommandLineSwitchAliasAttribute : Attribute
    {
        private string m_alias;

        public CommandLineSwitchAliasAttribute(string alias)
        {
            this.m_alias = alias;
        }

        public string Alias
        {
            get { return this.m_alias; }
        }
    }

}
