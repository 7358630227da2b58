/*
 * Defines Gain, a one-number parameter, and MethodSet, which creates a Gain for every parameter id
 * read from XML. With these, the tests write a set to XML, read it back through CreateParameterSet
 * and compare the two. Value changes in a parameter raise an event on the set that holds it. Sets
 * differ when either their keys or their levels differ.
 */
using System;
using System.IO;
using System.Globalization;
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis;
using Xunit;

namespace Tests.Interface
{
    /// <summary>A parameter holding one number, written as a Level element.</summary>
    public class Gain : Parameter
    {
        private double m_level;

        public double Level
        {
            get { return m_level; }
            // The event is raised after the field is stored, so handlers see the new level.
            set { m_level = value; RaiseValueChangeEvent(); }
        }

        protected override void ReadSubClassXml(XmlReader reader)
        {
            // Skips any base-class content up to the Level element.
            reader.ReadToFollowing("Level");
            m_level = reader.ReadElementContentAsDouble();
        }

        protected override void WriteSubClassXml(XmlWriter writer)
        {
            // The "R" format and the invariant culture let the double read back exactly, so the
            // round-trip comparison holds.
            writer.WriteElementString("Level", m_level.ToString("R", CultureInfo.InvariantCulture));
        }

        protected override IParameter MakeClone()
        {
            Gain copy = new Gain();
            copy.CopyFrom(this);
            // CopyFrom copies the base state, and the level is copied separately.
            copy.m_level = m_level;
            return copy;
        }

        public override bool Equals(IParameter other)
        {
            // With && the cast runs only after base.Equals has returned true.
            return base.Equals(other) && ((Gain)other).m_level == m_level;
        }

        protected override object ValueObject { get { return m_level; } }
        protected override object DefaultValueObject { get { return 0.0; } }
        public override bool Validate() { return true; }
        /// <summary>
        /// Resets to 0, which matches DefaultValueObject.
        /// </summary>
        public override void SetToDefault() { m_level = 0; }
    }

    /// <summary>A parameter set whose unknown parameters read from XML are gains.</summary>
    public class MethodSet : ParameterSet
    {
        public MethodSet() { UsageKey = "method"; }

        /// <summary>
        /// Every id yields a Gain, which the reader then fills from its XML.
        /// </summary>
        protected override IParameter NewParameterForID(string internalID)
        {
            return new Gain();
        }

        protected override IParameter MakeClone()
        {
            MethodSet copy = new MethodSet();
            copy.CopyFrom(this);
            return copy;
        }
    }

    public class ParameterSetTests
    {
        private static MethodSet SetWith(string key, double level)
        {
            MethodSet set = new MethodSet();
            // The same key serves as the set's key and as the parameter's UsageKey.
            set.AddParameter(key, new Gain { UsageKey = key, Level = level });
            return set;
        }

        [Fact]
        public void SetIsWrittenToXmlAndReadBackAndReportsChanges()
        {
            MethodSet set = SetWith("gain", 2.5);
            int changes = 0;
            // A single Level assignment on the member must reach the set's handler exactly once.
            set.ValueChangedEvent += (sender, args) => changes++;
            ((Gain)set["gain"]).Level = 3.5;
            Assert.Equal(1, changes);

            MemoryStream stream = new MemoryStream();
            // Disposing the writer flushes it before the stream is rewound for reading.
            using (XmlWriter writer = CoreUtilities.XmlStreamWriter(stream, true))
                set.WriteXml(writer);
            stream.Position = 0;
            // The class written into the XML decides the type that comes back, here MethodSet.
            IParameterSet read = ParameterSet.CreateParameterSet(CoreUtilities.XmlStreamReader(stream, ConformanceLevel.Document));

            Assert.IsType<MethodSet>(read);
            Assert.Equal(3.5, ((Gain)read["gain"]).Level);
            Assert.True(read.Equals(set));
        }

        [Fact]
        public void SetsHoldingOtherKeysAreNotEqual()
        {
            // The first check differs only in key, the second only in level.
            Assert.False(SetWith("gain", 1).Equals(SetWith("offset", 1)));
            Assert.False(SetWith("gain", 1).Equals(SetWith("gain", 2)));
        }

        [Fact]
        public void UnknownClassInXmlIsRefused()
        {
            // The class attribute names a type that cannot be loaded, so creation throws.
            XmlReader reader = XmlReader.Create(new StringReader("<ParameterSet usagekey=\"m\" class=\"No.Such.Set\" assembly=\"\" />"));
            Assert.Throws<ArgumentException>(() => ParameterSet.CreateParameterSet(reader));
        }
    }
}
