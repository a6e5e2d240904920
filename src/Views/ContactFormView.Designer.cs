namespace IXRIRIX.Presentation.Windows.Views
{
    partial class ContactFormView
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.SplitContainer splitContainer;

        private Fragments.ContactPreviewControlFragment contactPreviewControl;

        private Fragments.RelatedTimelineControlFragment relatedTimelineControl;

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
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.contactPreviewControl = new Fragments.ContactPreviewControlFragment();
            this.relatedTimelineControl = new Fragments.RelatedTimelineControlFragment();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer.Panel1.Controls.Add(this.contactPreviewControl);
            this.splitContainer.Panel2.Controls.Add(this.relatedTimelineControl);
            this.splitContainer.Size = new System.Drawing.Size(440, 700);
            this.splitContainer.SplitterDistance = 360;
            this.splitContainer.TabIndex = 0;
            // 
            // contactPreviewControl
            // 
            this.contactPreviewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contactPreviewControl.Name = "contactPreviewControl";
            this.contactPreviewControl.ShowActions = true;
            this.contactPreviewControl.ShowAllFields = true;
            this.contactPreviewControl.ShowContact = false;
            this.contactPreviewControl.ShowNotes = true;
            this.contactPreviewControl.ShowSeparator = true;
            this.contactPreviewControl.TabIndex = 0;
            // 
            // relatedTimelineControl
            // 
            this.relatedTimelineControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.relatedTimelineControl.Name = "relatedTimelineControl";
            this.relatedTimelineControl.TabIndex = 1;
            // 
            // ContactFormView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 700);
            this.Controls.Add(this.splitContainer);
            this.Name = "ContactFormView";
            this.Text = "Contact";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
