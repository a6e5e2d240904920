/*
 * Extension methods for Windows Forms controls. ApplyBranding uses reflection to copy values from
 * the default brand onto a control in four passes: class-level property attributes, class-level
 * field attributes, attributed properties in ordinal order, and attributed methods. Hierarchy,
 * FindField and SetProperty support it by walking the control's own types up to, but not
 * including, Control. The other helpers marshal actions to the UI thread, fit heights, reuse child
 * controls and edit TableLayoutPanel rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IXRIRIX.Common.Branding;

namespace IXRIRIX.Common.Windows.Extensions
{
    public static class ControlExtensions
    {
        /// <summary>
        /// Callers add DeclaredOnly so each type in the walk is scanned for its own members, which
        /// is how private members of base classes are reached.
        /// </summary>
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Sets every brandable property, field and method parameter of the control from the
        /// default brand. A key the brand has no value for leaves the current value.
        /// </summary>
        public static void ApplyBranding(this Control control)
        {
            var type = control.GetType();
            var brand = Brand.Values;

            foreach (var attribute in type.GetCustomAttributes<BrandablePropertyAttribute>(true))
            {
                if (brand.TryGetValue(attribute.Key, out var value))
                {
                    SetProperty(control, attribute.PropertyName, value);
                }
            }

            foreach (var attribute in type.GetCustomAttributes<BrandableFieldAttribute>(true))
            {
                if (brand.TryGetValue(attribute.Key, out var value))
                {
                    foreach (var fieldName in attribute.FieldNames)
                    {
                        // A field that is not found, or that holds null, is skipped.
                        var target = FindField(type, fieldName)?.GetValue(control);
                        if (target != null)
                        {
                            SetProperty(target, attribute.PropertyName, value);
                        }
                    }
                }
            }

            // OrderBy is stable, so properties with equal Ordinal keep the order of the walk,
            // most-derived type first.
            var properties = Hierarchy(type).SelectMany(t => t.GetProperties(Members | BindingFlags.DeclaredOnly))
                .Select(p => new { Property = p, Attribute = p.GetCustomAttribute<BrandableAttribute>() })
                .Where(w => w.Attribute != null && w.Property.CanWrite)
                .OrderBy(o => o.Attribute.Ordinal);
            foreach (var item in properties)
            {
                if (brand.TryGetValue(item.Attribute.Key, out var value))
                {
                    item.Property.SetValue(control, value);
                }
            }

            foreach (var method in Hierarchy(type).SelectMany(t => t.GetMethods(Members | BindingFlags.DeclaredOnly)).Where(m => m.IsDefined(typeof(BrandableMethodAttribute))))
            {
                var keys = method.GetParameters().Select(p => p.GetCustomAttribute<BrandableAttribute>()?.Key).ToArray();
                // A method runs only if every parameter carries a key and the brand has all of
                // them; with nine of ten keys present it is not invoked at all.
                if (keys.All(k => k != null && brand.ContainsKey(k)))
                {
                    method.Invoke(control, keys.Select(k => brand[k]).ToArray());
                }
            }
        }

        /// <summary>
        /// Yields the type and then its base types, stopping before Control; for a type not derived
        /// from Control the walk goes on to object.
        /// </summary>
        private static IEnumerable<Type> Hierarchy(Type type)
        {
            for (var t = type; t != null && t != typeof(Control); t = t.BaseType)
            {
                yield return t;
            }
        }

        private static FieldInfo FindField(Type type, string name) => Hierarchy(type).Select(t => t.GetField(name, Members | BindingFlags.DeclaredOnly)).FirstOrDefault(f => f != null);

        private static void SetProperty(object target, string name, object value)
        {
            // Control is appended because Hierarchy stops before it, so properties declared on
            // Control itself can still be set.
            var property = Hierarchy(target.GetType()).Concat(new[] { typeof(Control) })
                .Select(t => t.GetProperty(name, Members | BindingFlags.DeclaredOnly)).FirstOrDefault(p => p != null);
            // A value that is not an instance of the property's type, including null, leaves the
            // property unchanged.
            if (property != null && property.PropertyType.IsInstanceOfType(value))
            {
                property.SetValue(target, value);
            }
        }

        /// <summary>Runs the action on the control's thread.</summary>
        public static void SmartInvoke(this Control control, Action action)
        {
            if (control.IsDisposed)
            {
                return;
            }

            // BeginInvoke does not wait, so from another thread the action runs later and the
            // caller returns at once; on the control's thread it runs right away.
            if (control.InvokeRequired)
            {
                control.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>Sets the height the control's content needs at its current width.</summary>
        public static void AdjustHeight(this Control control)
        {
            // A proposed height of 0 leaves the height open, so the preferred size is measured
            // with only the width fixed.
            control.Height = control.GetPreferredSize(new Size(control.Width, 0)).Height;
        }

        /// <summary>
        /// Shows one control per item: existing controls of the type are reused in order, new ones
        /// added, and those left over removed.
        /// </summary>
        public static void Populate<T, TControl>(this Control panel, IEnumerable<T> items, Action<T, TControl> fill)
            where TControl : Control, new()
        {
            // Only children of type TControl are reused, and other children stay untouched. With 3
            // existing and 5 items, the 3 are reused and 2 are added; with 3 existing and 1 item,
            // the other 2 are removed and disposed.
            var existing = panel.Controls.OfType<TControl>().ToList();
            var index = 0;
            panel.SuspendLayout();
            foreach (var item in items)
            {
                var control = index < existing.Count ? existing[index] : new TControl();
                if (index >= existing.Count)
                {
                    panel.Controls.Add(control);
                }

                fill(item, control);
                index++;
            }

            foreach (var control in existing.Skip(index))
            {
                panel.Controls.Remove(control);
                control.Dispose();
            }

            panel.ResumeLayout();
        }

        public static void AddRow(this TableLayoutPanel panel, RowStyle style, params Control[] controls)
        {
            panel.RowStyles.Add(style);
            // RowCount follows the style count, so with 2 styles before the call the controls land
            // in row 2, one per column starting at 0.
            panel.RowCount = panel.RowStyles.Count;
            for (var column = 0; column < controls.Length; column++)
            {
                panel.Controls.Add(controls[column], column, panel.RowCount - 1);
            }
        }

        /// <summary>Removes the row's controls and style, and moves the rows below it up.</summary>
        public static void RemoveRow(this TableLayoutPanel panel, int row)
        {
            // Works on a snapshot because removing controls changes the collection. Removing row 1
            // of 3 drops row 1's controls and moves row 2 up; removed controls are not disposed.
            foreach (var control in panel.Controls.Cast<Control>().ToArray())
            {
                var position = panel.GetPositionFromControl(control);
                if (position.Row == row)
                {
                    panel.Controls.Remove(control);
                }
                else if (position.Row > row)
                {
                    panel.SetRow(control, position.Row - 1);
                }
            }

            panel.RowStyles.RemoveAt(row);
            panel.RowCount = panel.RowStyles.Count;
        }

        public static void FillRectangle(this System.Drawing.Graphics graphics, Color color, Rectangle rectangle)
        {
            using (var brush = new SolidBrush(color))
            {
                graphics.FillRectangle(brush, rectangle);
            }
        }
    }
}
