namespace IXRIRIX.Presentation.Windows.Views
{
    partial class PeerInfoFormView
    {
        private System.ComponentModel.IContainer components = null;

        private Fragments.ContactPreviewControlFragment contactPreviewControl;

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
            this.contactPreviewControl = new Fragments.ContactPreviewControlFragment();
            this.SuspendLayout();
            // 
            // contactPreviewControl
            // 
            this.contactPreviewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contactPreviewControl.Name = "contactPreviewControl";
            this.contactPreviewControl.ShowActions = true;
            this.contactPreviewControl.ShowAllFields = true;
            this.contactPreviewControl.ShowNotes = true;
            this.contactPreviewControl.TabIndex = 0;
            // 
            // PeerInfoFormView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 420);
            this.Controls.Add(this.contactPreviewControl);
            this.Name = "PeerInfoFormView";
            this.Text = "Colleague";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
