/*
 * Holds one row of the count history grid: a per-page sequence number, four integer virtual
 * numbers each keyed by the Description text on its property, raw and stored quantities as
 * strings, and a creation time string. Each setter returns early on an equal value and raises
 * OnPropertyChanged from BaseModel only on a real change, so bound cells refresh once per change.
 * CountRecordViewModel fills these rows, writing virtual numbers by matching child record names
 * against the Description keys.
 */
using System;
using System.ComponentModel;
using Application.Share.Attributes;
using Application.Share.Models;

namespace Project.almetra.Models
{
    /// <summary>
    /// 计数记录模型
    /// </summary>
    public class CountRecordModel : BaseModel
    {
        private int index;
        /// <summary>
        /// Index is the 1-based position on the current page set by RefreshRecords, not a database
        /// key; the Id from the record is set separately.
        /// </summary>
        public int Index { get => index; set { if (index == value) { return; } index = value; OnPropertyChanged(nameof(Index)); } }

        //A工位虚拟号
        private int mw3200;
        /// <summary>
        /// The Description text is what RefreshRecords compares with each child record's Name; if
        /// it does not match, this value stays at its default of 0.
        /// </summary>
        [Description("MW3200")]
        public int MW3200 { get => mw3200; set { if (mw3200 == value) { return; } mw3200 = value; OnPropertyChanged(nameof(MW3200)); } }

        //B工位虚拟号
        private int mw3202;
        [Description("MW3202")]
        public int MW3202 { get => mw3202; set { if (mw3202 == value) { return; } mw3202 = value; OnPropertyChanged(nameof(MW3202)); } }

        //C工位虚拟号
        private int mw3204;
        [Description("MW3204")]
        public int MW3204 { get => mw3204; set { if (mw3204 == value) { return; } mw3204 = value; OnPropertyChanged(nameof(MW3204)); } }

        //投料模块扫码枪虚拟号
        private int mw3206;
        [Description("MW3206")]
        public int MW3206 { get => mw3206; set { if (mw3206 == value) { return; } mw3206 = value; OnPropertyChanged(nameof(MW3206)); } }

        /// <summary>
        /// Quantity is kept as text; the ordinal comparison treats null and an empty string as
        /// different values, so switching between them still notifies.
        /// </summary>
        private string raw;
        /// <summary>
        /// 原材数量
        /// </summary>
        public string Raw { get => raw; set { if (string.Equals(raw, value, StringComparison.Ordinal)) { return; } raw = value; OnPropertyChanged(nameof(Raw)); } }

        private string total;
        /// <summary>
        /// 入库数量
        /// </summary>
        public string Total { get => total; set { if (string.Equals(total, value, StringComparison.Ordinal)) { return; } total = value; OnPropertyChanged(nameof(Total)); } }

        private string createTime;
        /// <summary>
        /// Holds the record time already formatted as a string by ToDateTimeString, so the grid
        /// shows it as given.
        /// </summary>
        public string CreateTime { get => createTime; set { if (string.Equals(createTime, value, StringComparison.Ordinal)) { return; } createTime = value; OnPropertyChanged(nameof(CreateTime)); } }
    }
}
