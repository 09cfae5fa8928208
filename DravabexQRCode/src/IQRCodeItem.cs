namespace Dravabex.QRCode
{
    /// <summary>
    /// QRコードにする項目のインターフェース
    /// </summary>
    public interface IQRCodeItem
    {
        /// <summary>
        /// Returns the text that the item encodes into a QR code.
        /// </summary>
        string GetString();
    }
}
