/*
 * Checks the colour helpers, the DataRow validity check, and a numeric type converter that keeps a
 * property within its MinMax bounds. The converter is reached through a TypeDescriptor context
 * that Context builds from a Settings instance.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using Lanraren.Extensions;
using Lanraren.PropertyGridEditors;
using Xunit;

namespace Tests.Lanraren
{
    public class HelperTests
    {
        [Fact]
        public void BlendsAndPicksContrastColours()
        {
            // The weight applies to the second colour: 200 + 0.25 * (100 - 200) = 175, 200 - 0.25
            // * 200 = 150, and 0 + 0.25 * 200 = 50.
            Assert.Equal(Color.FromArgb(175, 150, 50), Color.FromArgb(200, 200, 0).Blend(Color.FromArgb(100, 0, 200), .25));
            Assert.Equal(Color.White, Color.Red.ContrastColor());
            Assert.Equal(Color.Black, Color.Yellow.ContrastColor());
        }

        [Fact]
        public void DataRowIsValidUnlessDetachedOrDeleted()
        {
            var table = new DataTable();
            table.Columns.Add("A");
            var added = table.Rows.Add("x");
            var deleted = table.Rows.Add("y");
            // Accepting first makes the later Delete mark the row as deleted instead of removing
            // it outright.
            table.AcceptChanges();
            deleted.Delete();
            Assert.True(added.IsValid());
            Assert.False(deleted.IsValid());
            // A new row not yet added to the table is detached, and a null row reads as invalid
            // without throwing.
            Assert.False(table.NewRow().IsValid());
            Assert.False(((DataRow)null).IsValid());
        }

        public class Settings
        {
            /// <summary>
            /// The converter reads this 2 to 10 range from the property.
            /// </summary>
            [MinMax(2, 10), TypeConverter(typeof(NumericUpDownTypeConverter))]
            public int Count { get; set; }
        }

        /// <summary>
        /// A minimal context that lets the converter reach the instance and the property
        /// descriptor; every other service is absent.
        /// </summary>
        private class Context : ITypeDescriptorContext
        {
            public Context(object instance, string property)
            {
                Instance = instance;
                PropertyDescriptor = TypeDescriptor.GetProperties(instance)[property];
            }
            public IContainer Container => null;
            public object Instance { get; }
            public PropertyDescriptor PropertyDescriptor { get; }
            public object GetService(Type serviceType) => null;
            public bool OnComponentChanging() => true;
            public void OnComponentChanged() { }
        }

        [Fact]
        public void NumericEditorKeepsValuesInRange()
        {
            var context = new Context(new Settings(), nameof(Settings.Count));
            var converter = context.PropertyDescriptor.Converter;
            Assert.Equal(7, converter.ConvertFrom(context, null, "7"));
            // 500 is clamped to the maximum 10, and text that is not a number falls back to the
            // minimum 2.
            Assert.Equal(10, converter.ConvertFrom(context, null, "500"));
            Assert.Equal(2, converter.ConvertFrom(context, null, "abc"));
            Assert.Equal("7", converter.ConvertTo(context, null, 7, typeof(string)));
        }
    }
}
