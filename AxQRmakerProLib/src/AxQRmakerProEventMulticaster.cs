/*
 * Implements the _DQRmakerProEvents interface and keeps the AxQRmakerPro instance passed to its
 * constructor.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace AxQRmakerProLib
{
    /// <summary>
    /// COM sees only the implemented event interface, because no class interface is generated.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxQRmakerProEventMulticaster : QRmakerProLib._DQRmakerProEvents
    {
        private AxQRmakerPro parent;
        public AxQRmakerProEventMulticaster(AxQRmakerPro parent)
        {
            this.parent = parent;
        }
    }
}
