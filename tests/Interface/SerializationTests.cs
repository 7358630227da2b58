/*
 * Checks that SerializationUtilities writes dictionaries into a SerializationInfo and reads them
 * back by name, including a units dictionary stored whole as the older format did. It also checks
 * finding a version number under a class-prefixed key, and the exceptions for a missing version or
 * an empty name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Agilent.MassSpectrometry.DataAnalysis;
using Xunit;

namespace Tests.Interface
{
    public class SerializationTests
    {
        private static SerializationInfo Info()
        {
            // Each call gives a fresh, empty info, so a test can read from one that holds nothing.
            return new SerializationInfo(typeof(object), new FormatterConverter());
        }

        [Fact]
        public void DictionariesAreStoredAndReadBack()
        {
            SerializationInfo info = Info();
            var has = new Dictionary<ResultAttribute, bool> { { ResultAttribute.Height, true }, { ResultAttribute.HitFlags, false } };
            SerializationUtilities.SerializeHasValuesDictionary(info, "has", has);
            SerializationUtilities.SerializeDictionary(info, "names", new Dictionary<string, int> { { "a", 1 }, { "b", 2 } });
            var units = new Dictionary<DataValueType, IUnitsAndPrecision>
            {
                { DataValueType.Mass, new UnitsAndPrecision(DataValueType.Mass, DataUnit.Daltons, DisplayPrecisionType.Fixed, 4) },
            };
            SerializationUtilities.SerializeUnitsDictionary(info, "units", units);

            // False entries survive the round trip as well as true ones.
            Assert.Equal(has, SerializationUtilities.DeserializeHasValuesDictionary(info, "has"));
            Assert.Equal(2, SerializationUtilities.DeserializeDictionary<string, int>(info, "names")["b"]);
            IUnitsAndPrecision mass = SerializationUtilities.DeserializeUnitsDictionary(info, "units")[DataValueType.Mass];
            // The read-back units object is compared by Equals, since it need not be the instance
            // stored.
            Assert.True(mass.Equals(units[DataValueType.Mass]));
            // The older format stored the dictionary itself.
            info.AddValue("oldUnits", units);
            // A dictionary stored as one value comes back as that very instance.
            Assert.Same(units, SerializationUtilities.DeserializeUnitsDictionary(info, "oldUnits"));
        }

        [Fact]
        public void VersionIsFoundUnderTheClassPrefixOrRefused()
        {
            SerializationInfo info = Info();
            info.AddValue("Peak`1+m_version", 3);
            string prefix;
            // The key carries the class name, a generic arity and '+', and the prefix returned
            // includes all of them, up to the field name.
            Assert.Equal(3, SerializationUtilities.ReadVersion(info, "Peak", out prefix));
            Assert.Equal("Peak`1+", prefix);
            Assert.Throws<SerializationException>(() => SerializationUtilities.ReadVersion(Info(), "Peak", out prefix));
            // An empty name is refused before anything is written.
            Assert.Throws<ArgumentException>(() => SerializationUtilities.SerializeDictionary(info, "", new Dictionary<int, int>()));
        }
    }
}
