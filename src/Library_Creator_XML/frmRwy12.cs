/*
 * Dialog that exports a list of models as one Rwy12 objects-library XML file plus a folder of
 * placeholder images. The constructor fills default names from the library file, the "..." button
 * picks the XML file, and Generate checks that all three text boxes are non-empty before writing.
 * Writing puts one line per model inside a single category element named by the description,
 * creates the image folder beside the library, copies blank.jpg for each model image that does not
 * yet exist, and then closes the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace Library_Creator_XML
{
    public class frmRwy12 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the caller's list itself; it is only read when Generate writes.
        /// </summary>
        private System.Collections.Generic.List<MDLObject> mdlList;
        private string libraryPath;

        private System.Windows.Forms.Button cmdGenerate;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.TextBox txtXMLFile;
        private System.Windows.Forms.TextBox txtImageFolder;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button cmdXMLFile;

        private System.ComponentModel.IContainer components = null;

        public frmRwy12(List<MDLObject> list, string library)
        {
            InitializeComponent();

            mdlList = list;
            // Defaults come from the library file name: "scenery.bgl" gives "add_scenery.xml" and
            // image folder "scenery".
            txtXMLFile.Text = "add_" + System.IO.Path.GetFileNameWithoutExtension(library) + ".xml";
            txtImageFolder.Text = System.IO.Path.GetFileNameWithoutExtension(library);
            // Kept so the image folder is created next to the library file.
            libraryPath = library;
        }

        private void cmdImageFolder_Click(object sender, System.EventArgs e)
        {
            FolderBrowserDialog myFolderBrowser = new FolderBrowserDialog();

            myFolderBrowser.Description = "Select the Rwy12 image folder";
            if (myFolderBrowser.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtImageFolder.Text = myFolderBrowser.SelectedPath;
            }
        }

        private void cmdClose_Click(System.Object sender, System.EventArgs e)
        {
            // Close the form
            Close();
        }


        private void cmdXMLFile_Click(object sender, System.EventArgs e)
        {
            SaveFileDialog myFileSave = new SaveFileDialog();

            myFileSave.Title = "Save Rwy12 XML file";
            myFileSave.Filter = "Applications (*.xml)|*.xml|All files (*.*)|*.*";
            myFileSave.FilterIndex = 0;
            myFileSave.FileName = txtXMLFile.Text;
            if (myFileSave.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtXMLFile.Text = myFileSave.FileName;
            }
        }

         private void cmdGenerate_Click(System.Object sender, System.EventArgs e)
         {
            // Each check returns at the first empty field, so the file is written only when all
            // three have text; whitespace-only text passes.
            if (txtXMLFile.Text.Length == 0)
            {
                MessageBox.Show("Please enter a valid Rwy12 file to create", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (txtImageFolder.Text.Length == 0)
            {
                MessageBox.Show("Please enter a valid Rwy12 image folder name", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (txtDescription.Text.Length == 0)
            {
                MessageBox.Show("Please enter a library description", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            saveRwy12XML(txtXMLFile.Text, txtImageFolder.Text, txtDescription.Text);
            Close();
         }

         private void saveRwy12XML(string xmlFile, string imageFolder, string description)
         {
            string imagePath;
            // A relative XML file name resolves against the current working directory, not the
            // library folder; existing content is overwritten.
            StreamWriter outFile = new System.IO.StreamWriter(xmlFile, false);

            outFile.WriteLine("<objectsLibrary>");
            outFile.WriteLine("<category name=\"{0}\">", System.Security.SecurityElement.Escape(description));

            // The folder must exist before File.Copy below; CreateDirectory also creates any
            // missing parent directories.
            if (!Directory.Exists(Path.GetDirectoryName(libraryPath) + "\\" + imageFolder))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(libraryPath) + "\\" + imageFolder);
            }

            foreach (MDLObject mdlObject in mdlList)
            {
                mdlObject.writeRwy12Line(outFile, imageFolder);

                // Must match the image attribute built by MDLObject.writeRwy12Line, which is
                // imageFolder\shortName.jpg.
                imagePath = Path.GetDirectoryName(libraryPath) + "\\" + imageFolder + "\\" + mdlObject.shortName + ".jpg";
                if (!File.Exists(imagePath))
                {
                    // Existing images are kept; blank.jpg is read from the application's startup
                    // folder, and models with the same short name share one image file.
                    File.Copy(Application.StartupPath + "\\blank.jpg", imagePath);
                }
            }
            outFile.WriteLine("</category>");
            outFile.WriteLine("</objectsLibrary>");
            outFile.Close();
         }


        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer-generated layout; it wires Click handlers for cmdGenerate, cmdClose and
        /// cmdXMLFile.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRwy12));
            this.cmdGenerate = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.txtXMLFile = new System.Windows.Forms.TextBox();
            this.txtImageFolder = new System.Windows.Forms.TextBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmdXMLFile = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cmdGenerate
            // 
            this.cmdGenerate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.cmdGenerate.Location = new System.Drawing.Point(197, 99);
            this.cmdGenerate.Name = "cmdGenerate";
            this.cmdGenerate.Size = new System.Drawing.Size(130, 30);
            this.cmdGenerate.TabIndex = 0;
            this.cmdGenerate.Text = "Generate XML";
            this.cmdGenerate.UseVisualStyleBackColor = true;
            this.cmdGenerate.Click += new System.EventHandler(this.cmdGenerate_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdClose.Location = new System.Drawing.Point(333, 99);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(130, 30);
            this.cmdClose.TabIndex = 1;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // txtXMLFile
            // 
            this.txtXMLFile.Location = new System.Drawing.Point(142, 12);
            this.txtXMLFile.Name = "txtXMLFile";
            this.txtXMLFile.Size = new System.Drawing.Size(290, 20);
            this.txtXMLFile.TabIndex = 2;
            // 
            // txtImageFolder
            // 
            this.txtImageFolder.Location = new System.Drawing.Point(142, 38);
            this.txtImageFolder.Name = "txtImageFolder";
            this.txtImageFolder.Size = new System.Drawing.Size(290, 20);
            this.txtImageFolder.TabIndex = 3;
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(142, 64);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(290, 20);
            this.txtDescription.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Rwy12 XML file:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(103, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Rwy12 image folder:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 71);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Library description:";
            // 
            // cmdXMLFile
            // 
            this.cmdXMLFile.Location = new System.Drawing.Point(438, 12);
            this.cmdXMLFile.Name = "cmdXMLFile";
            this.cmdXMLFile.Size = new System.Drawing.Size(27, 20);
            this.cmdXMLFile.TabIndex = 8;
            this.cmdXMLFile.Text = "...";
            this.cmdXMLFile.UseVisualStyleBackColor = true;
            this.cmdXMLFile.Click += new System.EventHandler(this.cmdXMLFile_Click);
            // 
            // frmRwy12
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(475, 141);
            this.Controls.Add(this.cmdXMLFile);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.txtImageFolder);
            this.Controls.Add(this.txtXMLFile);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdGenerate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRwy12";
            this.ShowInTaskbar = false;
            this.Text = "Export Rwy12 XML";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
