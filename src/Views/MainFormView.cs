using System.Collections.Generic;

using IXRIRIX.Common.Windows.Extensions;

namespace IXRIRIX.Presentation.Windows.Views
{
    /// <summary>The main window: the presence list, the call preview while a call is connected, and the call history.</summary>
    public partial class MainFormView : HideOnAppBarTranslatableFormView
    {
        public MainFormView(Common.Presentation.IViewPresenter presenter)
        {
            InitializeComponent();
            this.ApplyBranding();

            presenter.View = this;
        }

        public override IEnumerable<Common.Presentation.IFragment> Fragments
        {
            get
            {
                return new Common.Presentation.IFragment[] {
                    this.presenceCompoundControl,
                    this.callPreviewControl,
                    this.callHistoryControl
                };
            }
        }
    }
}
