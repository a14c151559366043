/*
 * Holds one row of the count-record table: a row number, one integer per flow-line position, and
 * the raw input, total and creation-time strings of one history record. CountRecordViewModel
 * builds one instance per record and fills the integer properties that carry [Description] by
 * matching each flow-line record's Name against the attribute text. It sets the remaining
 * properties directly. Every setter returns early when the value is unchanged, so PropertyChanged
 * is raised only on a real change.
 */
using Application.Share.Models;
using System.ComponentModel;

namespace Project.SEG2.Models
{
    /// <summary>
    /// 统计记录模型
    /// </summary>
    public class CountRecordModel : BaseModel
    {
        /// <summary>
        /// Row number on the current page, counting from 1. The view model restarts it at 1 for
        /// each page, so it does not follow the record Id. It has no [Description], so the
        /// reflection lookup never writes it.
        /// </summary>
        private int _Index = 0;
        public int Index
        {
            get => _Index;
            set
            {
                // Returning before the assignment means setting the same number twice raises no
                // PropertyChanged. The other setters in this class follow the same pattern.
                if (_Index == value) return;

                _Index = value;
                OnPropertyChanged(nameof(Index));
            }
        }

        /// <summary>
        /// Defaults to 0, which is what the column shows when the row's record has no flow-line
        /// entry with this name.
        /// </summary>
        private int _CQ078 = 0;
        /// <summary>
        /// This Description text, not the property name, is what CountRecordViewModel compares with
        /// a flow-line record's Name. Changing the string breaks the match and leaves the value at
        /// 0.
        /// </summary>
        [Description("CQ078")]
        public int CQ078
        {
            get => _CQ078;
            set
            {
                if (_CQ078 == value) return;

                _CQ078 = value;
                OnPropertyChanged(nameof(CQ078));
            }
        }

        private int _CQ079 = 0;
        [Description("CQ079")]
        public int CQ079
        {
            get => _CQ079;
            set
            {
                if (_CQ079 == value) return;

                _CQ079 = value;
                OnPropertyChanged(nameof(CQ079));
            }
        }

        private int _CQ081 = 0;
        [Description("CQ081")]
        public int CQ081
        {
            get => _CQ081;
            set
            {
                if (_CQ081 == value) return;

                _CQ081 = value;
                OnPropertyChanged(nameof(CQ081));
            }
        }


        private int _CQ221 = 0;
        [Description("CQ221")]
        public int CQ221
        {
            get => _CQ221;
            set
            {
                if (_CQ221 == value) return;

                _CQ221 = value;
                OnPropertyChanged(nameof(CQ221));
            }
        }

        private int _CQ222 = 0;
        [Description("CQ222")]
        public int CQ222
        {
            get => _CQ222;
            set
            {
                if (_CQ222 == value) return;

                _CQ222 = value;
                OnPropertyChanged(nameof(CQ222));
            }
        }

        private int _CQ223 = 0;
        [Description("CQ223")]
        public int CQ223
        {
            get => _CQ223;
            set
            {
                if (_CQ223 == value) return;

                _CQ223 = value;
                OnPropertyChanged(nameof(CQ223));
            }
        }


        private int _CQ082 = 0;
        [Description("CQ082")]
        public int CQ082
        {
            get => _CQ082;
            set
            {
                if (_CQ082 == value) return;

                _CQ082 = value;
                OnPropertyChanged(nameof(CQ082));
            }
        }



        private int _CQ085 = 0;
        [Description("CQ085")]
        public int CQ085
        {
            get => _CQ085;
            set
            {
                if (_CQ085 == value) return;

                _CQ085 = value;
                OnPropertyChanged(nameof(CQ085));
            }
        }

        private int _CQ086 = 0;
        [Description("CQ086")]
        public int CQ086
        {
            get => _CQ086;
            set
            {
                if (_CQ086 == value) return;

                _CQ086 = value;
                OnPropertyChanged(nameof(CQ086));
            }
        }

        private int _CQ087 = 0;
        [Description("CQ087")]
        public int CQ087
        {
            get => _CQ087;
            set
            {
                if (_CQ087 == value) return;
                _CQ087 = value;
                OnPropertyChanged(nameof(CQ087));
            }
        }


        private int _CQ088 = 0;
        [Description("CQ088")]
        public int CQ088
        {
            get => _CQ088;
            set
            {
                if (_CQ088 == value) return;
                _CQ088 = value;
                OnPropertyChanged(nameof(CQ088));
            }
        }


        private int _Angle = 0;
        /// <summary>
        /// Angle carries a [Description] like the CQ properties, so a flow-line record named
        /// "Angle" fills it the same way.
        /// </summary>
        [Description("Angle")]
        public int Angle
        {
            get => _Angle;
            set
            {
                if (_Angle == value) return;

                _Angle = value;
                OnPropertyChanged(nameof(Angle));
            }
        }

        private int _CQ095 = 0;
        [Description("CQ095")]
        public int CQ095
        {
            get => _CQ095;
            set
            {
                if (_CQ095 == value) return;
                _CQ095 = value;
                OnPropertyChanged(nameof(CQ095));
            }
        }

        private int _CQ090 = 0;
        [Description("CQ090")]
        public int CQ090
        {
            get => _CQ090;
            set
            {
                if (_CQ090 == value) return;
                _CQ090 = value;
                OnPropertyChanged(nameof(CQ090));
            }
        }

        private int _CQ091 = 0;
        [Description("CQ091")]
        public int CQ091
        {
            get => _CQ091;
            set
            {
                if (_CQ091 == value) return;
                _CQ091 = value;
                OnPropertyChanged(nameof(CQ091));
            }
        }



        /// <summary>
        /// 输入数量
        /// </summary>
        private string _Raw;
        /// <summary>
        /// Receives the history record's RawPositionData. Without a [Description], the reflection
        /// lookup never writes it.
        /// </summary>
        public string Raw
        {
            get => _Raw;
            set
            {
                // Ordinal comparison counts two nulls as equal and treats a difference in letter
                // case as a change.
                if (string.Equals(_Raw, value, StringComparison.Ordinal)) return;

                _Raw = value;
                OnPropertyChanged(nameof(Raw));
            }
        }

        /// <summary>
        /// 统计数量
        /// </summary>
        private string _Total;
        /// <summary>
        /// Receives the history record's FullPositionData.
        /// </summary>
        public string Total
        {
            get => _Total;
            set
            {
                if (string.Equals(_Total, value, StringComparison.Ordinal)) return;

                _Total = value;
                OnPropertyChanged(nameof(Total));
            }
        }

        /// <summary>
        /// 记录时间
        /// </summary>
        private string _CreateTime;
        /// <summary>
        /// Kept as text already formatted by ToDateTimeString, not as a DateTime value.
        /// </summary>
        public string CreateTime
        {
            get => _CreateTime;
            set
            {
                if (string.Equals(_CreateTime, value, StringComparison.Ordinal)) return;

                _CreateTime = value;
                OnPropertyChanged(nameof(CreateTime));
            }
        }
    }
}
