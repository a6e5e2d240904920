/*
 * Swaps a control's image between a hover image and a normal one as the mouse enters and leaves.
 * GetEntry creates an entry and hooks the mouse events the first time a control is set up, and
 * IsHovered records the mouse state. The setters can then show the right image at once, and the
 * controls it handles are cast to Label.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IXRIRIX.Common.Windows.Components
{
    public class HoverImageExtenderProvider : Component
    {
        private class Entry
        {
            public Image Hover;
            public Image Unhover;
            public bool IsHovered;
        }

        private readonly Dictionary<Control, Entry> _entries = new Dictionary<Control, Entry>();

        public void SetHoverImage(Control control, Image image)
        {
            var entry = this.GetEntry(control);
            entry.Hover = image;
            // The hover image takes effect now only while the mouse is over the control; a null
            // one leaves the current image.
            if (entry.IsHovered && image != null)
            {
                ((Label)control).Image = image;
            }
        }

        public void SetUnhoverImage(Control control, Image image)
        {
            var entry = this.GetEntry(control);
            entry.Unhover = image;
            // A normal image, even null, shows at once whenever the mouse is not over the control.
            if (!entry.IsHovered)
            {
                ((Label)control).Image = image;
            }
        }

        private Entry GetEntry(Control control)
        {
            if (!this._entries.TryGetValue(control, out var entry))
            {
                entry = new Entry();
                this._entries.Add(control, entry);
                control.MouseEnter += this.Control_MouseEnter;
                control.MouseLeave += this.Control_MouseLeave;
                control.Disposed += (s, e) => this._entries.Remove(control);
            }
            return entry;
        }

        private void Control_MouseEnter(object sender, System.EventArgs e)
        {
            var control = (Control)sender;
            var entry = this._entries[control];
            entry.IsHovered = true;
            // With no hover image the control keeps showing whatever image it had.
            if (entry.Hover != null)
            {
                ((Label)control).Image = entry.Hover;
            }
        }

        private void Control_MouseLeave(object sender, System.EventArgs e)
        {
            var control = (Control)sender;
            var entry = this._entries[control];
            // Leaving always restores the normal image, clearing the image when none was set.
            entry.IsHovered = false;
            ((Label)control).Image = entry.Unhover;
        }
    }
}
