/*
 * Base user control for the views; each instance docks to fill its parent.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Dravabex.QRCode
{
    public class ViewBase : UserControl
    {
        protected Bitmap backgroundImage = null;

        public ViewBase()
        {
            this.Dock = DockStyle.Fill;
        }

    }
}
