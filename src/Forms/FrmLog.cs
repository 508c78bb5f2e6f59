using System;
using System.Windows.Forms;

namespace DalreDor.Forms
{
    /// <summary>
    /// Event-log window: one instance, created by FormLogger, hidden rather than closed.
    /// </summary>
    public partial class FrmLog : Form
    {
        public FrmLog()
        {
            InitializeComponent();
            CreateHandle(); // so that Write from other threads is marshalled to this one
        }

        /// <summary>
        /// Appends the line last; safe from any thread.
        /// </summary>
        public void Write(string linha)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(Write), linha);
                return;
            }

            txtLog.AppendText(linha + Environment.NewLine);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
