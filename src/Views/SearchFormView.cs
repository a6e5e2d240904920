/*
 * Shows an address book search window whose whole client area is one search fragment. The
 * constructor builds the designer layout, calls ApplyBranding, then hands itself to the presenter.
 * Fragments exposes that single fragment, and each activation of the window calls
 * ActivateQueryText on it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using IXRIRIX.Common.Windows.Extensions;

namespace IXRIRIX.Presentation.Windows.Views
{
    using EventArgs = System.EventArgs;

    [Common.Presentation.ViewBehaviour(Common.ViewCreationMethod.AutoDetect, Restorable = true)]
    [Common.Branding.BrandableProperty("Icon", "AddressBookWindowIconImage")]
    public partial class SearchFormView : HideOnAppBarTranslatableFormView
    {
        // Constructor
        public SearchFormView(Common.Presentation.IViewPresenter presenter)
        {
            // This must run first so the fragment exists before Fragments or the presenter can
            // reach it.
            InitializeComponent();
            this.ApplyBranding();

            presenter.View = this;
        }

        // Properties
        public override IEnumerable<Common.Presentation.IFragment> Fragments
        {
            get
            {
                // A new array is built on each call, with the fragment as its only entry.
                return new Common.Presentation.IFragment[] {
                    this.searchHeaderControl
                };
            }
        }

        // Events
        private void SearchHeaderControl_SearchParametersChanged(object sender, EventArgs e) { }

        private void SearchFormView_SizeChanged(object sender, EventArgs e)
        {

        }

        private void SearchFormView_Shown(object sender, EventArgs e)
        {

        }

        // Event Handler Methods
        private void SearchFormView_Activated(object sender, EventArgs e)
        {
            // Activated fires each time the window regains focus, so this runs on every return,
            // not just the first showing.
            this.searchHeaderControl.ActivateQueryText();
        }
    }
}
