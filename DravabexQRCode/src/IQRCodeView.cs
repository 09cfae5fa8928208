namespace Dravabex.QRCode
{
    /// <summary>
    /// QRコード作成ツールのViewコントローラのインターフェース
    /// </summary>
    public interface IQRCodeView
    {
	    // QRコードで作成する文字列
        string GetString();

	    // 入力妥当性チェック
	    bool IsValid();
	
	    // 入力項目を消去する
	    void Clear();
    }

} // namespace Dravabex.QRCode
