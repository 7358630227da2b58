namespace Agilent.MassSpectrometry.DataAnalysis
{
  using System.Xml;
  using System;
  using System.Collections.Generic;
  using System.Reflection;
  using System.IO;
  using System.Globalization;
  using System.Diagnostics;
  using System.Text;

  /// <summary>
  /// name/value pairs 
  /// </summary>
  [Serializable]
  public abstract class ParameterSet : Parameter, IParameterSet
  {
    private readonly int m_version;

    private static readonly TraceSwitch ts = new TraceSwitch("CoreBase", "Core base classes Debugging");

    Dictionary<string, IParameter> m_parameters;

    [NonSerialized]
    private ParameterChangedEventHandler p;

    /// <summary>
    /// Constructor.
    /// </summary>
    protected ParameterSet()
    {
      m_usageKey = String.Empty;
      m_parameters = new Dictionary<string, IParameter>();
    }

    /// <summary>
    /// Copy constructor (deep copy)
    /// </summary>
    /// <param name="source"></param>
    protected ParameterSet(IParameterSet source)
    {
      VCopyFrom(source, true);
    }

    /// <summary>
    /// Create a parameter set from an Xml stream.
    /// </summary>
    /// <param name="reader"></param>
    /// <returns>new parameter set</returns>
    public static IParameterSet CreateParameterSet(XmlReader reader)
    {
      IParameterSet ps = null;
      if (reader.ReadState == ReadState.Initial)
        reader.Read();
      string psAssembly = reader.GetAttribute("assembly");
      string psClass = reader.GetAttribute("class");
      ps = InstantiateParameterSet(psClass, psAssembly);
      if (ps != null)
        ps.ReadXml(reader.ReadSubtree());
      reader.Close();

      return (ps);
    }

    /// <summary>
    /// Instantiate a new parameter set from its class name and location.
    /// </summary>
    /// <param name="psClass"></param>
    /// <param name="psAssembly"></param>
    /// <returns></returns>
    public static IParameterSet InstantiateParameterSet(string psClass, string psAssembly)
    {
      IParameterSet ps = null;
      // see if we can find this class type in the app domain
      Type psType = null;
      Assembly[] loadedAssemblies = AppDomain.CurrentDomain.GetAssemblies();
      foreach (Assembly a in loadedAssemblies)
      {
        psType = a.GetType(psClass);

        if (psType != null)
          break;         // found the type
      }

      // maybe we didn't find it, need to load the assembly
      if (psType == null)
      {
        if (psAssembly != null && psAssembly.Length > 0)
        {
          // Only an assembly in the program's folder is loaded, whatever folder the file names.
          Assembly assemblyObject = Assembly.LoadFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.GetFileName(psAssembly)));
          psType = assemblyObject.GetType(psClass);
        }
      }

      // instantiate the parameter set.
      if (psType != null && typeof(IParameterSet).IsAssignableFrom(psType))
      {
        ps = (IParameterSet)Activator.CreateInstance(psType);
      }
      else
      {
        string m = Resources.Could_Not_Instantiate;
        throw new ArgumentException(string.Format(CultureInfo.CurrentUICulture, m, psClass));
      }

      return (ps);
    }

    /// <summary>
    /// Returns true if parameter set has same invariant parameters as <c>other</c>
    /// </summary>
    public virtual bool Equals(IParameterSet other)
    {
      return PSetEquals(other);
    }

    private bool PSetEquals(IParameterSet other)
    {
      lock (this)
      {
        if (other == null)
        {
          return false;
        }

        if (ReferenceEquals(this, other)) return true;

        if (this.GetType() != other.GetType() ||
            m_usageKey != other.UsageKey ||
            this.m_parameters.Count != other.Count)
        {
          return false;
        }

        // if collection elements are in a different order, its equal
        foreach (KeyValuePair<string, IParameter> entry in m_parameters)
        {
          IParameter l = entry.Value;
          IParameter r = other[entry.Key];
          if (r == null)
          {
            return false;
          }

          if (!l.Equals(r))
          {
            return false;
          }
        }

        return true;
      }
    }

    /// <summary>
    /// Called from other methods for deep copying. 
    /// </summary>
    /// <param name="source"></param>
    /// <param name="fireChangedEvent"></param>
    protected virtual void VCopyFrom(IParameterSet source, bool fireChangedEvent)
    {
      lock (this)
      {
        base.CopyFrom(source);

        // deep copy
        if (GetType() != source.GetType())
        {
          throw (new
            ArgumentException("Cannot copy a derived ParameterSet object of a different derived type."));
        }

        if (m_parameters == null)
          m_parameters = new Dictionary<string, IParameter>();
        ClearParameters();
        foreach (IParameter parameter in source)
        {
          AddParameter(parameter.UsageKey, (IParameter)parameter.Clone());
        }
        m_usageKey = source.UsageKey;

        if (fireChangedEvent)
          RaiseValueChangeEvent();
      }
    }

    /// <summary>
    /// Clears the parameter collection.
    /// </summary>
    protected void ClearParameters()
    {
      foreach (KeyValuePair<string, IParameter> entry in m_parameters)
      {
        entry.Value.ValueChangedEvent -= OnValueChangeEvent;
      }

      m_parameters.Clear();
    }

    /// <summary>
    /// Remove a parameter from the collection.
    /// </summary>
    protected void RemoveParameter(string key)
    {
      if (ContainsKey(key))
      {
        m_parameters[key].ValueChangedEvent -= new ValueChangeEventHandler(OnValueChangeEvent);
      }
      m_parameters.Remove(key);
    }

    protected bool ContainsKey(string key)
    {
      return (m_parameters.ContainsKey(key));
    }

    /// <summary>
    /// Explicitly assign a key and a value
    /// </summary>
    protected void SetParameter(string key, IParameter value)
    {
      lock (this)
      {
        try
        {
          if (m_parameters.ContainsKey(key))
          {
            m_parameters[key].ValueChangedEvent -= OnValueChangeEvent;
            m_parameters[key] = ((IParameter)value.Clone());
            m_parameters[key].ValueChangedEvent += OnValueChangeEvent;
          }
          else
          {
            value.UsageKey = (key);
            AddParameter(key, (IParameter)value.Clone());
          }
        }
        catch
        {
        }
      } // lock
    }


    /// <summary>
    /// Create a parameter for a given internalID. 
    /// </summary>
    /// <param name="internalID">parameter usage key</param>
    /// <returns>new parameter on success, otherwise null</returns>
    protected virtual IParameter NewParameterForID(string internalID)
    {
      return null;
    }

    /// <summary>
    /// Fire ValueChangedEvent
    /// </summary>
    protected void FireParameterChangedEvent(ParameterChangedEventArgs args)
    {
      EventHelper.FireEventSynchronously(p, new object[] { this, args });
    }

    /// <summary>
    /// Tries to initializes a method/recipe for the current application configuration.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This method calls the initialize delegate registered by the application, if any.
    /// </para>
    /// </remarks>
    /// <returns>True if a feature changed value.
    /// Applications may ignore the return value. It is primarily for informational
    /// purposes.</returns>
    protected bool InitializeForAppFeatureConfiguration()
    {
      bool ret = false;
      AppFeatureConfigInitializeDelegate initializeDelegate = AppFeatureConfig.AppInitializeDelegate;

      if (initializeDelegate != null)
        ret = initializeDelegate(AppFeatureConfig.Configuration, this);

      return ret;
    }


    /// <summary>
    /// Returns a <see cref="IParameter"/> if internal key is contained in this collection.
    /// </summary>
    public IParameter GetParameter(string internalKey)
    {
      if (m_parameters.ContainsKey(internalKey))
        return (m_parameters[internalKey]);
      else
        return (null);
    }


    #region IPersistXml Members

    public override void WriteXml(XmlWriter writer)
    {
      writer.WriteStartElement("ParameterSet");
      writer.WriteAttributeString("usagekey", m_usageKey);
      writer.WriteAttributeString("displayName", m_displayName);
      writer.WriteAttributeString("assembly", "");
      writer.WriteAttributeString("class", this.GetType().ToString());

      writer.WriteStartElement("Parameters");
      foreach (KeyValuePair<string, IParameter> entry in m_parameters)
      {
        entry.Value.WriteXml(writer);
      }
      writer.WriteEndElement();

      this.WriteSubClassXml(writer);

      writer.WriteEndElement();
    }


    public override void ReadXml(XmlReader reader)
    {
      if (reader.ReadState == ReadState.Initial)
        reader.Read();
      m_usageKey = reader.GetAttribute("usagekey");
      m_displayName = reader.GetAttribute("displayName");

      while (reader.Read())
      {
        if (reader.NodeType == XmlNodeType.Element)
        {
          if (reader.IsStartElement())
          {
            if (reader.LocalName == "Parameter")
            {
              IParameter param = null;
              string paramUsageKey = reader.GetAttribute("id");
              if (paramUsageKey != null && paramUsageKey.Length > 0)
              {
                if (m_parameters.ContainsKey(paramUsageKey))
                {
                  param = (m_parameters[paramUsageKey]);
                }
                else
                {
                  // new parameter
                  param = this.NewParameterForID(paramUsageKey);
                  if (param == null)
                  {
                    this.VReadObsoleteParameter(paramUsageKey, reader);
                  }
                  else
                  {
                    AddParameter(paramUsageKey, param);
                  }
                }
              }
              if (param != null)
                param.ReadXml(reader.ReadSubtree());
            }
            else if (reader.LocalName == "ParameterSet")
            {
              // easy - this is its own kind of persisted parameter set
              string subsetUsageKey = reader.GetAttribute("usagekey");
              string psAssembly = reader.GetAttribute("assembly");
              string psClass = reader.GetAttribute("class");
              IParameterSet subset = null;
              if (subsetUsageKey != null && subsetUsageKey.Length > 0)
              {

                if (!m_parameters.ContainsKey(subsetUsageKey))
                {
                  // create a new one and add
                  subset = InstantiateParameterSet(psClass, psAssembly);
                  subset.UsageKey = subsetUsageKey;
                  AddParameter(subsetUsageKey, subset);
                }

                subset = m_parameters[subsetUsageKey] as IParameterSet;
                subset.ReadXml(reader.ReadSubtree());
              }
            }
            else if (reader.LocalName == "Parameters")
            {
              // skip this walker into sub elements
              continue;
            }
            else
            {
              ReadSubClassXml(reader);
            }
          }
        }
      }
      reader.Close();
    }

    protected virtual void VReadObsoleteParameter(string paramUsageKey, XmlReader reader)
    {
      string nag = this.UsageKey + " ignores parameters " + paramUsageKey;
      Trace.WriteLineIf(ts.TraceError, nag);
    }

    /// <summary>
    /// Override to write XML in subclass.
    /// </summary>
    protected override void WriteSubClassXml(XmlWriter writer)
    {
    }


    /// <summary>
    /// Override to read XML in subclass.
    /// </summary>
    protected override void ReadSubClassXml(XmlReader reader)
    {
    }

    #endregion

    /// <summary>
    /// Deep copies the parameters of another parameter set.
    /// </summary>
    public override void CopyFrom(IParameter source)
    {
      base.CopyFrom(source);
      IParameterSet ps = source as IParameterSet;
      VCopyFrom(ps, true);
    }

    /// <summary>
    /// Validates all <see cref="IParameter"/> elements in the <see cref="IParameterSet"/>. Returns true if no elements are invalid.
    /// </summary>
    /// <returns>true if all elements are valid, false otherwise</returns>
    public override bool Validate()
    {
      lock (this)
      {
        bool ret = true;
        foreach (KeyValuePair<string, IParameter> entry in m_parameters)
        {
          if (entry.Value.Applicable && !entry.Value.Validate())
            ret = false;
        }
        return (ret);
      }
    }

    /// <summary>
    /// Derived classes returns <see cref="IParameterSet"/>.
    /// </summary>
    protected override object ValueObject
    {
      get { return (this); }
    }

    /// <summary>
    /// Not supported.
    /// </summary>
    protected override object DefaultValueObject
    {
      get { return (null); }
    }


    public override void SetToDefault()
    {
      try
      {
        Dictionary<string, IParameter>.Enumerator it = m_parameters.GetEnumerator();
        ((System.Collections.IEnumerator)it).Reset();
        while (it.MoveNext())
        {
          IParameter param = it.Current.Value;
          if (param != null)
          {
            param.SetToDefault();
          }
        }
      }
      catch (Exception)
      {
        // Nothing
      }

    }

    /// <summary>
    /// Returns true if this parameter set has equal paramaters as the other.
    /// </summary>
    /// <returns>True if parameters are Equal</returns>
    public override bool Equals(IParameter other)
    {
      if (!base.Equals(other))
        return false;
      IParameterSet ps = other as IParameterSet;
      if (ps == null)
        return false;
      return PSetEquals(ps);
    }

    /// <summary>
    /// Output string using default parameter sets.
    /// </summary>
    public override string ToString()
    {
      StringBuilder builder = new StringBuilder();

      if (m_usageKey == string.Empty)
        builder.Append("ParameterSet(no UsageKey)");
      else
        builder.AppendFormat("ParameterSet(UsageKey:{0})", m_usageKey);
      return builder.ToString();
    }

    /// <summary>
    /// equals overload
    /// </summary>
    /// <returns>true if derived classes equal</returns>
    public override bool Equals(object other)
    {
      return Equals(other as IParameterSet);
    }

    /// <summary>
    /// Returns the base hash code.
    /// </summary>
    /// <returns></returns>
    public override int GetHashCode()
    {
      return (base.GetHashCode());
    }


    #region public iface

    /// <summary>
    /// Event fired whenever a value changes in the Parameter.
    /// </summary>
    public event ParameterChangedEventHandler ParameterChangedEvent
    {
      add { p += value; }
      remove { p -= value; }
    }

    /// <summary>
    /// Gets the count of parameters in the collection.
    /// </summary>
    public int Count
    {
      get
      {
        return (m_parameters.Count);
      }
    }

    #endregion

    
    /// <summary>
    /// Gets a specific <see cref="IParameter"/> from the collection. The key is the
    /// element name.
    /// </summary>    
    public IParameter this[string key]
    {
      get
      {
        lock (this)
        {
          return (VGetParameter(key));
        }
      }
    }

    /// <summary>
    /// Returns a reference to a parameter.
    /// </summary>
    protected virtual IParameter VGetParameter(string key)
    {
      return (GetParameter(key));
    }

    /// <summary>
    /// Updates a parameter set for new features, which are determined by the current
    /// application configuration.
    /// </summary>
    /// <remarks>
    /// This method doesn't update a parameter set with new units or precision. See
    /// <see cref="ParameterSet.InitializeForAppFeatureConfiguration"/> for that.
    /// </remarks>
    /// <returns>True if a feature changed value. Applications may ignore the return value.
    /// It is primarily for informational purposes.</returns>
    public bool UpdateForAppFeatureConfigChanges()
    {
      bool ret = false;
      AppFeatureConfigChangeDelegate changeDelegate = AppFeatureConfig.AppChangeDelegate;
      if (changeDelegate != null)
        ret = changeDelegate(AppFeatureConfig.Configuration, this);
      return ret;
    }

    object ICloneable.Clone()
    {
      return MakeClone();
    }

    #region IEnumerable Members

    [Serializable]
    public class ParameterSetIterator : System.Collections.IEnumerator
    {
      private readonly int m_version;
      private ParameterSet m_parameterSet;
      Dictionary<string, IParameter>.Enumerator m_enumerator;

      /// <summary>
      /// Constructor.
      /// </summary>
      public ParameterSetIterator(ParameterSet parameterSet)
      {
        m_parameterSet = parameterSet;

        m_enumerator = parameterSet.m_parameters.GetEnumerator();
      }

      /// <summary>
      /// Advances the enumerator to the next element of the collection.
      /// </summary>
      /// <returns>
      /// true if the enumerator was successfully advanced to the next element; 
      /// false if the enumerator has passed the end of the collection.
      /// </returns>
      public bool MoveNext()
      {
        return (m_enumerator.MoveNext());
      }


      /// <summary>
      /// Gets the current element in the collection.
      /// </summary>
      /// <value>The current element in the collection.</value>
      public IParameter Current
      {
        get
        {
          return (IParameter)m_enumerator.Current.Value.Clone();
        }
      }

      // System.Collection.IEnumerator
      object System.Collections.IEnumerator.Current
      {
        get
        {
          return (Current);
        }
      }

      /// <summary>
      /// Resets the enumerator to its initial position.
      /// </summary>
      public void Reset()
      {
        m_enumerator = m_parameterSet.m_parameters.GetEnumerator();
      }
    }

    /// <summary>
    /// Gets an enumerator for this collection.
    /// </summary>
    public System.Collections.IEnumerator GetEnumerator()
    {
      return (new ParameterSetIterator(this));
    }


    #endregion

    /// <summary>
    /// Implements IConvertibleValueContainer
    /// </summary>    
    public virtual bool ConvertUnits(IPSetUnits units, IUnitsConverter converter)
    {
      bool ret = false;
      bool converted = false;

      Dictionary<string, IParameter>.KeyCollection keys = m_parameters.Keys;
      int count = keys.Count;
      Dictionary<string, IParameter>.KeyCollection.Enumerator enumerator = keys.GetEnumerator();

      for (int dx = 0; dx < count; dx++)
      {
        enumerator.MoveNext();
        IParameter param = m_parameters[enumerator.Current];
        IConvertibleValueContainer iconvert = param as IConvertibleValueContainer;
        if (iconvert != null &&
          param.ConversionSupport == ConversionSupport.UnitsAndPrecision)
        {
          converted = iconvert.ConvertUnits(units, converter);
          if (converted)
            ret = true;
        }

      }

      return ret;
    }

    /// <summary>
    /// Updates precision of name/value parameters where conversion support is
    /// only for precision.
    /// </summary>
    public virtual bool UpdatePrecision()
    {
      bool ret = false;
      bool converted = false;

      Dictionary<string, IParameter>.KeyCollection keys = m_parameters.Keys;
      int count = keys.Count;
      Dictionary<string, IParameter>.KeyCollection.Enumerator enumerator = keys.GetEnumerator();

      for (int dx = 0; dx < count; dx++)
      {
        enumerator.MoveNext();
        IParameter param = m_parameters[enumerator.Current];
        if (param.ConversionSupport == ConversionSupport.PrecisionOnly)
        {
          IConvertibleValueContainer iconvert = param as IConvertibleValueContainer;
          if (iconvert != null)
          {
            converted = iconvert.UpdatePrecision();
            if (converted)
              ret = true;
          }
        }

      }

      return ret;
    }


    private void OnValueChangeEvent(object sender, ValueChangeEventArgs args)
    {
      RaiseValueChangeEvent();
    }

    /// <summary>
    /// Add a parameter.
    /// </summary>
    public void AddParameter(string key, IParameter value)
    {
      m_parameters.Add(key, value);

      value.ValueChangedEvent += new ValueChangeEventHandler(OnValueChangeEvent);
    }

  } // class ParameterSet
}
