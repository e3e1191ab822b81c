using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

namespace Library_Creator_XML
{
    /// <summary>
    /// Displays the log when compiling
    /// </summary>
    public partial class frmCompile : Form
    {
        /// <summary>
        /// Creates the log window and compiles the xml file
        /// </summary>
        /// <param name="workingDir">Working directory for the compiler tool</param>
        /// <param name="bglCompPath">Path to the compiler tool</param>
        /// <param name="xmlFileName">Xml file to compile</param>
        public frmCompile(string workingDir, string bglCompPath, string xmlFileName)
        {
            InitializeComponent();
            Process oProcess = new Process();

            oProcess.StartInfo.WorkingDirectory = workingDir;

            // Redirecting output requires bypassing the shell.
            oProcess.StartInfo.UseShellExecute = false;
            oProcess.StartInfo.RedirectStandardOutput = true;
            oProcess.StartInfo.FileName = bglCompPath;
            oProcess.StartInfo.Arguments = xmlFileName;

            oProcess.Start();

            // Read all output before waiting for exit, since waiting first can block once the tool
            // fills the output pipe. The constructor blocks until the tool ends.
            txtCompileLog.Text = oProcess.StandardOutput.ReadToEnd();

            oProcess.WaitForExit();
        }

        private void cmdCloseLog_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// adds message to the log
        /// </summary>
        public void addMessage(string msg)
        {
            txtCompileLog.Text = txtCompileLog.Text + msg;
        }

        /// <summary>
        /// Allow the window to close when the compilation is done
        /// </summary>
        public void setCompilationDone()
        {
            // The close button starts disabled, so the window cannot be dismissed until the caller
            // reports completion.
            cmdCloseLog.Enabled = true;
        }

    }
}
