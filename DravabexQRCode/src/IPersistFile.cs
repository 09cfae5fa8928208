namespace Dravabex.QRCode
{
    /// <summary>
    /// ファイルへの保存・読込のインタフェース
    /// </summary>
    interface IPersistFile
    {
        /// <summary>
        /// Returns false on failure; callers decide how to report it.
        /// </summary>
        bool Laod(string fileName);
        bool Save(string fileName);
    }
} // namespace Dravabex.QRCode 
