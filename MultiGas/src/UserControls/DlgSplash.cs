/*
 * Shared busy overlay. Holder names the container to cover; ShowSplash disables every child of
 * that container, adds the overlay on top and keeps it centred. HideSplash re-enables the children
 * it disabled and removes the overlay. Holder must be set first, since without a holder both calls
 * do nothing, and errors while showing are swallowed.
 */
using MultiGas.Common;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MultiGas.UserControls
{
    public partial class DlgSplash : UserControl
    {
        public DlgSplash()
        {
            InitializeComponent();
            // Starts hidden and becomes visible only through ShowSplash.
            this.Visible = false;
        }
        private static DlgSplash _instance;
        /// <summary>
        /// Created lazily on first use; every caller shares this one instance.
        /// </summary>
        public static DlgSplash Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new DlgSplash();
                }
                return _instance;
            }
        }

        private Control _Holder;
        //ShowSplash禁用的控件
        private List<Control> disabledControls = new List<Control>();
        public Control Holder
        {
            set
            {
                _Holder = value;
                // Centres right away; this reads _Holder, so the value must not be null.
                Holder_SizeChanged(null, null);
            }
        }

        public void ShowSplash()
        {

            try
            {
                lbContent.Text = MutiLanManager.Instance["执行中,请稍等..."];
                if (_Holder != null)
                {

                    foreach (Control control in _Holder.Controls)
                    {
                        try
                        {
                            if (control.Enabled) disabledControls.Add(control);
                            control.Enabled = false;
                        }
                        catch (Exception ex)
                        { }

                    }
                    // Removing the handler before adding it keeps a single handler even when
                    // ShowSplash runs again without HideSplash.
                    _Holder.SizeChanged -= Holder_SizeChanged;
                    _Holder.SizeChanged += Holder_SizeChanged;
                    _Holder.Controls.Add(this);
                    // Needed on a repeated call, where the overlay was already a child and was
                    // just disabled by the loop.
                    this.Enabled = true;
                    this.Visible = true;
                    this.Show();
                    this.BringToFront();

                }
            }
            catch (Exception ex)
            {

            }
        }

        public void HideSplash()
        {
            if (_Holder != null)
            {

                // Enables the children that ShowSplash disabled before detaching the handler and
                // removing the overlay.
                foreach (Control control in disabledControls)
                {
                    control.Enabled = true;
                }
                disabledControls.Clear();
                _Holder.SizeChanged -= Holder_SizeChanged;
                _Holder.Controls.Remove(this);
                this.Visible = false;
            }
        }
        private void Holder_SizeChanged(object sender, EventArgs e)
        {
            // Centres on the holder, e.g. a holder of 800x600 and an overlay of 200x100 give Left
            // 300 and Top 250.
            this.Left = (_Holder.Width - this.Width) / 2;
            this.Top = (_Holder.Height - this.Height) / 2;
        }

        public void SetProgress(int iCount)
        {
            // Appends a count to the busy text, e.g. 3 gives the translated text followed by
            // "(3)".
            lbContent.Text = MutiLanManager.Instance["执行中,请稍等..."] + "(" + iCount.ToString() + ")";
        }
    }
}
