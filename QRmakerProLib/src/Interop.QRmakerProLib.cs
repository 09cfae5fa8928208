namespace QRmakerProLib
{
    using System.Runtime.InteropServices;
    
    
    /// The coclass _DQRmakerProEvents_SinkHelper is a COM coclass provided for working with sink interface _DQRmakerProEvents.
    /// This type supports the .NET Framework infrastructure and is not intended to be used directly from your code.
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _DQRmakerProEvents_SinkHelper : _DQRmakerProEvents
    {
        
        /// <summary>
        /// This holds the connection-point cookie for an advised sink. It starts at 0, and the
        /// value that identifies the connection is whatever the component hands back when the sink
        /// is advised.
        /// </summary>
        public int m_dwCookie;

        internal _DQRmakerProEvents_SinkHelper()
        {
            // The cookie is set to 0 so that a sink that has not been advised yet can be told
            // apart from one that has.
            this.m_dwCookie = 0;
        }
    }
}
namespace QRmakerProLib
{
    using System.Runtime.InteropServices;
    
    
    /// The class QRmakerProClass exposes the following interfaces:
    ///  - Default interface: QRmakerPro.
    ///  - Events interface: _DQRmakerProEvents
    ///  Supports QueryInterface for interface: _DQRmakerPro
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | System.Runtime.InteropServices.TypeLibTypeFlags.FLicensed | System.Runtime.InteropServices.TypeLibTypeFlags.FControl))]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("QRmakerProLib._DQRmakerProEvents\0\0")]
    [Guid("26AEC825-A641-11D4-9673-00C04FCB6C59")]
    public class QRmakerProClass : QRmakerPro, _DQRmakerProEvents_Event, _DQRmakerPro
    {
        
        /// <summary>
        /// Marked as an internal call, this method has no managed body; the runtime passes it to
        /// the COM object through dispatch ID 49. PreserveSig means the short result comes back as
        /// the component returns it, so a failure code is not turned into an exception. Callers
        /// must check the value themselves.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        public virtual extern short CreateQrMetaFile(
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")] int hDC, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object fileName, 
                    [System.Runtime.InteropServices.InAttribute()] short enhancedSw);
        
        /// <summary>
        /// This draws at x, y on the device context given by hDC. The short return value is passed
        /// through unchanged because of PreserveSig. It uses dispatch ID 50, which must match
        /// _DQRmakerPro.DrawQrImage.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        public virtual extern short DrawQrImage(
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")] int hDC, 
                    [System.Runtime.InteropServices.InAttribute()] int x, 
                    [System.Runtime.InteropServices.InAttribute()] int y);
        
        /// <summary>
        /// Dispatch ID -550 is the standard DISPID_REFRESH that OLE controls use. It has to stay
        /// negative and standard so that containers calling the stock refresh member find this
        /// method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-550)]
        public virtual extern void Refresh();
        
        /// <summary>
        /// The enhancedSw flag is passed straight to the component as a 16-bit value. The result is
        /// a raw short status because PreserveSig is set. This uses dispatch ID 51, matching the
        /// interface declaration.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        public virtual extern short QrImageCopy([System.Runtime.InteropServices.InAttribute()] short enhancedSw);
        
        /// <summary>
        /// Dispatch ID -552 is the standard DISPID_ABOUTBOX. Containers look up this fixed number
        /// to show a control's about box, so it must not be renumbered.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-552)]
        public virtual extern void AboutBox();
    }
}
namespace QRmakerProLib
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// This interface is dispatch-only (InterfaceIsIDispatch), so every member is called through
    /// IDispatch::Invoke using its DispId. The order of members here does not set any vtable
    /// layout; the DispIds alone decide the binding.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("26AEC823-A641-11D4-9673-00C04FCB6C59")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DQRmakerPro
    {
        
        /// <summary>
        /// Dispatch ID 49 must stay the same as on QRmakerProClass.CreateQrMetaFile, because
        /// late-bound calls are resolved by this number and not by the method name. If either copy
        /// is renumbered, the call reaches a different member of the component.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        short CreateQrMetaFile(
                  [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasName("stdole.OLE_HANDLE")] int hDC, 
                  [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object fileName, 
                  [System.Runtime.InteropServices.In()] short enhancedSw);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        short DrawQrImage(
                  [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasName("stdole.OLE_HANDLE")] int hDC, 
                  [System.Runtime.InteropServices.In()] int x, 
                  [System.Runtime.InteropServices.In()] int y);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-550)]
        void Refresh();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        short QrImageCopy([System.Runtime.InteropServices.In()] short enhancedSw);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-552)]
        void AboutBox();
    }
}
namespace QRmakerProLib
{
    /// Enum enumModelNo
    public enum enumModelNo
    {
        
        /// Enumerator Model1 for enum enumModelNo
        Model1 = 1,
        
        /// Enumerator Model2 for enum enumModelNo
        Model2 = 2,
        
        /// Enumerator microQR for enum enumModelNo
        microQR = 3,
    }
}
namespace QRmakerProLib
{
    /// Enum enumRotate
    public enum enumRotate
    {
        
        /// Enumerator D0 for enum enumRotate
        D0 = 0,
        
        /// Enumerator D90 for enum enumRotate
        D90 = 1,
        
        /// Enumerator D180 for enum enumRotate
        D180 = 2,
        
        /// Enumerator D270 for enum enumRotate
        D270 = 3,
    }
}
namespace QRmakerProLib
{
    /// Enum enumEccLevel
    public enum enumEccLevel
    {
        
        /// Enumerator L for enum enumEccLevel
        L = 0,
        
        /// Enumerator M for enum enumEccLevel
        M = 1,
        
        /// Enumerator Q for enum enumEccLevel
        Q = 2,
        
        /// Enumerator H for enum enumEccLevel
        H = 3,
    }
}
namespace QRmakerProLib
{
    /// Enum enumOnOff
    public enum enumOnOff
    {
        
        /// Enumerator Off for enum enumOnOff
        Off = 0,
        
        /// Enumerator On for enum enumOnOff
        On = 1,
    }
}
namespace QRmakerProLib
{
    /// Enum enumCodeType
    public enum enumCodeType
    {
        
        /// Enumerator QR for enum enumCodeType
        QR = 0,
        
        /// Enumerator EAN13 for enum enumCodeType
        EAN13 = 1,
        
        /// Enumerator EAN8 for enum enumCodeType
        EAN8 = 2,
        
        /// Enumerator UPCA for enum enumCodeType
        UPCA = 3,
        
        /// Enumerator UPCE for enum enumCodeType
        UPCE = 4,
        
        /// Enumerator Codabar for enum enumCodeType
        Codabar = 5,
        
        /// Enumerator ITF for enum enumCodeType
        ITF = 6,
        
        /// Enumerator STF for enum enumCodeType
        STF = 7,
        
        /// Enumerator Code39 for enum enumCodeType
        Code39 = 8,
        
        /// Enumerator Code93 for enum enumCodeType
        Code93 = 9,
        
        /// Enumerator Code128 for enum enumCodeType
        Code128 = 10,
        
        /// Enumerator EAN128 for enum enumCodeType
        EAN128 = 11,
        
        /// Enumerator MSI for enum enumCodeType
        MSI = 12,
        
        /// Enumerator Code11 for enum enumCodeType
        Code11 = 13,
        
        /// Enumerator Plessey for enum enumCodeType
        Plessey = 14,
        
        /// Enumerator MaxiCode for enum enumCodeType
        MaxiCode = 15,
        
        /// Enumerator PDF417 for enum enumCodeType
        PDF417 = 16,
        
        /// Enumerator DataMatrix for enum enumCodeType
        DataMatrix = 17,
    }
}
namespace QRmakerProLib
{
    /// Enum enumOptEANUPC
    public enum enumOptEANUPC
    {
        
        /// Enumerator StandardE for enum enumOptEANUPC
        StandardE = 0,
        
        /// Enumerator AddOn for enum enumOptEANUPC
        AddOn = 1,
    }
}
namespace QRmakerProLib
{
    /// Enum enumOptITF
    public enum enumOptITF
    {
        
        /// Enumerator StandardI for enum enumOptITF
        StandardI = 0,
        
        /// Enumerator BearerBar for enum enumOptITF
        BearerBar = 1,
    }
}
namespace QRmakerProLib
{
    /// Enum enumOptSTF
    public enum enumOptSTF
    {
        
        /// Enumerator NormalSS for enum enumOptSTF
        NormalSS = 0,
        
        /// Enumerator ShortSS for enum enumOptSTF
        ShortSS = 1,
    }
}
namespace QRmakerProLib
{
    /// Enum enumOptCODE128
    public enum enumOptCODE128
    {
        
        /// Enumerator A for enum enumOptCODE128
        A = 0,
        
        /// Enumerator B for enum enumOptCODE128
        B = 1,
        
        /// Enumerator C for enum enumOptCODE128
        C = 2,
    }
}
namespace QRmakerProLib
{
    /// Enum enumOptPLESSEY
    public enum enumOptPLESSEY
    {
        
        /// Enumerator Dual for enum enumOptPLESSEY
        Dual = 0,
        
        /// Enumerator SingleP for enum enumOptPLESSEY
        SingleP = 1,
        
        /// Enumerator Anker for enum enumOptPLESSEY
        Anker = 2,
    }
}
namespace QRmakerProLib
{
    /// Enum enumMaxiCodeMode
    public enum enumMaxiCodeMode
    {
        
        /// Enumerator Mode2 for enum enumMaxiCodeMode
        Mode2 = 1,
        
        /// Enumerator Mode3 for enum enumMaxiCodeMode
        Mode3 = 2,
        
        /// Enumerator Mode4 for enum enumMaxiCodeMode
        Mode4 = 3,
        
        /// Enumerator Mode5 for enum enumMaxiCodeMode
        Mode5 = 4,
    }
}
namespace QRmakerProLib
{
    /// Enum enumPDF417Model
    public enum enumPDF417Model
    {
        
        /// Enumerator Standard for enum enumPDF417Model
        Standard = 1,
        
        /// Enumerator Truncated for enum enumPDF417Model
        Truncated = 2,
        
        /// Enumerator MicroPDF417 for enum enumPDF417Model
        MicroPDF417 = 3,
    }
}
namespace QRmakerProLib
{
    /// Enum enumPDF417Ecc
    public enum enumPDF417Ecc
    {
        
        /// Enumerator Auto for enum enumPDF417Ecc
        Auto = 0,
        
        /// Enumerator PDF0 for enum enumPDF417Ecc
        PDF0 = 1,
        
        /// Enumerator PDF1 for enum enumPDF417Ecc
        PDF1 = 2,
        
        /// Enumerator PDF2 for enum enumPDF417Ecc
        PDF2 = 3,
        
        /// Enumerator PDF3 for enum enumPDF417Ecc
        PDF3 = 4,
        
        /// Enumerator PDF4 for enum enumPDF417Ecc
        PDF4 = 5,
        
        /// Enumerator PDF5 for enum enumPDF417Ecc
        PDF5 = 6,
        
        /// Enumerator PDF6 for enum enumPDF417Ecc
        PDF6 = 7,
        
        /// Enumerator PDF7 for enum enumPDF417Ecc
        PDF7 = 8,
        
        /// Enumerator PDF8 for enum enumPDF417Ecc
        PDF8 = 9,
    }
}
namespace QRmakerProLib
{
    /// Enum enumDmxModel
    public enum enumDmxModel
    {
        
        /// Enumerator Square for enum enumDmxModel
        Square = 1,
        
        /// Enumerator Rectangular for enum enumDmxModel
        Rectangular = 2,
    }
}
namespace QRmakerProLib
{
    /// Enum enumPDF417HWratio
    public enum enumPDF417HWratio
    {
        
        /// Enumerator PDFratio81 for enum enumPDF417HWratio
        PDFratio81 = 1,
        
        /// Enumerator PDFratio41 for enum enumPDF417HWratio
        PDFratio41 = 2,
        
        /// Enumerator PDFratio21 for enum enumPDF417HWratio
        PDFratio21 = 3,
        
        /// Enumerator PDFratio11 for enum enumPDF417HWratio
        PDFratio11 = 4,
        
        /// Enumerator PDFratio12 for enum enumPDF417HWratio
        PDFratio12 = 5,
        
        /// Enumerator PDFratio14 for enum enumPDF417HWratio
        PDFratio14 = 6,
        
        /// Enumerator PDFratio18 for enum enumPDF417HWratio
        PDFratio18 = 7,
    }
}
namespace QRmakerProLib
{
    /// Enum enumChrDisplay
    public enum enumChrDisplay
    {
        
        /// Enumerator DspOff for enum enumChrDisplay
        DspOff = 0,
        
        /// Enumerator DspOn for enum enumChrDisplay
        DspOn = 1,
        
        /// Enumerator DspOn3mm for enum enumChrDisplay
        DspOn3mm = 2,
    }
}
namespace QRmakerProLib
{
    using System.Runtime.InteropServices;
    
    
    /// Dispatch interface for the control's events; _DQRmakerProEvents_EventProvider finds its
    /// connection point by this GUID.
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("26AEC824-A641-11D4-9673-00C04FCB6C59")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DQRmakerProEvents
    {
    }
}
namespace QRmakerProLib
{
    /// Event interface for _DQRmakerProEvents, served by _DQRmakerProEvents_EventProvider.
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.Runtime.InteropServices.ComEventInterfaceAttribute(typeof(_DQRmakerProEvents), typeof(_DQRmakerProEvents_EventProvider))]
    public interface _DQRmakerProEvents_Event
    {
    }
}
namespace QRmakerProLib
{
    using System.Runtime.InteropServices;
    
    
    /// Coclass interface QRmakerPro
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("26AEC823-A641-11D4-9673-00C04FCB6C59")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(QRmakerProClass))]
    public interface QRmakerPro : _DQRmakerPro, _DQRmakerProEvents_Event
    {
    }
}
