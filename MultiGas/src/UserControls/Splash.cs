/*
 * A shared "executing" overlay that sits centred over a holder control and blocks its child
 * controls while it is shown. Holder must be set first, because ShowSplash and HideSplash do
 * nothing while it is null. ShowSplash disables the holder's enabled children and remembers them,
 * adds itself to the holder and tracks resizes to stay centred. HideSplash undoes each of these
 * steps.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MultiGas.UserControls
{
    public partial class Splash : UserControl
    {
        private static Splash _instance = null;

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public static Splash Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Splash();
                }
                return _instance;
            }
        }

        private Control _Holder = null;
        //ShowSplash禁用的控件
        private List<Control> disabledControls = new List<Control>();

        public Control Holder
        {
            set
            {
                _Holder = value;
                // Recentres at once; the handler reads _Holder's size, so the value must not be
                // null.
                Holder_SizeChanged(null, null);
            }
        }

        public Splash()
        {
            InitializeComponent();
            this.Visible = false;
        }

        public void ShowSplash()
        {
            if (_Holder != null)
            {
                foreach (Control c in _Holder.Controls)
                {
                    // Only children that were enabled are recorded, so children that were already
                    // disabled stay disabled after HideSplash.
                    if (c.Enabled) disabledControls.Add(c);
                    c.Enabled = false;
                }
                // Removing the handler before adding it keeps a single subscription when
                // ShowSplash is called repeatedly.
                _Holder.SizeChanged -= new EventHandler(Holder_SizeChanged);
                _Holder.SizeChanged += new EventHandler(Holder_SizeChanged);
                // Added after the loop, so the splash itself is not disabled.
                _Holder.Controls.Add(this);
                this.Enabled = true;
                this.Visible = true;
                this.Show();
                this.BringToFront();
            }
        }

        public void HideSplash()
        {
            if (_Holder != null)
            {
                // Enables only the children that ShowSplash disabled.
                foreach (Control c in disabledControls)
                {
                    c.Enabled = true;
                }
                disabledControls.Clear();
                _Holder.SizeChanged -= new EventHandler(Holder_SizeChanged);
                _Holder.Controls.Remove(this);
                this.Visible = false;
            }
        }

        private void Holder_SizeChanged(object sender, EventArgs e)
        {
            // Integer centring: a holder of 800x400 with the 327x62 splash gives Left = 236 and
            // Top = 169.
            this.Left = (_Holder.Width - this.Width) / 2;
            this.Top = (_Holder.Height - this.Height) / 2;
        }
    }
}
