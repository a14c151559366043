/*
 * Base byte converter. It holds the byte order used to decode PLC words and provides
 * address-parsing hooks that subclasses override; the base recognises no address.
 */
using System;
using WellaVia.Utilities.ComTypes;

namespace WellaVia.Cores
{
    /// <summary>
    /// 字节转换基类
    /// </summary>
    public class ByteTransformBase
    {
        /// <summary>
        /// 缓冲区中数据的字节顺序
        /// </summary>
        public EndianType EndianType { get; set; } = EndianType.ABCD;

        /// <summary>
        /// 根据类型解析目标地址
        /// </summary>
        public virtual Type AnalysyseAddres<T>(string address, T value)
        {
            // Only the generic type argument is used; address and value are not consulted here.
            return typeof(T);
        }

        /// <summary>
        /// 解析地址和类型，基类不识别任何地址
        /// </summary>
        public virtual bool AnalysyseAddresType(ref string address, out Type addressType)
        {
            // Callers treat false as an unrecognised address, so only an override can accept one.
            addressType = null;
            return false;
        }

        /// <summary>
        /// 从缓冲区的index处按EndianType取出16位整数
        /// </summary>
        public short TransInt16(byte[] buffer, int index)
        {
            // DCBA takes the low byte first; every other EndianType value, including the default
            // ABCD, takes the high byte first. E.g. bytes 01 02 give 258 under ABCD and 513 under
            // DCBA, and FF FF gives -1 through the short cast. index + 1 must lie inside the
            // buffer.
            return EndianType == EndianType.DCBA
                ? (short)(buffer[index] | buffer[index + 1] << 8)
                : (short)(buffer[index] << 8 | buffer[index + 1]);
        }
    }
}
