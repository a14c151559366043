/*
 * An attribute allowed only on classes. It tags a class with one ProtocolType value, which is set
 * in the constructor and can only be read afterwards.
 */
using System;
using WellaVia.Utilities.ComTypes;

namespace WellaVia.Utilities.Attributes
{
    /// <summary>
    /// 标记通讯服务所用的协议
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ProtocolTypeAttribute : Attribute
    {
        public ProtocolType ProtocolType { get; }

        public ProtocolTypeAttribute(ProtocolType protocolType)
        {
            ProtocolType = protocolType;
        }
    }
}
