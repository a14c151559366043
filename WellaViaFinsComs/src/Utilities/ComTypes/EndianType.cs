namespace WellaVia.Utilities.ComTypes
{
    /// <summary>
    /// 数据在缓冲区中的字节顺序，A为最高位字节
    /// </summary>
    public enum EndianType
    {
        /// <summary>
        /// 大端，最高位字节在前
        /// </summary>
        ABCD,

        /// <summary>
        /// 小端，最低位字节在前
        /// </summary>
        DCBA
    }
}
