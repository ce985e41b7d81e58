/*
 * Shows a small borderless white window that stays on top, is kept out of the taskbar and is
 * centred on its parent; a single bordered label fills it and shows a fixed, centred wait message.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MultiGas
{
    public class DlgSplash : Form
    {
        #region Fields (1) 

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Label lbContent;
        #endregion Fields 

        #region Constructors (1) 

        public DlgSplash()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        #endregion Constructors 

        #region Methods (2) 

        // Protected Methods (1) 

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose call, not during
            // finalization; the base class then disposes the form itself.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        // Private Methods (1) 

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbContent = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbContent
            // 
            this.lbContent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbContent.Location = new System.Drawing.Point(0, 0);
            this.lbContent.Name = "lbContent";
            this.lbContent.Size = new System.Drawing.Size(284, 59);
            this.lbContent.TabIndex = 0;
            this.lbContent.Text = "执行中，请稍等...";
            this.lbContent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // DlgSplash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(284, 59);
            this.Controls.Add(this.lbContent);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DlgSplash";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DlgSplash";
            this.TopMost = true;
            this.ResumeLayout(false);

        }

        #endregion Methods 
    }
}
