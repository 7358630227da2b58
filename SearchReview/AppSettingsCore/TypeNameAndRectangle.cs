/*
 * A serializable pair of a form type name and its rectangle.
 */
using System.Drawing;

namespace SearchReview.AppSettingsCore
{
    public class TypeNameAndRectangle
    {
        public string TypeName { get; set; }
        public Rectangle Rectangle { get; set; }
    }
}
