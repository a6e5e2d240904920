namespace IXRIRIX.Presentation.Windows.Views
{
    partial class SearchFormView
    {
        private System.ComponentModel.IContainer components = null;

        private Fragments.AddressBookSearchControlFragment searchHeaderControl;

        private Common.Windows.Components.CloseOnEscComponent closeOnEscComponent1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.searchHeaderControl = new Fragments.AddressBookSearchControlFragment();
            this.closeOnEscComponent1 = new Common.Windows.Components.CloseOnEscComponent(this.components);
            this.SuspendLayout();
            // 
            // searchHeaderControl
            // 
            this.searchHeaderControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchHeaderControl.Kind = global::IXRIRIX.Presentation.Windows.Fragments.AddressBookSearchControlFragment.AddressBookSearchControlKind.Default;
            this.searchHeaderControl.ShowTags = true;
            this.searchHeaderControl.Location = new System.Drawing.Point(0, 0);
            this.searchHeaderControl.Name = "searchHeaderControl";
            this.searchHeaderControl.SearchResults = null;
            this.searchHeaderControl.SelectedSourceIndex = -1;
            this.searchHeaderControl.Size = new System.Drawing.Size(845, 450);
            this.searchHeaderControl.Sources = null;
            this.searchHeaderControl.TabIndex = 0;
            // 
            // closeOnEscComponent1
            // 
            this.closeOnEscComponent1.Owner = this;
            // 
            // SearchFormView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(845, 450);
            this.Controls.Add(this.searchHeaderControl);
            this.KeyPreview = true;
            this.Name = "SearchFormView";
            this.Text = "Address Book";
            this.Activated += new System.EventHandler(this.SearchFormView_Activated);
            this.Shown += new System.EventHandler(this.SearchFormView_Shown);
            this.SizeChanged += new System.EventHandler(this.SearchFormView_SizeChanged);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
