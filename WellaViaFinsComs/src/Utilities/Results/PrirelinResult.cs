using System.Collections.Generic;

namespace WellaVia.Utilities.Results
{
    /// <summary>
    /// 操作结果
    /// </summary>
    public class PrirelinResult
    {
        /// <summary>
        /// 是否成功，默认成功，失败时置为false
        /// </summary>
        public bool IsSuccess { get; set; } = true;

        /// <summary>
        /// 消息
        /// </summary>
        public string Message { get; set; }
    }

    /// <summary>
    /// 带数据的操作结果
    /// </summary>
    public class PrirelinResult<T> : PrirelinResult
    {
        /// <summary>
        /// 单个数据
        /// </summary>
        public T Content { get; set; }

        /// <summary>
        /// 数据集合
        /// </summary>
        public List<T> Datas { get; set; } = new List<T>();
    }
}
