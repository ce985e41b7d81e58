/*
 * Stand-in for the embedded browser control that CurveCtrl hosts (a renderer, not rebuilt here):
 * a plain control that keeps the address it was sent to.
 */
using System.Windows.Forms;

namespace RK.WebBrowser
{
    public class WebBrowser : Control
    {
        public void Navigate(string url)
        {
            Text = url;
        }
    }
}
