/*
 * Lays out its single preview control, applies branding, then hands itself to the presenter as its
 * view; Fragments returns a new one-element array on each call.
 */
using System.Collections.Generic;

using IXRIRIX.Common.Windows.Extensions;

namespace IXRIRIX.Presentation.Windows.Views
{
    /// <summary>A colleague's contact card.</summary>
    public partial class PeerInfoFormView : HideOnAppBarTranslatableFormView
    {
        public PeerInfoFormView(Common.Presentation.IViewPresenter presenter)
        {
            InitializeComponent();
            this.ApplyBranding();

            // Must follow InitializeComponent, or Fragments would hold null.
            presenter.View = this;
        }

        public override IEnumerable<Common.Presentation.IFragment> Fragments
        {
            get
            {
                return new Common.Presentation.IFragment[] {
                    this.contactPreviewControl
                };
            }
        }
    }
}
