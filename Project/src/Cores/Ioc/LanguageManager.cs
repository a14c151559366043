/*
 * Translates source-language keys through a dictionary supplied at startup. A null dictionary is
 * treated as empty, and a missing key returns the key itself.
 */
namespace Cores.Ioc
{
    /// <summary>
    /// 多语言文本：以中文原文为键，取当前语言的文本，没有时返回原文
    /// </summary>
    public class LanguageManager
    {
        private readonly Dictionary<string, string> _texts;

        public LanguageManager(Dictionary<string, string>? texts)
        {
            _texts = texts ?? [];
        }

        /// <summary>
        /// E.g. with {"保存": "Save"}, the key 保存 gives Save, while any other key comes back
        /// unchanged.
        /// </summary>
        public string this[string key] => _texts.TryGetValue(key, out string? text) ? text : key;
    }
}
