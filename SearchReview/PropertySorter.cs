/*
 * Type converter that returns an object's properties sorted by their PropertyOrderAttribute value.
 * Properties without the attribute count as -1, so they come before any with Order 0 or more.
 * List.Sort is not stable, so equal values may appear in any order. The returned collection is
 * read-only.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Drawing.Design;

namespace SearchReview
{
    public class PropertySorter : ExpandableObjectConverter
    {
        static int GetOrder(PropertyDescriptor prop)
        {
            var attr = (PropertyOrderAttribute)prop.Attributes[typeof(PropertyOrderAttribute)];
            int orderValue = -1; if (attr != null)
                orderValue = attr.Order;
            return orderValue;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            var pds = base.GetProperties(context, value, attributes).Cast<PropertyDescriptor>().ToList();
            pds.Sort((x, y) => GetOrder(x).CompareTo(GetOrder(y)));
            return new PropertyDescriptorCollection(pds.ToArray(), true);
        }
    }
}
