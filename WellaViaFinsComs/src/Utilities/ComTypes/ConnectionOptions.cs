namespace WellaVia.Utilities.ComTypes
{
    /// <summary>
    /// 连接配置
    /// </summary>
    public class ConnectionOptions
    {
        /// <summary>
        /// IP地址
        /// </summary>
        public string Ip { get; set; }

        /// <summary>
        /// 端口
        /// </summary>
        public int Port { get; set; }
    }
}
