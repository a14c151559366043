namespace WellaVia.Utilities.ComTypes
{
    /// <summary>
    /// 通讯协议类型
    /// </summary>
    public enum ProtocolType
    {
        FinsTcp
    }
}
