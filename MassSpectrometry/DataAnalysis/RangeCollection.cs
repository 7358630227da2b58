using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// A collection of IRange objects.
    /// </summary>
    [Serializable]
    public class RangeCollection : CollectionBase, IConsistency, ICloneable, IConvertibleValueContainer
    {
        private readonly int m_version;
        private bool m_HasChanged;
        /// <summary>
        /// The collection's own units and precision. Its setters push changes out to every range,
        /// and adding a range does not read from it.
        /// </summary>
        private IUnitsAndPrecision m_up = new UnitsAndPrecision();

        public RangeCollection()
        {
        }

        public override bool Equals(object other)
        {
            if (other == null)
            {
                return false;
            }
            
            RangeCollection otherType = other as RangeCollection;
            return Equals(otherType);


            
        }

        /// <summary>
        /// Ranges are compared in order, so the same ranges in a different order make the
        /// collections unequal. Precision is left out of the comparison; only unit and value type
        /// must match.
        /// </summary>
        public bool Equals(RangeCollection other)
        {
            if (other == null)
            {
                return false;
            }
            if (this.List.Count != other.List.Count)
            {
                // just going to compare the ranges.
                return false;
            }

            // check the unit and valuetype - they need to be equal
            if ((this.m_up.DataUnit != other.m_up.DataUnit) || (this.m_up.DataValueType != other.m_up.DataValueType))
            {
                return false;
            }

            for (int i = 0; i < List.Count; i++)
            {
                IRange thisRange = (IRange) this.List[i];
                IRange otherRange = (IRange) other.List[i];

                if (!thisRange.Equals(otherRange))
                {
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// This stays reference-based while Equals compares contents, so two equal collections can
        /// hash differently.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }



        public bool CheckingSuspended
        {
            // We are not going to allow CheckingSuspended at the top level of
            // the data hierarchy. (I.e., we'll let the individual ROIs deal
            // with the CheckingSuspendedProperty for themselves. Having this
            // Suspend/Resume behavior at this level would create different
            // behaviors at this level vs. lower levels.)
            get { return false; }
            set { /* Deliberately ignored -- see comments above. */ }
        }

        /// <summary>
        /// Returns true as soon as the collection's own flag or any range's flag is set. A null
        /// entry would throw here.
        /// </summary>
        public virtual bool HasChanged
        {
            get
            {
                // A collection has changed if any of its components have changed.
                lock (this)
                {
                    if (m_HasChanged)
                    {
                        return true;
                    }
                    for (int i = 0; i < this.List.Count; ++i)
                    {
                        IRange r = this.List[i] as IRange;
                        if (r.HasChanged)
                        {
                            return true;
                        }
                    }
                    return m_HasChanged;
                }
            }
        }

        /// <summary>
        /// Clears the collection's own flag and the flags of its ranges.
        /// </summary>
        public virtual void MakeConsistent()
        {
            lock (this)
            {
                for (int i = 0; i < this.List.Count; ++i)
                {
                    ((IRange)this.List[i]).MakeConsistent();
                }
                m_HasChanged = false;
            }
        }

        /// <summary>
        /// Mark changed is an internal method that sets the HasChanged flag.
        /// </summary>
        protected void MarkAsChanged()
        {
            m_HasChanged = true;
        }


        /// <summary>
        /// Implements ICloneable.Clone
        /// </summary>
        /// <returns></returns>
        object ICloneable.Clone()
        {
            return MakeClone();
        }

        /// <summary>
        /// New PWA.
        /// </summary>
        /// <returns></returns>
        public RangeCollection Clone()
        {
            return MakeClone();
        }

        /// <summary>
        /// Backend that clones the heck out of us.
        /// </summary>
        /// <returns></returns>
        private RangeCollection MakeClone()
        {
            // clone collection with its U&P so that when we add ranges to the collection the ranges
            // won't force a change to the collection U&P.
            RangeCollection rcClone = new RangeCollection();
            rcClone.m_up.CopyFrom(this.m_up);
            IUnitsAndPrecision CollectionUP = rcClone.m_up;

            foreach (IRange r in this)
            {
                // need to iterate this way so that we can compare the two
                // sets of units-and-precision and take over the range's
                // units-and-precision if they differ
                IRange copy = (IRange)r.Clone();
                IUnitsAndPrecision rangeUP = r;
                if (CollectionUP.PrecisionType != rangeUP.PrecisionType
                    || CollectionUP.PrecisionDigits != rangeUP.PrecisionDigits)
                {
                    // This copies unit and type as well as precision from the range.
                    rcClone.m_up.CopyFrom(r);
                }
                rcClone.Add(copy);
            }

            return rcClone;
        }


        /// <summary>
        /// Units and precision for the collection.  This property and the
        /// UnitsAndPrecision on any IRange objects in the collection should
        /// never contradict.  A UnitsAndPrecision is a DataUnit,
        /// a DataValueType, a DisplayPrecisionType, and the number of digits
        /// of precision.
        /// </summary>
        public IUnitsAndPrecision UnitsAndPrecision
        {
            get
            {
                // Returns a copy, so changing it does not touch the collection. Use the
                // collection's setters for that.
                IUnitsAndPrecision up = new UnitsAndPrecision(m_up);
                return up;
            }
        }




        /// <summary>
        /// Converts the IPrecisionAttributes of the collection to a string.
        /// </summary>
        /// <param name="maxValues">If maxValue == 1 then no comma is used. If
        /// maxValue > 1 then a comma followed by a space separates each value.
        /// Setting maxValue to 0 means that all values in the collection should
        /// be printed.</param>
        /// <param name="withUnits">If true, then a space and the units
        /// express abbreviation is appended to the string.</param>
        /// <returns>A string.</returns>
        public string ValueString(int maxValues, bool withUnits)
        {
            return GetValueString(maxValues, withUnits, false);
        }
        /// <summary>
        /// Converts the values in the range to a string. This time, it uses the number 
        /// of datapoints to toggle how many digits to include.
        /// </summary>
        /// <param name="maxValues"></param>
        /// <param name="withUnits"></param>
        /// <returns></returns>
        public string ExtendedValueString(int maxValues, bool withUnits)
        {
            return GetValueString(maxValues, withUnits, true);
        }

        /// <summary>
        /// Converts the IPrecisionAttributes of the collection to a string.
        /// </summary>
        /// <param name="maxValues">If maxValue == 1 then no comma is used. If
        /// maxValue > 1 then a comma followed by a space separates each value.
        /// Setting maxValue to 0 means that all values in the collection should
        /// be printed.</param>
        /// <param name="withUnits">If true, then a space and the units
        /// express abbreviation is appended to the string.</param>
        /// <returns>A string.</returns>
        private string GetValueString(int maxValues, bool withUnits, bool extendedPrecision)
        {
            System.Globalization.CultureInfo currentCulture = System.Globalization.CultureInfo.CurrentCulture;
            // Takes only the first character of the culture's list separator and throws if it is
            // longer than one character.
            char ListSeparator = Convert.ToChar(currentCulture.TextInfo.ListSeparator, System.Globalization.CultureInfo.CurrentUICulture);

            // Handle the empty case quickly.

            if (this.Count == 0)
            {
                return string.Empty;
            }

            IRange r = null;

            string unitStr = string.Empty;

            StringBuilder sb = new StringBuilder();
            int subJ = 0;
            int rangesPrinted = 0;
            bool finished = false;
            if (this.Count > 0)
            {
                if (withUnits)
                {
                    // The unit text comes from the first range alone, on the assumption that every
                    // range shares its unit.
                    r = this[0] as IRange;
                    IUnitsAndPrecision rRange = r as IUnitsAndPrecision;
                    unitStr = BaseUtilities.GetEnumString(rRange.DataUnit, rRange.DataValueType, StringType.EXPRESSION,
                        StringCasing.NONE, true);
                }

                while (true != finished)
                {
                    if (subJ >= this.Count)
                    {
                        // we've looped through all the ranges.
                        break;
                    }
                    int sigValuesDisplayed = 0;
                    r = this[subJ];
                    string valueStr = string.Empty;
                    if (extendedPrecision)
                    {
                        valueStr = r.ExtendedValueString(false, out sigValuesDisplayed);
                    }
                    else
                    {
                        valueStr = r.ValueString(false, out sigValuesDisplayed);
                    }

                    if (maxValues == 0 || rangesPrinted + sigValuesDisplayed <= maxValues)
                    {
                        if (rangesPrinted == 0)
                        {
                            sb.AppendFormat("{0}", valueStr);
                        }
                        else
                        {
                            sb.Append(ListSeparator);
                            sb.AppendFormat(" {0}", valueStr);
                        }
                        // don't print additional spaces at this time

                    }
                    else
                    {
                        sb.Append(" ...");    // indicate that there were more values in the range.
                        break;
                    }

                    rangesPrinted += sigValuesDisplayed;
                    subJ++;
                }

            }

            // Units are appended only when at least one value was printed.
            if (rangesPrinted > 0)
            {
                if (withUnits)
                {
                    sb.AppendFormat(" {0}", unitStr);

                }
            }

            return sb.ToString();
        }




        /// <summary>
        /// Strongly typed indexer - see CollectionBase.Item property from base
        /// class for more details.
        /// </summary>
        public IRange this[int index]
        {
            get
            {
                lock (this)
                {
                    IRange ir = (IRange)List[index];
                    return ir;
                }

            }
            set
            {
                lock (this)
                {
                    List[index] = value;
                    m_HasChanged = true;
                }
            }
        }

        /// <summary>
        /// Sorts the ranges based on their bottom end.
        /// </summary>
        public void Sort(SortDirection direction)
        {
            lock (this)
            {
                IComparer compare = new RangeComparer();
                ArrayList innerList = this.InnerList;
                innerList.Sort(compare);
                if (direction == SortDirection.Descending)
                {
                    innerList.Reverse();
                }
                m_HasChanged = true;
            }
        }

        /// <summary>
        /// Reverses the collection.
        /// </summary>
        public void Reverse()
        {
            lock (this)
            {
                ArrayList innerList = this.InnerList;
                innerList.Reverse();
                m_HasChanged = true;
            }
        }

        // Strongly typed Add, Contains, CopyTo, IndexOf, Insert, Remove.
        // Don't even inherit the base classes' implementations!
        public int Add(IRange value)
        {
            lock (this)
            {
                m_HasChanged = true;
                return (List.Add(value));
            }
        }

        public int IndexOf(IRange value)
        {
            lock (this)
            {
                return (List.IndexOf(value));
            }
        }

        public void Insert(int index, IRange value)
        {
            lock (this)
            {
                List.Insert(index, value);
                m_HasChanged = true;
            }
        }

        public void Remove(IRange value)
        {
            lock (this)
            {
                List.Remove(value);
                m_HasChanged = true;
            }
        }

        public bool Contains(IRange value)
        {
            lock (this)
            {
                return (List.Contains(value));
            }
        }

        /// <summary>
        /// If you have a listbox of intervals, this will return the range
        /// containing all of them (from min to max).
        /// </summary>
        public IRange OverallRange
        {
            get
            {
                double overallStart = double.MaxValue;
                double overallEnd = double.MinValue;
                foreach (IRange range in this)
                {
                    // empty ranges don't contribute to the overall range
                    if (range != null && !range.IsEmpty())
                    {
                        overallStart = (range.Start < overallStart) ? range.Start : overallStart;
                        overallEnd = (range.End > overallEnd) ? range.End : overallEnd;
                    }
                }
                if (overallStart < double.MaxValue && overallEnd > double.MinValue)
                {
                    return new MinMaxRange(overallStart, overallEnd);
                }
                return new MinMaxRange();
            }
        }

        /// <summary>
        /// Overlapping ranges are merged and the altered collection is returned.
        /// For example, passing [1,5] and [4,6] the return value would be [1,6].
        /// This method always returns a new clone of the current object because
        /// it might make all kinds of changes to the range collection.
        /// </summary>
        public RangeCollection FlattenedRangeCollection
        {
            get
            {
                RangeCollection returnRC = (RangeCollection)this.Clone();
                // The clone keeps this collection's units and precision but is emptied of its
                // copied ranges.
                returnRC.SetEmpty();

                IRange merged = null;
                IRange[] sortedRanges = new IRange[this.Count];
                this.CopyTo(sortedRanges, 0);
                Array.Sort(sortedRanges, new RangeComparer());
                foreach (IRange range in sortedRanges)
                {
                    if (null == merged)
                    {
                        // Unmerged ranges are the original objects, not copies, so the new
                        // collection shares them with this one.
                        merged = (IRange)range;
                    }
                    else if (range.Start < merged.End)
                    {
                        merged = new MinMaxRange(merged.Start, Math.Max(merged.End, range.End));
                        ((IUnitsAndPrecision)merged).CopyFrom(range);
                    }
                    else
                    {
                        returnRC.Add(merged);
                        merged = (IRange)range;
                    }
                }
                if (null != merged)
                {
                    returnRC.Add(merged);
                }
                return returnRC;
            }
        }

        /// <summary>
        /// Only the type is enforced here; the unit and value type values are read but never
        /// checked.
        /// </summary>
        protected override void OnValidate(object value)
        {
            IRange valueRange = value as IRange;
            if (valueRange == null)
            {
                throw new ArgumentException(Resources.Value_Must_Be_Of_Type_IRange, Resources.Value);
            }

            DataUnit valueDataUnit = valueRange.DataUnit;
            DataUnit thisDataUnit = m_up.DataUnit;
            DataValueType thisDvType = m_up.DataValueType;
            DataValueType valueDvType = valueRange.DataValueType;
        }


        public void CopyTo(IRange[] array, int index)
        {
            lock (this)
            {
                ArrayList innerList = this.InnerList;

                if (array == null)
                {
                    throw new ArgumentNullException();
                }

                if (index < 0)
                {
                    throw new ArgumentOutOfRangeException(Resources.Index_Must_Be_Greater_Than_EqualTo_Zero);
                }

                if (array.Rank > 1)
                {
                    throw new ArgumentException(Resources.Array_Must_Be_Single_Dimensional);
                }

                if ((array.Length - index) < innerList.Count)
                {
                    throw new ArgumentException(Resources.Insufficient_Space_In_Destination_Array);
                }

                for (int i = 0; i < innerList.Count; i++)
                {
                    array[i + index] = (IRange)innerList[i];
                }
            }
        }

        /// <summary>
        /// Returns true if the collection contains no ranges. Note that a single EmptyRange object
        /// counts as a non-empty collection. (This keeps it consistent with the other types.)
        /// </summary>
        /// <returns></returns>
        public bool IsEmpty()
        {
            if (this.List.Count == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Empties the collection by removing all child range objects.
        /// </summary>
        public void SetEmpty()
        {
            // Goes straight through List.Clear without marking the collection as changed.
            List.Clear();
        }

        /// <summary>
        /// The order matters: the unit and value type checks can throw before any precision is
        /// applied.
        /// </summary>
        public void InitializeUnitsAndPrecision(DataUnit dUnit, DataValueType dvType,
            DisplayPrecisionType precisionType, long precisionDigits)
        {
            SetDataUnit(dUnit);
            SetDataValueType(dvType);
            SetPrecisionType(precisionType);
            SetPrecisionDigits(precisionDigits);
        }



        private void SetPrecisionDigits(long newDigits)
        {
            m_up.PrecisionDigits = newDigits;
            for (int i = 0; i < this.List.Count; i++)
            {
                IRange r = (IRange)this.List[i];
                r.PrecisionDigits = newDigits;
            }
        }
        public long PrecisionDigits
        {
            get { return m_up.PrecisionDigits; }
            set 
            { 
                SetPrecisionDigits(value);
                m_HasChanged = true;
            }
        }


        private void SetPrecisionType(DisplayPrecisionType newType)
        {
            m_up.PrecisionType = newType;
            for (int i = 0; i < this.List.Count; i++)
            {
                IRange r = (IRange)this.List[i];
                r.PrecisionType = newType;
            }
        }

        public DisplayPrecisionType PrecisionType
        {
            get { return m_up.PrecisionType; }
            set 
            { 
                SetPrecisionType(value);
                m_HasChanged = true;
            }
        }



        /// <summary>
        /// An unset unit can take any value and is pushed to all ranges. Once set, the only value
        /// accepted is the same unit, and every range must already match it. Any other change has
        /// to go through ConvertUnits.
        /// </summary>
        private void SetDataUnit(DataUnit newUnit)
        {
            if (IsEmpty() == true)
            {
                // no ranges in this collection - so we can arbitrarily set the unit of the collection.
                m_up.DataUnit = newUnit;
                return;
            }
            
            // OK - we have some ranges in this collection.

            // if we don't have a unit on our U&P, then just set one and set all the ranges.
            if (m_up.DataUnit == DataUnit.Unknown)
            {
                m_up.DataUnit = newUnit;

                // just set the unit on each range
                for (int i = 0; i < this.List.Count; i++)
                {
                    IRange r = (IRange)this.List[i];
                    r.DataUnit = newUnit;
                }
                return;
            }
            else
            {
                // we already have a unit - so the newUnit needs to be consistent with the
                // ranges AND the U&P.
                if (newUnit != m_up.DataUnit)
                {
                    // throw an exception - to change the unit of the collection from an already
                    // set unit, they need to use method ConvertUnits
                    string msg = "Error -- Use ConvertUnits() to change the units of the RangeCollection!";
                    throw new InvalidOperationException(msg);
                }

                // verify that each range is consistent with the collection
                for (int i = 0; i < this.List.Count; i++)
                {
                    IRange r = (IRange)this.List[i];
                    if (r.DataUnit != newUnit)
                    {
                        // throw an exception - to change the unit of the collection from an already
                        // set unit, they need to use method ConvertUnits
                        string msg = "Error -- Use ConvertUnits() to change the units of the RangeCollection!";
                        throw new InvalidOperationException(msg);
                    }
                }
            }

        }

        public DataUnit DataUnit
        {
            get { return m_up.DataUnit; }
            set 
            { 
                SetDataUnit(value);
                m_HasChanged = true;
            }
        }


        /// <summary>
        /// Follows the same rules as the unit: an unset type takes any value, and a set type
        /// accepts only the same value held by every range.
        /// </summary>
        private void SetDataValueType(DataValueType newDVType)
        {
            if (IsEmpty() == true)
            {
                // no ranges in this collection - so we can arbitrarily set the dvType of the collection.
                m_up.DataValueType = newDVType;
                return;
            }

            // OK - we have some ranges in this collection.

            // if we don't have a dvType on the U&P, then just set one and set all the ranges.
            if (m_up.DataValueType == DataValueType.UNSPECIFIED)
            {
                m_up.DataValueType = newDVType;

                // just set the dvType on each range
                for (int i = 0; i < this.List.Count; i++)
                {
                    IRange r = (IRange)this.List[i];
                    r.DataValueType = newDVType;
                }
                return;
            }
            else
            {
                // we already have a dvType - so the new DVType needs to be consistent with the and U&P
                // ranges.
                if (newDVType != m_up.DataValueType)
                {
                    // throw an exception - to change the DataValueType of the collection from an already
                    // set DV TYPE, they need to use method ConvertUnits
                    string msg = "Error -- Cannot change the DataValueType to be different from the RangeCollection!";
                    throw new InvalidOperationException(msg);
                }

                // verify that each range is consistent with the collection
                for (int i = 0; i < this.List.Count; i++)
                {
                    IRange r = (IRange)this.List[i];
                    if (r.DataValueType != newDVType)
                    {
                        // throw an exception - to change the dv type of the collection from an already
                        // set dvtype, they need to use method ConvertUnits
                        string msg = "Error -- DataValueType for the RangeCollection is different from the ranges in the collection!";
                        throw new InvalidOperationException(msg);
                    }
                }
            }


        }

        public DataValueType DataValueType
        {
            get { return m_up.DataValueType; }
            set 
            { 
                SetDataValueType(value);
                m_HasChanged = true;
            }
        }




        /// <summary>
        /// Serializes this collection.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("RangeCollection");
            writer.WriteElementString("DataUnit", m_up.DataUnit.ToString());

            // Write each of the ROIs.
            for (int i = 0; i < this.Count; i++)
            {
                IRange aRange = this[i];
                aRange.WriteXml(writer);
            }

            writer.WriteEndElement();
        }


        #region IConvertibleValueContainer Members

        /// <summary>
        /// Converts the values in the ranges of this collection, and possibly the
        /// units of this collection if these ranges are its only defining values.
        /// </summary>
        /// <param name="units">The preferred units for each data value type.</param>
        /// <param name="converter">The converter used to convert the range values.</param>
        public bool ConvertUnits(IPSetUnits units, IUnitsConverter converter)
        {
            bool unitsHaveChanged = false;
            bool rangeHasChanged = false;
            bool collectionHasChanged = false;

            // walk through every range in the collection and convert them.
            for (int i = 0; i < this.Count; i++)
            {
                IRange r = this[i];

                // convert the range.voltage or range.mz.
                if (ConvertUnitsOfARange(units, r, converter))
                {
                    rangeHasChanged = true;
                }
            }

            // convert the collection
            collectionHasChanged = ConvertUnitsOfCollection(units);

            // convert the precision for each range
            bool p = UpdatePrecision();

            unitsHaveChanged = collectionHasChanged || rangeHasChanged || p;

            return unitsHaveChanged;
        }




        public bool UpdatePrecision()
        {
            bool rangePrecisionChanged = false;
            bool collectionPrecisionChanged = false;

            // walk through every range in the collection and convert them.
            for (int i = 0; i < this.Count; i++)
            {
                IRange r = this[i];
                if (ConvertPrecisionOfARange(r))
                {
                    rangePrecisionChanged = true;
                }
            }

            // convert the collection
            collectionPrecisionChanged = ConvertPrecisionOfCollection();

            if ((rangePrecisionChanged == true) || (collectionPrecisionChanged == true))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// An empty collection with unspecified settings is allowed and leaves its precision
        /// unchanged.
        /// </summary>
        private bool ConvertPrecisionOfCollection()
        {
            if (m_up.DataValueType == DataValueType.UNSPECIFIED && this.Count > 0)
            {
                throw new ArgumentException(Resources.DataValueType_Is_Unspecified);
            }
            if (m_up.DataUnit == DataUnit.Unknown && this.Count > 0)
            {
                throw new ArgumentException(Resources.DataUnit_Is_Unspecified);
            }
            bool precisionChanged = false;

            
            if ((m_up.DataValueType != DataValueType.UNSPECIFIED) && (m_up.DataUnit != DataUnit.Unknown))
            {
                IPrecisionInfo precisionInfo = PrecisionLibrary.GetPrecision(m_up.DataValueType, m_up.DataUnit);

                DisplayPrecisionType newPrecisionType = precisionInfo.PrecisionType;
                long newPrecisionDigits = precisionInfo.Digits;

                // update the range or collection precision type (view bug 5877 for more details worth reporting to users)
                if (newPrecisionType != m_up.PrecisionType)
                {
                    precisionChanged = true;
                    m_up.PrecisionType = newPrecisionType;
                }

                // update the range or collection precision digits (view bug 5877 for more details worth reporting to users)
                if (newPrecisionDigits != m_up.PrecisionDigits)
                {
                    precisionChanged = true;
                    m_up.PrecisionDigits = newPrecisionDigits;
                }

                // NOTE: there is no else cause here - because if the type and digits are the same, who cares.
                // but the important part of this method is that the ranges are set with the right precision
                // attributes for the collection.

            }
            return precisionChanged;
        }



        /// <summary>
        /// The unit becomes the preferred unit for the value type. The values themselves are not
        /// converted here.
        /// </summary>
        private bool ConvertUnitsOfCollection(IPSetUnits units)
        {
            // collection start with same units as the first range in the collection.
            DataUnit currentCollectionUnit = m_up.DataUnit;

            if (units == null)
            {
                throw new ArgumentNullException("Input param is Null!");
            }

            if (m_up.DataValueType == DataValueType.UNSPECIFIED && this.Count > 0)
            {
                throw new ArgumentException(Resources.DataValueType_Is_Unspecified);
            }
            if (m_up.DataUnit == DataUnit.Unknown && this.Count > 0)
            {
                throw new ArgumentException(Resources.DataUnit_Is_Unspecified);
            }

            if (m_up.DataValueType != DataValueType.UNSPECIFIED)
            {
                // If the collection is a Voltage or a m/z type, then the user might have changed
                // the preferred units.  So, we will check the preferred units and set it accordingly.
                currentCollectionUnit = units.GetUnits(m_up.DataValueType);
            }

            if (m_up.DataUnit != currentCollectionUnit)
            {
                m_up.DataUnit = currentCollectionUnit;
                return true;
            }
            else
            {
                return false;
            }

        }


        /// <summary>
        /// Empty ranges get the new unit without having their values converted.
        /// </summary>
        private bool ConvertUnitsOfARange(IPSetUnits units, IRange range, IUnitsConverter converter)
        {
            if (units == null || range == null || converter == null)
            {
                throw new ArgumentNullException("Input param is Null!");
            }

            DataUnit startDataUnit = range.DataUnit;
            DataValueType dvType = range.DataValueType;

            if (dvType == DataValueType.UNSPECIFIED)
            {
                throw new ArgumentException(Resources.DataValueType_Is_Unspecified);
            }
            if (startDataUnit == DataUnit.Unknown)
            {
                throw new ArgumentException(Resources.DataUnit_Is_Unspecified);
            }


            // If we don't have a range containing M/Z or Voltages, this will not update the DataUnit.
            // If the range contains a M/Z ratio or a Voltage hben the user might have changed the preferred
            // units.  So, we will check the preferred units and set it accordingly.
            DataUnit endDataUnit = units.GetUnits(dvType);
            
            // Convert from the old units to the new units.
            bool unitsChanged = false;
            if (startDataUnit != endDataUnit)
            {
                unitsChanged = true;

                if (false == range.IsEmpty())
                {
                    // only convert if there's really a range.  In the EmptyFirstDerivativeRange, start and
                    // end are both equal to Double.MinValue
                    converter.Interpolate((DataUnit)startDataUnit, (DataUnit)endDataUnit, range);
                }

                range.DataUnit = endDataUnit;
            }

            return unitsChanged;
        }

        /// <summary>
        /// The range's precision is reset to the library default for its type and unit. This
        /// discards any custom precision.
        /// </summary>
        private bool ConvertPrecisionOfARange(IRange range)
        {
            if (range == null)
            {
                throw new ArgumentNullException("Input param is Null!");
            }

            // If we don't have a range containing M/Z or Voltages, this will not update the DataUnit.
            // If the range contains a M/Z ratio or a Voltage hben the user might have changed the preferred
            // units.  So, we will check the preferred units and set it accordingly.
            DataValueType dvType = range.DataValueType;
            DataUnit units = range.DataUnit;

            if (dvType == DataValueType.UNSPECIFIED)
            {
                throw new ArgumentException(Resources.DataValueType_Is_Unspecified);
            }
            if (units == DataUnit.Unknown)
            {
                throw new ArgumentException(Resources.DataUnit_Is_Unspecified);
            }


            DisplayPrecisionType initialRangePrecisionType = range.PrecisionType;
            long initialRangePrecisionDigits = range.PrecisionDigits;

            bool precisionChanged = false;

            IPrecisionInfo precisionInfo = PrecisionLibrary.GetPrecision(dvType, units);

            DisplayPrecisionType newPrecisionType = precisionInfo.PrecisionType;
            long newPrecisionDigits = precisionInfo.Digits;


            // update the range or collection precision type (view bug 5877 for more details worth reporting to users)
            if (newPrecisionType != initialRangePrecisionType)
            {
                precisionChanged = true;
                range.PrecisionType = newPrecisionType;
            }

            // update the range or collection precision digits (view bug 5877 for more details worth reporting to users)
            if (newPrecisionDigits != initialRangePrecisionDigits)
            {
                precisionChanged = true;
                range.PrecisionDigits = newPrecisionDigits;
            }

            // NOTE: there is no else cause here - because if the type and digits are the same, who cares.
            // but the important part of this method is that the ranges are set with the right precision
            // attributes for the collection.

            return precisionChanged;
        }


        #endregion

        #region IComparer
        /// <summary>
        /// This IComparer implementation is for sorting.
        /// </summary>
        private class RangeComparer : IComparer
        {
            /// <summary>
            /// Non-range items compare as equal to everything, which can give an inconsistent
            /// order.
            /// </summary>
            public int Compare(object x, object y)
            {
                IRange x2 = x as IRange;
                IRange y2 = y as IRange;
                if ((x2 == null) || (y2 == null))
                {
                    //we should not get here
                    return 0;
                }
                if (x2.IsEmpty() && y2.IsEmpty())
                {
                    return 0;
                }
                if (x2.IsEmpty() && !y2.IsEmpty())
                {
                    return -1;
                }
                if (!x2.IsEmpty() && y2.IsEmpty())
                {
                    return 1;
                }
                if (x2.Start < y2.Start)
                {
                    return -1;
                }
                if (x2.Start > y2.Start)
                {
                    return 1;
                }
                if (x2.End < y2.End)
                {
                    return -1;
                }
                if (x2.End > y2.End)
                {
                    return 1;
                }
                return 0;
            }
        }
        #endregion
    }
}
