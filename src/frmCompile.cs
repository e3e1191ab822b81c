/*
 * Runs the compiler executable on an XML file inside the constructor and shows its standard output
 * in a log box, while Close stays disabled until setCompilationDone is called.
 */
using System;
using System.Windows.Forms;

namespace EvviRex.LibraryCreatorXML
{
    public partial class frmCompile : Form
    {
        public frmCompile(string workingDir, string bglCompPath, string xmlFileName) {
            this.InitializeComponent();

            System.Diagnostics.Process prc = new System.Diagnostics.Process();
            prc.StartInfo.WorkingDirectory = workingDir;
            prc.StartInfo.UseShellExecute = false;
            prc.StartInfo.RedirectStandardOutput = true;
            prc.StartInfo.FileName = bglCompPath;
            prc.StartInfo.Arguments = xmlFileName;
            prc.Start();
            // Reading all output before WaitForExit keeps a full output pipe from stalling the
            // child process.
            String result = prc.StandardOutput.ReadToEnd();
            prc.WaitForExit();
            this.txtCompileLog.Text = result;
        }

        private void cmdCloseLog_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Appends with no separator, so callers supply their own line breaks.
        /// </summary>
        public void addMessage(string msg) {
            this.txtCompileLog.Text += msg;
        }

        public void setCompilationDone() {
            this.cmdCloseLog.Enabled = true;
        }
    }
}
