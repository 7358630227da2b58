namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Text;
    using System.IO;
    using System.ComponentModel;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// This is the command line parser.  
    /// To use it, user should define a customized COMMANDLINE class to agregate all 
    /// supported command line switches.
    /// User should define class fields with attribute CommandLineSwitchAttribute to indicate 
    /// syntax of supported command line switch.
    /// Example:
    ///     
    ///     using System;
    ///     using System.Collections.Generic;
    ///     using System.Text;
    ///     using System.Resources;
    ///
    ///     namespace SampleCmdLineParser
    ///     {
    ///     	class Program
    ///     	{
    ///     		static void Main(string[] args)
    ///     		{
    ///     			MyCommandLine cmdLine = new MyCommandLine();
    ///     			CommandLineParser parser = new CommandLineParser();
    ///
    ///     			try
    ///     			{
    ///     				parser.Parse(args, cmdLine);
    ///     				Console.WriteLine("InputDataFile = {0}", cmdLine.InputDataFile);
    ///     				Console.WriteLine("OutputFile = {0}", cmdLine.OutputFile);
    ///     				Console.WriteLine("Alg = {0}", cmdLine.Alg);
    ///     				Console.WriteLine("Delta = {0}", cmdLine.Delta);
    ///     				Console.WriteLine("DisableSomething = {0}", cmdLine.DisableSomething);
    ///
    ///     				parser.DisplayOptionDescriptions(typeof(MyCommandLine), new ResourceManager(typeof(SampleCmdLineParser.Program).Namespace + ".Resources", System.Reflection.Assembly.GetExecutingAssembly()), Console.Out);
    ///     				Console.WriteLine("Command line test finished successfully!");
    ///     				Environment.Exit(0);
    ///     			}
    ///     			catch (Exception e)
    ///     			{
    ///     				Console.WriteLine(e.ToString());
    ///
    ///     				parser.DisplayOptionDescriptions(typeof(MyCommandLine), new ResourceManager(typeof(SampleCmdLineParser.Program).Namespace + ".Resources", System.Reflection.Assembly.GetExecutingAssembly()), Console.Out);
    ///     				Environment.Exit(2);
    ///     			}
    ///     		}
    ///     	}
    ///     }               
    ///     
    /// </summary>
    /// <see cref="CommandLineSwitchAttribute"/>
    public class CommandLineParser
    {
        /// <summary>
        /// One row of the help table: the decorated switch text and its description, which includes
        /// any short forms.
        /// </summary>
        private struct SwitchDescription
        {
            internal string Switch;
            internal string Description;
        }

        /// <summary>
        /// Parse member supported by COMMANDLINE object.
        /// </summary>
        /// <param name="type">reflection data of specific command line class</param>
        /// <param name="switches">maps command line switch to corresponding 
        /// information found in class definition</param>
        /// <param name="aliases">maps short forms of supported command line 
        /// switches to corrsponding information found in class definition</param>
        protected virtual void ParseSyntax(Type type, Dictionary<string, CommandLineSwitch> switches, Dictionary<string, CommandLineAlias> aliases)
        {
            // Only public members are returned, so a switch attribute on a private field or method
            // is never seen.
            MemberInfo[] members = type.GetMembers();

            for (int i = 0; i < members.Length; ++i)
            {
                // This holds the switch made for the current member, so that alias attributes on
                // the same member can bind to it.
                CommandLineSwitch cSwitch = null;
                object[] attrs = members[i].GetCustomAttributes(true);

                for (int j = 0; j < attrs.Length; ++j)
                {
                    CommandLineSwitchAttribute attr = attrs[j] as CommandLineSwitchAttribute;

                    if (attr != null)
                    {
                        // Keys are lowered with the invariant culture here and in ParseParameter,
                        // so matching ignores case the same way on every machine.
                        if (switches.ContainsKey(attr.Key.ToLower(CultureInfo.InvariantCulture)))
                            throw new CommandLineException("Duplicated command switch - " + attr.Key);
                        // Aliases found on earlier members are already in the map, so a later
                        // switch key may not reuse one.
                        if (aliases.ContainsKey(attr.Key.ToLower(CultureInfo.InvariantCulture)))
                            throw new CommandLineException("Alias and switch confliction - " + attr.Key);

                        // An empty key is allowed here; it takes every bare parameter that has no
                        // leading slash or dash.
                        cSwitch = new CommandLineSwitch(attr, members[i]);
                        switches.Add(attr.Key.ToLower(CultureInfo.InvariantCulture), cSwitch);
                    }
                }

                // populate aliases at the second pass, so that need not bother order of switch/alias decalaration
                for (int j = 0; j < attrs.Length; ++j)
                {
                    // Aliases are read in a second pass over the same attributes, so an alias may
                    // appear before its switch attribute on the member.
                    CommandLineSwitchAliasAttribute attrAlias = attrs[j] as CommandLineSwitchAliasAttribute;

                    if (attrAlias != null)
                    {
                        if (switches.ContainsKey(attrAlias.Alias.ToLower(CultureInfo.InvariantCulture)))
                            throw new CommandLineException("Alias and switch confliction - " + attrAlias.Alias);
                        if (aliases.ContainsKey(attrAlias.Alias.ToLower(CultureInfo.InvariantCulture)))
                            throw new CommandLineException("Duplicated alias - " + attrAlias.Alias);
                        // An alias on a member that has no switch attribute has nothing to bind
                        // to, so it is rejected.
                        if (cSwitch == null)
                            throw new CommandLineException("Alias is supplied while no switch supplied - " + attrAlias.Alias);

                        aliases.Add(attrAlias.Alias.ToLower(CultureInfo.InvariantCulture), new CommandLineAlias(attrAlias, cSwitch));
                    }
                }
            }
        }

        /// <summary>
        /// Parse command line parameter to corresponding switch found in COMMANDLINE object.
        /// </summary>
        /// <param name="parameter">command line parameter to be parsed.</param>
        /// <param name="switches">maps command line switch to corresponding 
        /// information found in class definition</param>
        /// <param name="aliases">maps short forms of supported command line 
        /// switches to corrsponding information found in class definition</param>
        protected virtual void ParseParameter(string parameter, Dictionary<string, CommandLineSwitch> switches, Dictionary<string, CommandLineAlias> aliases)
        {
            // An empty argument is ignored rather than reported as unknown.
            if (parameter.Length == 0)
                return;

            string strKey = null;
            string strArg = null;

            // Both '/' and '-' introduce a switch, so "/out=a" and "-out=a" parse the same way.
            if ('/' == parameter[0] || '-' == parameter[0])
            {
                string strSwitch = parameter.Substring(1);
                int idx = strSwitch.IndexOf('=');
                // A value is split off only if something follows the '='; "x=" becomes the key
                // "x=" and is then reported as unknown.
                if (0 <= idx && idx + 1 < strSwitch.Length)
                {
                    // Only the key is lowered, so the value keeps its case.
                    strKey = strSwitch.Substring(0, idx).ToLower(CultureInfo.InvariantCulture);
                    strArg = strSwitch.Substring(idx + 1);
                }
                else
                {
                    // With no '=' the switch is supplied without a value; a bool target will later
                    // be set to true.
                    strKey = strSwitch.ToLower(CultureInfo.InvariantCulture);
                }
            }
            else
            {
                // A bare parameter is routed to the switch whose key is empty, if there is one,
                // and is passed as its value.
                strKey = "";
                strArg = parameter;
            }

            if (switches.ContainsKey(strKey))
            {
                switches[strKey].Supplied = true;
                if (strArg != null)
                    switches[strKey].AddValue(strArg);
            }
            else if (aliases.ContainsKey(strKey))
            {
                // Marking the alias as supplied marks its switch, so the switch is notified once
                // no matter which form was used.
                aliases[strKey].Supplied = true;
                if (strArg != null)
                    aliases[strKey].AddValue(strArg);
            }
            else
            {
                // An unknown switch names its key; an unknown bare parameter names the whole
                // argument.
                if (strKey != null && 0 < strKey.Length)
                    throw new CommandLineException(
                        string.Format(CultureInfo.CurrentUICulture,
                        Resources.CmdLineErr_UnknownSwitch,
                        strKey));
                else
                    throw new CommandLineException(
                        string.Format(CultureInfo.CurrentUICulture,
                        Resources.CmdLineErr_UnknownCmdLineParameter,
                        strArg));
            }
        }

        /// <summary>
        /// Parse command line parameters to COMMANDLINE object.
        /// </summary>
        /// <param name="parameters">command line parameters</param>
        /// <param name="objCmdLine">target command line obj to be supplied</param>
        public void Parse(string[] parameters, object objCmdLine)
        {
            Dictionary<string, CommandLineSwitch> switches = new Dictionary<string, CommandLineSwitch>();
            Dictionary<string, CommandLineAlias> aliases = new Dictionary<string, CommandLineAlias>();

            // Syntax comes from the runtime type of the object, so switches declared on a subclass
            // are also found.
            Type typeCmdLine = objCmdLine.GetType();

            // prepare switch/alias mapping 
            this.ParseSyntax(typeCmdLine, switches, aliases);

            // parse parameter one by one
            for (int i = 0; i < parameters.Length; ++i)
            {
                // Values collect on each switch across the whole command line, so a repeated
                // switch adds to its list rather than replacing it.
                this.ParseParameter(parameters[i], switches, aliases);
            }

            // notify all supplied switch
            foreach (CommandLineSwitch cSwitch in switches.Values)
            {
                // Targets are set only after every argument has been read, so a bad argument
                // throws before any member of the object changes. Notify order follows the
                // dictionary, not the command line.
                if (cSwitch.Supplied)
                    cSwitch.Notify(objCmdLine);
            }
        }

        /// <summary>
        /// Find command line switch value, normally from application's entrance point.
        /// </summary>
        /// <param name="args">command line parameters</param>
        /// <param name="switches">switch keys to be searched</param>
        /// <returns>corresponding values</returns>
        public static string FindArgument(string[] args, params string[] switches)
        {
            // A null argument array yields null, the same result as not found.
            if (args == null)
                return null;

            // Arguments are scanned in order and switches in the order given, so the first
            // matching argument wins.
            for (int i = 0; i < args.Length; ++i)
            {
                for (int j = 0; j < switches.Length; ++j)
                {
                    // Only the "switch=value" form is matched; a bare "-switch" with no '=' is
                    // never found.
                    string strVal = FindArgument(args[i], "-" + switches[j] + "=");
                    if (strVal != null)
                        return strVal;
                    strVal = FindArgument(args[i], "/" + switches[j] + "=");
                    if (strVal != null)
                        return strVal;
                }
            }

            return null;
        }

        /// <summary>
        /// Find command line switch value, normally from application's entrance point.
        /// </summary>
        /// <param name="arg">command line parameter</param>
        /// <param name="sw">switch key to be searched</param>
        /// <returns>corresponding value. Null for not-found</returns>
        public static string FindArgument(string arg, string sw)
        {
            // The prefix match ignores case, so "-OUT=" matches a search for "out".
            if (arg.StartsWith(sw, StringComparison.OrdinalIgnoreCase))
            {
                // "-out=a.txt" with the prefix "-out=" gives "a.txt"; "-out=" alone gives an empty
                // string, not null.
                return arg.Substring(sw.Length, arg.Length - sw.Length);
            }
            return null;
        }

        // Summary:
        //     Returns the value of the String resource localized for the specified culture.
        //
        // Parameters:
        //   rm:
        //     The resource manager to be used to resolve the hook.
        //
        //   key:
        //     The resource identifier hook.
        //
        // Returns:
        //     A String that has the value of the hook in the resources specific to culture
        //     information of the current instance.
        private static string GetResource(ResourceManager rm, string key)
        {
            // When the key is null or no resource exists, the key itself is shown instead, so a
            // switch description may be plain text.
            string rv = null;
            if (rm != null && key != null)
            {
                rv = rm.GetString(key);
            }
            if (rv == null)
            {
                rv = key;
            }
            return rv;
        }

        /// <summary>
        /// Display command line syntax help.
        /// </summary>
        /// <param name="type">reflection object of COMMANDLINE object</param>
        /// <param name="resourceManager">ResourceManager object to find switch descriptions</param>
        /// <param name="writer">Text receptor of help information</param>
        /// <param name="width">Output text width</param>
        public void DisplayOptionDescriptions(Type type, ResourceManager resourceManager, TextWriter writer, int width)
        {
            Dictionary<string, CommandLineSwitch> switches = new Dictionary<string, CommandLineSwitch>();
            Dictionary<string, CommandLineAlias> aliases = new Dictionary<string, CommandLineAlias>();

            // The same rules as Parse apply, so a type with duplicate switches throws here too.
            ParseSyntax(type, switches, aliases);

            List<SwitchDescription> list = new List<SwitchDescription>();
            foreach (CommandLineSwitch cSwitch in switches.Values)
            {
                CommandLineSwitchAttribute attr = cSwitch.Attribute;

                // The switch with the empty key takes bare parameters and has no "/key" form to
                // show.
                if (attr.Key == null || attr.Key.Length == 0)
                    continue;

                if (attr.Hidden)
                    continue;

                SwitchDescription sd = new SwitchDescription();

                StringBuilder switchKey = new StringBuilder(attr.Key);
                if ((attr.ParameterType & CommandLineParameterType.HasParameter) != 0)
                {
                    switchKey.Append("=");
                    if ((attr.ParameterType & CommandLineParameterType.ParameterIsOptional) != 0)
                    {
                        switchKey.Append("[");
                    }
                    switchKey.Append("<");
                    switchKey.Append(attr.ParameterName);
                    switchKey.Append(">");
                    if ((attr.ParameterType & CommandLineParameterType.ParameterIsOptional) != 0)
                    {
                        switchKey.Append("]");
                    }
                }
                sd.Switch = switchKey.ToString();

                StringBuilder sb = new StringBuilder(GetResource(resourceManager, attr.Description));

                bool fTagShortForm = false;
                foreach (CommandLineAlias alias in aliases.Values)
                {
                    // Aliases are matched by the key text with its original case, not by object
                    // identity.
                    if (alias.SwitchObject.Attribute.Key == attr.Key)    // alias for this switch
                    {
                        if (!fTagShortForm)
                        {
                            // The first alias opens " (" with the localized label, and later ones
                            // are separated by commas.
                            sb.Append(" (");
                            sb.Append(Resources.CmdLine_ShortForm);
                            fTagShortForm = true;
                        }
                        else
                        {
                            sb.Append(",");
                        }
                        // Aliases are always shown with '/', although '-' is accepted as well.
                        sb.Append('/');
                        sb.Append(alias.Attribute.Alias);
                    }
                }

                if (fTagShortForm)
                    sb.Append(")");

                sd.Description = sb.ToString();

                list.Add(sd);
            }

            // The column width is the longest switch text plus two, so descriptions line up. For
            // lengths 3 and 12 the width is 14.
            int widthOpt = 0;
            foreach (SwitchDescription desc in list)
            {
                if (widthOpt < desc.Switch.Length)
                    widthOpt = desc.Switch.Length;
            }
            widthOpt += 2;

            // The leading '/' is written outside the padded field, so each row is one character
            // wider than widthOpt before its description.
            string fmtOpt = "/{0,-" + widthOpt + "}";

            foreach (SwitchDescription desc in list)
            {
                writer.Write(string.Format(CultureInfo.CurrentUICulture, fmtOpt, desc.Switch));
                writer.Write(desc.Description);
                writer.WriteLine();
            }
        }
    }

    /// <summary>
    /// Maintens command line switch information. (supplied or not, and the supplied 
    /// parameters
    /// </summary>
    public class CommandLineSwitch
    {
        /// <summary>
        /// Holds the switch's declared syntax, its target member, whether it was supplied, and the
        /// values collected in order.
        /// </summary>
        private CommandLineSwitchAttribute attribute;
        private MemberInfo member;
        private bool supplied;

        /// <summary>
        /// The list is created on the first value, so null means no values were given.
        /// </summary>
        private List<string> values;

        /// <summary>
        /// Constructor for CommandLineSwitch.
        /// </summary>
        /// <param name="switchAttribute">command line switch attribute</param>
        /// <param name="memberInfo">corresponding reflection object of the switch</param>
        public CommandLineSwitch(CommandLineSwitchAttribute switchAttribute, MemberInfo memberInfo)
        {
            this.attribute = switchAttribute;
            this.member = memberInfo;
        }

        /// <summary>
        /// Command line switch attribute
        /// </summary>
        public CommandLineSwitchAttribute Attribute
        {
            get { return this.attribute; }
        }

        /// <summary>
        /// Indicate whether this command line is supplied or not.
        /// </summary>
        public bool Supplied
        {
            get { return this.supplied; }
            set { this.supplied = value; }
        }

        /// <summary>
        /// Add value to the specified command line switch
        /// </summary>
        /// <param name="value"></param>
        public void AddValue(string value)
        {
            // A value given to a switch that takes no parameter is an error, even if the target
            // member would accept one.
            if ((this.attribute.ParameterType & CommandLineParameterType.HasParameter) == 0)
            {
                throw new CommandLineException(string.Format(
                    CultureInfo.CurrentUICulture,
                    Resources.CmdLineErr_SwitchNotAcceptParameter,
                    this.attribute.Key));
            }

            // Without AllowMultiple, a second value for the same switch, including one given
            // through an alias, throws.
            if ((this.attribute.ParameterType & CommandLineParameterType.AllowMultiple) == 0 &&
                this.values != null && 0 < this.values.Count)
            {
                throw new CommandLineException(
                    string.Format(CultureInfo.CurrentUICulture,
                    Resources.CmdLineErr_SwitchNotAcceptMultiParameters,
                    this.attribute.Key));
            }

            if (this.values == null)
                this.values = new List<string>();
            this.values.Add(value);
        }

        /// <summary>
        /// Indicate whether there are values supplied to the command line switch
        /// </summary>
        public bool HasValues
        {
            get { return this.values != null && 0 < this.values.Count; }
        }

        /// <summary>
        /// Value count supplied to this command line switch
        /// </summary>
        public int ValueCount
        {
            get { return this.values != null ? this.values.Count : 0; }
        }

        /// <summary>
        /// Notify corresponding command line switch has been supplied
        /// </summary>
        /// <param name="objCmdLine">command line object to be notified</param>
        public void Notify(object objCmdLine)
        {
            // support field
            FieldInfo fieldInfo = this.member as FieldInfo;
            // Fields accept bool, string and string[]. A bool is set to true even when a value was
            // given.
            if (fieldInfo != null)
            {
                if (typeof(bool) == fieldInfo.FieldType)
                {
                    fieldInfo.SetValue(objCmdLine, true);
                }
                else if (typeof(string) == fieldInfo.FieldType)
                {
                    // A string needs exactly one value; a switch given with no value is a syntax
                    // error.
                    if (1 != this.ValueCount)
                    {
                        throw new CommandLineException(
                            string.Format(CultureInfo.CurrentUICulture,
                            Resources.CmdLineErr_SyntaxError,
                            this.attribute.Key));
                    }

                    fieldInfo.SetValue(objCmdLine, this.values[0]);
                }
                else if (typeof(string[]) == fieldInfo.FieldType)
                {
                    // A string[] is set to null, not an empty array, when the switch was given
                    // without values.
                    fieldInfo.SetValue(objCmdLine, this.values != null ? this.values.ToArray() : null);
                }
                else
                {
                    throw new CommandLineException("Unsupported field type");
                }

                return;
            }

            // support property
            PropertyInfo propInfo = this.member as PropertyInfo;
            // Properties also accept primitive types, which are converted from the first value.
            if (propInfo != null)
            {
                if (typeof(bool) == propInfo.PropertyType)
                {
                    propInfo.SetValue(objCmdLine, true, null);
                }
                else if (typeof(string) == propInfo.PropertyType)
                {
                    if (1 != this.ValueCount)
                    {
                        throw new CommandLineException(
                            string.Format(CultureInfo.CurrentUICulture,
                            Resources.CmdLineErr_SyntaxError,
                            this.attribute.Key));
                    }

                    propInfo.SetValue(objCmdLine, this.values[0], null);
                }
                else if (propInfo.PropertyType.IsPrimitive)
                {
                    // The value is converted with the current UI culture, so decimal separators
                    // follow the user's UI language.
                    TypeConverter tc = TypeDescriptor.GetConverter(propInfo.PropertyType);
                    try
                    {
                        // A conversion failure is rethrown as CommandLineException with the same
                        // message, so callers catch one exception type.
                        Object val = tc.ConvertFromString(null, CultureInfo.CurrentUICulture, values[0]);
                        propInfo.SetValue(objCmdLine, val, null);
                    }
                    catch (Exception e)
                    {
                        throw new CommandLineException(e.Message, e);
                    }
                }
                else if (typeof(string[]) == propInfo.PropertyType)
                {
                    // As with fields, no values gives null, not an empty array.
                    propInfo.SetValue(objCmdLine, this.values != null ? this.values.ToArray() : null, null);
                }
                else
                {
                    throw new CommandLineException("Unsupported property type");
                }
                return;
            }

            // support method
            MethodInfo methodInfo = this.member as MethodInfo;
            if (methodInfo != null)
            {
                // A method may take no arguments, one string or one string[]; any other signature
                // is ignored without an error.
                ParameterInfo[] paramsInfo = methodInfo.GetParameters();

                // A method with no arguments acts as a flag, so supplying a value is rejected.
                if (paramsInfo.Length == 0)
                {
                    if (0 < this.ValueCount)
                    {
                        throw new CommandLineException(string.Format(
                            CultureInfo.CurrentUICulture,
                            Resources.CmdLineErr_SyntaxError,
                            this.attribute.Key));
                    }

                    methodInfo.Invoke(objCmdLine, new object[] { });
                }
                else if (paramsInfo.Length == 1)
                {
                    if (typeof(string) == paramsInfo[0].ParameterType)
                    {
                        if (1 != this.ValueCount)
                        {
                            throw new CommandLineException(string.Format(CultureInfo.CurrentUICulture, Resources.CmdLineErr_SyntaxError, this.attribute.Key));
                        }

                        methodInfo.Invoke(objCmdLine, new object[] { this.values[0] });
                    }
                    else if (typeof(string[]) == paramsInfo[0].ParameterType)
                    {
                        // Methods get an empty array when no value was given, unlike fields and
                        // properties, which get null.
                        methodInfo.Invoke(objCmdLine, new object[] { (null == this.values) ? (new string[] { }) : (this.values.ToArray()) });
                    }
                    else
                    {
                        throw new CommandLineException("Unsupported method parameter type");
                    }
                }
            }
        }
    }

    /// <summary>
    /// A short name for a switch. It holds no state of its own; Supplied and AddValue go to the
    /// switch it names.
    /// </summary>
    public class CommandLineAlias
    {
        private CommandLineSwitchAliasAttribute m_aliasAttr;
        private CommandLineSwitch switchObj;

        /// <summary>
        /// Constructor for CommandLineSwitch.
        /// </summary>
        /// <param name="aliasAttr">command line switch alias attribute</param>
        /// <param name="cmdLineSwitch">corresponding command line switch</param>
        public CommandLineAlias(CommandLineSwitchAliasAttribute aliasAttr, CommandLineSwitch cmdLineSwitch)
        {
            this.m_aliasAttr = aliasAttr;
            this.switchObj = cmdLineSwitch;
        }

        public CommandLineSwitchAliasAttribute Attribute
        {
            get { return this.m_aliasAttr; }
        }

        public CommandLineSwitch SwitchObject
        {
            get { return this.switchObj; }
        }

        public bool Supplied
        {
            get { return this.switchObj.Supplied; }
            set { this.switchObj.Supplied = value; }
        }

        public void AddValue(string value)
        {
            switchObj.AddValue(value);
        }
    }
}
