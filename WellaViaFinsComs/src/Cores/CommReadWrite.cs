/*
 * Abstract PLC reader and writer. Subclasses supply the raw Read and Write, and ReadInt16 builds
 * on Read by fetching one word and decoding it with the _byteTransform that the subclass sets.
 */
using WellaVia.Utilities.Results;

namespace WellaVia.Cores
{
    /// <summary>
    /// 通讯读写基类
    /// </summary>
    public abstract class CommReadWrite
    {
        /// <summary>
        /// 字节转换
        /// </summary>
        protected ByteTransformBase _byteTransform;

        /// <summary>
        /// 读取数据，length为PLC字数
        /// </summary>
        public abstract PrirelinResult<byte[]> Read(string address, ushort length);

        /// <summary>
        /// 写入数据
        /// </summary>
        public abstract PrirelinResult Write(string address, byte[] value);

        /// <summary>
        /// 读取一个字，按_byteTransform转换为16位整数
        /// </summary>
        public PrirelinResult<short> ReadInt16(string address)
        {
            // A length of 1 is one PLC word, i.e. the two bytes that TransInt16 needs.
            PrirelinResult<byte[]> read = Read(address, 1);
            if (!read.IsSuccess)
                return new PrirelinResult<short>() { IsSuccess = false, Message = read.Message };
            // A failure keeps the message from the read. On success, bytes 0 and 1 are decoded, so
            // _byteTransform must be set and the content must hold at least two bytes.
            return new PrirelinResult<short>() { Content = _byteTransform.TransInt16(read.Content, 0) };
        }
    }
}
