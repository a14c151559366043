/*
 * Formats a time with a zero-padded 24-hour clock, e.g. 9:05:03 PM gives the time part 21:05:03;
 * the colons follow the current culture's time separator.
 */
namespace Cores.Extensions
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// 格式：yyyy-MM-dd HH:mm:ss
        /// </summary>
        public static string ToDateTimeString(this DateTime time) => time.ToString("yyyy-MM-dd HH:mm:ss");
    }
}
