namespace DalreDor.Forms
{
    partial class FrmLog
    {
        private System.Windows.Forms.TextBox txtLog;

        private void InitializeComponent()
        {
            this.txtLog = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtLog
            // 
            this.txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLog.WordWrap = false;
            // 
            // FrmLog
            // 
            this.ClientSize = new System.Drawing.Size(640, 360);
            this.Controls.Add(this.txtLog);
            this.Name = "FrmLog";
            this.Text = "Log de eventos";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
