/*
 * Settings read from appsettings.json in the program folder: the project and its stations, the PLC
 * endpoint, the database connection string, and the translation texts.
 */
using Boda.Net.Entities.Projects;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using WellaVia.Utilities.ComTypes;

namespace Starter
{
    /// <summary>
    /// 程序目录下appsettings.json中的设置
    /// </summary>
    public class AppSettings
    {
        /// <summary>
        /// 工厂模块名和各工位
        /// </summary>
        public ProjectConfig Project { get; set; }

        /// <summary>
        /// PLC地址和端口
        /// </summary>
        public ConnectionOptions Plc { get; set; }

        /// <summary>
        /// SQLite数据库连接字符串
        /// </summary>
        public string ConnectionString { get; set; }

        /// <summary>
        /// 当前语言的文本，以中文原文为键
        /// </summary>
        public Dictionary<string, string> Texts { get; set; }

        /// <summary>
        /// System.Text.Json matches property names case-sensitively by default, so keys must be
        /// spelled like the properties. Absent keys leave their property null, and a missing file
        /// throws.
        /// </summary>
        public static AppSettings Load(string path) => JsonSerializer.Deserialize<AppSettings>(File.ReadAllText(path));
    }
}
