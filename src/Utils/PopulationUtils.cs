using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using IXRIRIX.Common.Extensions;
using IXRIRIX.Common.Windows.Components;
using IXRIRIX.Common.Windows.Controls;
using IXRIRIX.Common.Windows.Extensions;
using IXRIRIX.Presentation.EventArgs;
using IXRIRIX.Presentation.ViewModels;

namespace IXRIRIX.Presentation.Windows.Utils
{
    public static class PopulationUtils
    {
        private static readonly ConditionalWeakTable<Control, Action<CrmAddinActionViewModelEventArgs>> Callbacks = new ConditionalWeakTable<Control, Action<CrmAddinActionViewModelEventArgs>>();

        /// <summary>
        /// Fills the panel with one image button per visible action, ordered by Ordinal; a click
        /// calls onClick with the button's action.
        /// </summary>
        public static void PopulateVPanelWithCrmActions(VirtualFlowLayoutPanel panel, IEnumerable<CrmAddinActionViewModel> actions, Size size, Action<CrmAddinActionViewModelEventArgs> onClick, HoverImageExtenderProvider hoverImages, ToolTip toolTip)
        {
            Callbacks.Remove(panel);
            Callbacks.Add(panel, onClick);
            panel.Populate<CrmAddinActionViewModel, Label>(actions.ToEnumerableWithNullCheck().Where(a => a.IsVisible).OrderBy(a => a.Ordinal), (action, label) =>
            {
                label.AutoSize = false;
                label.Size = size;
                label.Text = string.Empty;
                label.Image = action.Icon;
                label.Name = CreateControlNameForAddinAction(action);
                label.Tag = action;
                label.Click -= OnActionClick;
                label.Click += OnActionClick;
                toolTip.SetToolTip(label, action.TranslatedDisplayText);
                hoverImages.SetUnhoverImage(label, action.Icon);
                hoverImages.SetHoverImage(label, action.HoverIcon);
            });
        }

        /// <summary>
        /// One handler per label: it reads the label's current action and the panel's latest
        /// callback, so a reused label reports the action it shows now.
        /// </summary>
        private static void OnActionClick(object sender, System.EventArgs e)
        {
            var label = (Control)sender;
            if (label.Parent != null && Callbacks.TryGetValue(label.Parent, out var onClick))
            {
                onClick(new CrmAddinActionViewModelEventArgs(label.Tag.Cast<CrmAddinActionViewModel>()));
            }
        }

        public static string CreateControlNameForAddinAction(CrmAddinActionViewModel action) => "addinAction" + action.Id;
    }
}
