/*
 * Shows a NumericUpDown drop-down for writable grid properties that carry MinMaxAttribute, and
 * returns the chosen value in the property's type. Properties without the attribute, or any
 * failure, leave the value unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Lanraren.PropertyGridEditors
{
	public class NumericUpDownTypeEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			if (context == null || context.Instance == null)
				return base.GetEditStyle(context);

			return !context.PropertyDescriptor.IsReadOnly ? UITypeEditorEditStyle.DropDown : UITypeEditorEditStyle.None;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			try
			{
				if (context == null || context.Instance == null || provider == null)
					return value;

				var editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if (editorService == null)
					return value;

				var minMaxAttribute = (MinMaxAttribute)context.PropertyDescriptor.Attributes[typeof(MinMaxAttribute)];
				if (minMaxAttribute != null)
				{
					// The initializer sets Minimum and Maximum before Value, and the clamped Value
					// keeps NumericUpDown from rejecting an out-of-range starting number.
					var numericUpDown = new NumericUpDown
					{
						Size = new Size(60, 120),
						Minimum = minMaxAttribute.Min,
						Maximum = minMaxAttribute.Max,
						Increment = minMaxAttribute.Increment,
						DecimalPlaces = minMaxAttribute.DecimalPlaces,
						Value = minMaxAttribute.PutInRange(value)
					};

					// Blocks until the drop-down closes.
					editorService.DropDownControl(numericUpDown);

					// Reports a change even when the user left the number as it was.
					context.OnComponentChanged();

					return Convert.ChangeType(numericUpDown.Value, context.PropertyDescriptor.PropertyType);
				}
			}
			catch
			{
				// ignored
			}
			return value;
		}
	}
}
