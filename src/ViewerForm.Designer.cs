namespace CLIP.eForm.ExcutableViewer
{
    partial class ViewerForm
    {
        private System.ComponentModel.IContainer components = null;

        private CLIP.eForm.Viewer.AxViewerCtrl axViewerCtrl;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewerForm));
            this.axViewerCtrl = new CLIP.eForm.Viewer.AxViewerCtrl();
            this.SuspendLayout();
            // 
            // axViewerCtrl
            // 
            this.axViewerCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.axViewerCtrl.Location = new System.Drawing.Point(0, 0);
            this.axViewerCtrl.Name = "axViewerCtrl";
            this.axViewerCtrl.RestorePenDrawing = false;
            this.axViewerCtrl.RunAsConsole = false;
            this.axViewerCtrl.Size = new System.Drawing.Size(1016, 628);
            this.axViewerCtrl.TabIndex = 0;
            this.axViewerCtrl.OnError += new CLIP.eForm.Viewer.ErrorEventHandler(this.axViewerCtrl_OnError);
            this.axViewerCtrl.OnProcess += new CLIP.eForm.Viewer.ProcessEventHandler(this.axViewerCtrl_OnProcess);
            this.axViewerCtrl.OnSetPageTemplate += new CLIP.eForm.Viewer.SetPageTemplateEventHandler(this.axViewerCtrl_OnSetPageTemplate);
            this.axViewerCtrl.OnSetPageTemplateList += new CLIP.eForm.Viewer.SetPageTemplateListEventHandler(this.axViewerCtrl_OnSetPageTemplateList);
            this.axViewerCtrl.OnSetEpp += new CLIP.eForm.Viewer.SetEppEventHandler(this.axViewerCtrl_OnSetEpp);
            this.axViewerCtrl.OnSetExternalControls += new CLIP.eForm.Viewer.SetExternalControlsEventHandler(this.axViewerCtrl_OnSetExternalControls);
            // 
            // ViewerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 628);
            this.Controls.Add(this.axViewerCtrl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ViewerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CLIP e-Form 2.0 Viewer";
            this.ResumeLayout(false);
        }
    }
}
