/*
 * Provides the Fins-specific byte transform. It fixes the byte order to DCBA and resolves
 * addresses so that only D-area addresses are accepted, always as 16-bit values.
 */
using WellaVia.Utilities.ComTypes;
using WellaVia.Utilities.Results;
using System;

namespace WellaVia.FinsComs.FinsUtils
{
    /// <summary>
    /// FinsTcp字节转换类
    /// </summary>
    public class FinsByteTransformBase : Cores.ByteTransformBase
    {
        /// <summary>
        /// 初始化Fins字节转换
        /// </summary>
        public FinsByteTransformBase() 
        {
            // This is the byte order the base ByteTransformBase uses for conversions in this
            // transform.
            this.EndianType = EndianType.DCBA; 
        }

        /// <summary>
        /// 根据类型解析目标地址
        /// </summary>
        /// <param name="address">变量地址</param>
        /// <param name="value">值</param>
        /// <returns></returns>
        public override Type AnalysyseAddres<T>(string address, T value)
        {
            // The address is ignored, and the target type is just the generic argument; for
            // example, a value of type int gives typeof(int).
            return typeof(T);
        }

        /// <summary>
        /// 解析Fins地址和类型
        /// </summary>
        /// <param name="address">变量地址</param>
        /// <param name="addressType">地址类型</param>
        /// <returns></returns>
        public override bool AnalysyseAddresType(ref string address, out Type addressType)
        {
            // addressType is short in every outcome, including the false return.
            addressType = typeof(short);
            // Only the first character is tested, ignoring case: "D100" and "d100" return true,
            // and "W10" returns false. The address is never rewritten despite ref, and an empty
            // string makes Substring throw.
            if(address.Substring(0,1).ToUpperInvariant() == "D")
            {
                addressType = typeof(short);
                return true;
            }              
            return false;
        }
    }
}
