/*
 * Lays out its designer controls, applies branding and then hands itself to the presenter as its
 * view; Fragments gives the presenter a new array on each call, the preview first and the timeline
 * second.
 */
using System.Collections.Generic;

using IXRIRIX.Common.Windows.Extensions;

namespace IXRIRIX.Presentation.Windows.Views
{
    /// <summary>A contact's card above the timeline of its related CRM records.</summary>
    public partial class ContactFormView : HideOnAppBarTranslatableFormView
    {
        public ContactFormView(Common.Presentation.IViewPresenter presenter)
        {
            InitializeComponent();
            this.ApplyBranding();

            // Done after InitializeComponent, before which Fragments would hold two nulls.
            presenter.View = this;
        }

        public override IEnumerable<Common.Presentation.IFragment> Fragments
        {
            get
            {
                return new Common.Presentation.IFragment[] {
                    this.contactPreviewControl,
                    this.relatedTimelineControl
                };
            }
        }
    }
}
