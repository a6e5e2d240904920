namespace IXRIRIX.Presentation.Windows.Views
{
    partial class MainFormView
    {
        private System.ComponentModel.IContainer components = null;

        private Fragments.PresenceCompoundControlFragment presenceCompoundControl;

        private Fragments.CallPreviewControlFragment2 callPreviewControl;

        private Fragments.CallHistoryControlFragment callHistoryControl;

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
            this.presenceCompoundControl = new Fragments.PresenceCompoundControlFragment();
            this.callPreviewControl = new Fragments.CallPreviewControlFragment2();
            this.callHistoryControl = new Fragments.CallHistoryControlFragment();
            this.SuspendLayout();
            // 
            // presenceCompoundControl
            // 
            this.presenceCompoundControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.presenceCompoundControl.Location = new System.Drawing.Point(0, 0);
            this.presenceCompoundControl.Name = "presenceCompoundControl";
            this.presenceCompoundControl.Size = new System.Drawing.Size(510, 700);
            this.presenceCompoundControl.TabIndex = 0;
            // 
            // callPreviewControl
            // 
            this.callPreviewControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.callPreviewControl.Location = new System.Drawing.Point(510, 0);
            this.callPreviewControl.Name = "callPreviewControl";
            this.callPreviewControl.Size = new System.Drawing.Size(490, 105);
            this.callPreviewControl.TabIndex = 1;
            this.callPreviewControl.Visible = false;
            // 
            // callHistoryControl
            // 
            this.callHistoryControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.callHistoryControl.Location = new System.Drawing.Point(510, 105);
            this.callHistoryControl.Name = "callHistoryControl";
            this.callHistoryControl.Size = new System.Drawing.Size(490, 595);
            this.callHistoryControl.TabIndex = 2;
            // 
            // MainFormView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.callHistoryControl);
            this.Controls.Add(this.callPreviewControl);
            this.Controls.Add(this.presenceCompoundControl);
            this.Name = "MainFormView";
            this.Text = "Presence";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
