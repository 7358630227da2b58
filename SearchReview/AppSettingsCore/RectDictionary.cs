/*
 * Stores one rectangle per form type, keyed by Type.Name without the namespace, so same-named
 * types in different namespaces share an entry. Get returns an empty Rectangle when nothing
 * matches, and both methods throw if two entries already share a name. Set updates a found entry
 * in place.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace SearchReview.AppSettingsCore
{
    public class RectDictionary
    {
        public List<TypeNameAndRectangle> FormRectangles { get; set; } = new List<TypeNameAndRectangle>();

        public Rectangle Get(Type formType)
        {
            return FormRectangles
                .Where(tar => tar.TypeName == formType.Name)
                .Select(tar => tar.Rectangle)
                .SingleOrDefault();
        }

        public void Set(Type formType, Rectangle rectangle)
        {
            var item = FormRectangles.SingleOrDefault(t => t.TypeName == formType.Name);
            if (item == null)
            {
                item = new TypeNameAndRectangle() { TypeName = formType.Name };
                FormRectangles.Add(item);
            }
            item.Rectangle = rectangle;
        }
    }
}
