/*
 * Translates Fins error codes into Chinese text. HeaderError is a public map from a single header
 * status byte to its message. Command errors use a two-level table: GetCommandError finds the main
 * code in ResponseError, then the sub code in that entry's SubError list, and builds a message
 * from both descriptions and the suggestion. The result pairs a success flag with that text, and
 * the codes inside the text are printed in decimal, so 0x10 appears as 16.
 */
using WellaVia.Utilities.ComTypes;
using System.Collections.Generic;
using System.Linq;

namespace WellaVia.FinsComs.FinsUtils
{
    /// <summary>
    /// 错误代码帮助类
    /// </summary>
    public class FinsErrors
    {
        /// <summary>
        /// 表头异常
        /// </summary>
        public static Dictionary<byte, string> HeaderError = new Dictionary<byte, string>()
        {
            { 0x00,"正常"},
            { 0x01,"数据头不是FINS或ASCII格式"},
            { 0x02,"数据长度过长"},
            { 0x03,"命令（Header功能码）错误"},
            { 0x20,"连接/通信被占用"},
            { 0x21,"指定的节点已经被连接"},
            { 0x22,"尝试从未描写的IP地址访问受保护节点"},
            { 0x23,"客户端FINS节点地址超出范围"},
            { 0x24,"客户端和服务器正在使用相同的FINS节点地址"},
            { 0x25,"所有可供分配的节点地址都已被使用"},
        };

        /// <summary>
        /// 命令异常
        /// </summary>
        private static List<CommandErrorItem> ResponseError = new List<CommandErrorItem>()
        {
            //主码 0x00
            new CommandErrorItem()
            {
                // Main code 0x00 has one listed sub code, 0x01. A reply of 0x00/0x00 matches this
                // main entry but no sub entry.
                ErrorCode = 0x00,
                Description="正常完成",
                //副码
                SubError= new List<CommandErrorItem>()
                {
                    new CommandErrorItem()
                    {
                         // Because this sub code is listed, the pair 0x00/0x01 is reported as a
                         // failure even though main code 0x00 means normal completion.
                         ErrorCode=0x01,
                         Description="服务中断",
                         Suggest="检查第三个节点的目标传输区域的内容，或者检查数据链路状态"
                    }
                }
            },
            //主码 0x01
            new CommandErrorItem()
            {
                ErrorCode = 0x01,
                Description="本地节点错误",
                //副码
                SubError= new List<CommandErrorItem>()
                {
                    new CommandErrorItem()
                    {
                         // Main code 0x01 groups local-node faults with sub codes 0x01 to 0x06,
                         // and each carries a suggestion.
                         ErrorCode=0x01,
                         Description="本地节点不是网络的一部分",
                         Suggest="检查本地网络连接状态。"
                    },
                    new CommandErrorItem()
                    {
                         ErrorCode=0x02,
                         Description="令牌超时，节点号太大",
                         Suggest="将本地节点的节点号设置为低于最大节点号。"
                    },
                    new CommandErrorItem()
                    {
                         ErrorCode=0x03,
                         Description="超出传输重试次数",
                         Suggest="用节间回波测试检查通信。如果测试失败，请检查网络。"
                    },
                    new CommandErrorItem()
                    {
                         ErrorCode=0x04,
                         Description="超出最大帧数",
                         Suggest="检查网络中事件的执行情况，减少一个周期内发生的事件数，或增加最大帧数。"
                    },
                    new CommandErrorItem()
                    {
                         ErrorCode=0x05,
                         Description="节点编号设置错误（范围）",
                         Suggest="确保节点编号在指定范围内，并且没有重复的节点编号。"
                    },
                    new CommandErrorItem()
                    {
                         ErrorCode=0x06,
                         Description="节点号复制错误",
                         Suggest="确保没有重复的节点号。"
                    }
                }
            },
            //主码 0x10
            new CommandErrorItem()
            {
                ErrorCode = 0x10,
                Description="命令格式错误",
                //副码
                SubError= new List<CommandErrorItem>()
                {
                    new CommandErrorItem()
                    {
                         // Main code 0x10 covers command format faults, with sub codes 0x01 to
                         // 0x05.
                         ErrorCode=0x01,
                         Description="该命令长于最大允许长度",
                         Suggest="检查命令的命令格式并正确设置。。"
                    },
                    new CommandErrorItem()
                    {
                         ErrorCode=0x02,
                         Description="该命令小于最小允许长度",
                         Suggest="检查命令的命令格式并正确设置。"
                    },
                    new CommandErrorItem()
                    {
                         ErrorCode=0x03,
                         Description="指定的数据项数量与实际数量不同",
                         Suggest="检查项目数量和数据，确保它们一致。"
                    },
                    new CommandErrorItem()
                    {
                         ErrorCode=0x04,
                         Description="使用了错误的命令格式",
                         Suggest="检查命令的命令格式并正确设置。"
                    },
                    new CommandErrorItem()
                    {
                         ErrorCode=0x05,
                         Description="使用了不正确的标头（本地节点的中继表或中继节点的本地网络表错误。）",
                         Suggest="正确设置路由表。"
                    }
                }
            },
        };

        /// <summary>
        /// 错误代码返回
        /// </summary>
        /// <param name="mainCode"></param>
        /// <param name="subCode"></param>
        /// <returns></returns>
        public static (bool isSuccess, string description) GetCommandError(byte mainCode, byte subCode)
        {
            //主码识别
            CommandErrorItem? main = ResponseError.FirstOrDefault(mc => mc.ErrorCode == mainCode);
            // Main codes are matched on their first occurrence; any code other than 0x00, 0x01 or
            // 0x10 falls through to the last return.
            if (main != null)
            {
                //副码识别
                CommandErrorItem? sub = main.SubError.FirstOrDefault(sc => sc.ErrorCode == subCode);
                // The sub lookup reads main.SubError without a null check, so every main entry
                // needs a non-null list, as all listed entries have.
                if (sub != null)
                {
                    // Any matched pair counts as a failure. For example, main 0x10 with sub 0x05
                    // gives "[16-5]命令格式错误。详细：使用了不正确的标头（…）。建议：正确设置路由表。", with the codes written in
                    // decimal.
                    return (false, $"[{mainCode}-{subCode}]{main.Description}。详细：{sub.Description}。建议：{sub.Suggest}");
                }
                // An unknown sub code returns isSuccess false, except the pair 0x00/0x00
                // (normal completion).
                return (mainCode == 0 && subCode == 0, $"[{mainCode}-{subCode}]异常子码无法识别，未知异常");
            }
            // An unknown main code returns isSuccess false, and only the main code appears in
            // the text, for example "[32]" for 0x20.
            return (false, $"[{mainCode}]异常主码无法识别，未知异常");
        }

    }

    /// <summary>
    /// 异常数据
    /// </summary>
    public class CommandErrorItem
    {
        /// <summary>
        /// 异常码
        /// </summary>
        public byte ErrorCode { get; set; }

        /// <summary>
        /// 异常描写
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 建议
        /// </summary>
        public string? Suggest { get; set; }

        /// <summary>
        /// 副码
        /// </summary>
        public List<CommandErrorItem> SubError { get; set; }
    }
}
