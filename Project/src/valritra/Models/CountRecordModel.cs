/*
 * Holds one row of the virtual-ID history grid as a bindable object. Each setter stores the value
 * and raises a change notification only when the value really differs. The int properties tagged
 * with a Description key are filled by reflection in CountRecordViewModel.RefreshRecords: each
 * flow-line child record whose Name equals a key has its VirtualId written into that property.
 * Index, Raw, Total and CreateTime carry no Description, so they are set directly and never
 * touched by that matching.
 */
using Application.Share.Models;
using System;
using System.ComponentModel;

namespace Project.valritra.Models
{
    /// <summary>
    /// Id is not declared here and comes through BaseModel. RefreshRecords fills it with the
    /// database key of the history row.
    /// </summary>
    public class CountRecordModel : BaseModel
    {
        /// <summary>
        /// Each int stays 0 until a matching flow-line record sets it, so a station with no record
        /// on a row shows 0.
        /// </summary>
        private int _index;
        private int _cQ112;
        private int _cQ121;
        private int _cQ122;
        private int _cQ123;
        private int _cQ124;
        private int _cQ125;
        private int _cQ126;
        private int _angle;
        private int _cQ116;
        private int _cQ117;
        private string _raw;
        private string _total;
        private string _createTime;
        

        /// <summary>
        /// This is a per-page row number. RefreshRecords restarts it at 1 for every page, so with a
        /// PageSize of 20 the first row of page 2 also reads 1, not 21.
        /// </summary>
        public int Index
        {
            get => _index;
            set
            {
                if (_index == value) return;
                _index = value;
                OnPropertyChanged(nameof(Index));
            }
        }

        /// <summary>
        /// The Description text is a lookup key, not display text. It must equal a flow-line record
        /// Name exactly, since the comparison is ordinal and case-sensitive; otherwise the value
        /// for that station is skipped and stays 0.
        /// </summary>
        [Description("CQ112")]
        public int CQ112
        {
            get => _cQ112;
            set
            {
                if (_cQ112 == value) return;
                _cQ112 = value;
                OnPropertyChanged(nameof(CQ112));
            }
        }

        [Description("CQ121")]
        public int CQ121
        {
            get => _cQ121;
            set
            {
                if (_cQ121 == value) return;
                _cQ121 = value;
                OnPropertyChanged(nameof(CQ121));
            }
        }

        [Description("CQ122")]
        public int CQ122
        {
            get => _cQ122;
            set
            {
                if (_cQ122 == value) return;
                _cQ122 = value;
                OnPropertyChanged(nameof(CQ122));
            }
        }

        [Description("CQ123")]
        public int CQ123
        {
            get => _cQ123;
            set
            {
                if (_cQ123 == value) return;
                _cQ123 = value;
                OnPropertyChanged(nameof(CQ123));
            }
        }

        [Description("CQ124")]
        public int CQ124
        {
            get => _cQ124;
            set
            {
                if (_cQ124 == value) return;
                _cQ124 = value;
                OnPropertyChanged(nameof(CQ124));
            }
        }

        [Description("CQ125")]
        public int CQ125
        {
            get => _cQ125;
            set
            {
                if (_cQ125 == value) return;
                _cQ125 = value;
                OnPropertyChanged(nameof(CQ125));
            }
        }

        [Description("CQ126")]
        public int CQ126
        {
            get => _cQ126;
            set
            {
                if (_cQ126 == value) return;
                _cQ126 = value;
                OnPropertyChanged(nameof(CQ126));
            }
        }

        [Description("Angle")]
        public int Angle
        {
            get => _angle;
            set
            {
                if (_angle == value) return;
                _angle = value;
                OnPropertyChanged(nameof(Angle));
            }
        }

        [Description("CQ116")]
        public int CQ116
        {
            get => _cQ116;
            set
            {
                if (_cQ116 == value) return;
                _cQ116 = value;
                OnPropertyChanged(nameof(CQ116));
            }
        }

        [Description("CQ117")]
        public int CQ117
        {
            get => _cQ117;
            set
            {
                if (_cQ117 == value) return;
                _cQ117 = value;
                OnPropertyChanged(nameof(CQ117));
            }
        }

        /// <summary>
        /// Strings compare ordinally, so a change of case alone counts as a change and notifies,
        /// while null replacing null does not.
        /// </summary>
        public string Raw
        {
            get => _raw;
            set
            {
                if (string.Equals(_raw, value, StringComparison.Ordinal)) return;
                _raw = value;
                OnPropertyChanged(nameof(Raw));
            }
        }

        public string Total
        {
            get => _total;
            set
            {
                if (string.Equals(_total, value, StringComparison.Ordinal)) return;
                _total = value;
                OnPropertyChanged(nameof(Total));
            }
        }

        /// <summary>
        /// Holds the creation time already turned into text by the view model, so the grid shows it
        /// exactly as formatted there.
        /// </summary>
        public string CreateTime
        {
            get => _createTime;
            set
            {
                if (string.Equals(_createTime, value, StringComparison.Ordinal)) return;
                _createTime = value;
                OnPropertyChanged(nameof(CreateTime));
            }
        }
    }
}
