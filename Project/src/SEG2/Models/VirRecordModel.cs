/*
 * Observable record of virtual numbers for fifteen stations. Each station has a text property
 * tagged [VirDescription] and a boolean flag tagged [VirFlag], and both attributes carry the same
 * station name. Every setter compares with the stored value first and raises PropertyChanged only
 * on a real change, so bindings refresh once per change. Text values are compared ordinally, so
 * case or culture never makes two different strings equal, and setting null over null raises
 * nothing. Flags start false; text properties start null.
 */
using Application.Share.Attributes;
using Application.Share.Models;

namespace Project.SEG2.Models
{
    /// <summary>
    /// 虚拟号记录：每个工位一个虚拟号文本和一个标志，两者的Description都是工位名
    /// </summary>
    public class VirRecordModel : BaseModel
    {
        /// <summary>
        /// Null until first assigned, so a binding shows nothing for CQ078 until a value arrives.
        /// </summary>
        private string _CQ078Vir;
        /// <summary>
        /// The station is identified by the attribute string, not by the property name; the VirFlag
        /// partner must use exactly the same string.
        /// </summary>
        [VirDescription("CQ078")]
        public string CQ078Vir
        {
            get => _CQ078Vir;
            set
            {
                // Ordinal comparison: "12" over "12" returns early, while "12" over "012" stores
                // the value and notifies.
                if (string.Equals(_CQ078Vir, value, StringComparison.Ordinal)) return;

                _CQ078Vir = value;
                // nameof keeps the event name in step with the property if it is renamed.
                OnPropertyChanged(nameof(CQ078Vir));
            }
        }

        private bool _CQ078Flag = false;
        /// <summary>
        /// Same station name as the VirDescription on CQ078Vir, which pairs this flag with that
        /// text.
        /// </summary>
        [VirFlag("CQ078")]
        public bool CQ078Flag
        {
            get => _CQ078Flag;
            set
            {
                // Setting the flag to its current value returns early and raises nothing.
                if (_CQ078Flag == value) return;

                _CQ078Flag = value;
                OnPropertyChanged(nameof(CQ078Flag));
            }
        }

        private string _CQ079Vir;
        /// <summary>
        /// CQ079 text, with the same ordinal change rule as CQ078Vir.
        /// </summary>
        [VirDescription("CQ079")]
        public string CQ079Vir
        {
            get => _CQ079Vir;
            set
            {
                if (string.Equals(_CQ079Vir, value, StringComparison.Ordinal)) return;

                _CQ079Vir = value;
                OnPropertyChanged(nameof(CQ079Vir));
            }
        }

        private bool _CQ079Flag = false;
        /// <summary>
        /// CQ079 flag, paired with CQ079Vir through the matching attribute string.
        /// </summary>
        [VirFlag("CQ079")]
        public bool CQ079Flag
        {
            get => _CQ079Flag;
            set
            {
                if (_CQ079Flag == value) return;

                _CQ079Flag = value;
                OnPropertyChanged(nameof(CQ079Flag));
            }
        }

        private string _CQ081Vir;
        /// <summary>
        /// CQ081 text. Declaration order is not numeric order: CQ221 to CQ223 come next, before
        /// CQ082.
        /// </summary>
        [VirDescription("CQ081")]
        public string CQ081Vir
        {
            get => _CQ081Vir;
            set
            {
                if (string.Equals(_CQ081Vir, value, StringComparison.Ordinal)) return;

                _CQ081Vir = value;
                OnPropertyChanged(nameof(CQ081Vir));
            }
        }

        private bool _CQ081Flag = false;
        /// <summary>
        /// CQ081 flag; its attribute string must stay identical to the one on CQ081Vir.
        /// </summary>
        [VirFlag("CQ081")]
        public bool CQ081Flag
        {
            get => _CQ081Flag;
            set
            {
                if (_CQ081Flag == value) return;

                _CQ081Flag = value;
                OnPropertyChanged(nameof(CQ081Flag));
            }
        }

        private string _CQ221Vir;
        /// <summary>
        /// CQ221 text, the first of three consecutive CQ22x stations.
        /// </summary>
        [VirDescription("CQ221")]
        public string CQ221Vir
        {
            get => _CQ221Vir;
            set
            {
                if (string.Equals(_CQ221Vir, value, StringComparison.Ordinal)) return;

                _CQ221Vir = value;
                OnPropertyChanged(nameof(CQ221Vir));
            }
        }

        private bool _CQ221Flag = false;
        /// <summary>
        /// CQ221 flag, paired through the "CQ221" attribute string.
        /// </summary>
        [VirFlag("CQ221")]
        public bool CQ221Flag
        {
            get => _CQ221Flag;
            set
            {
                if (_CQ221Flag == value) return;

                _CQ221Flag = value;
                OnPropertyChanged(nameof(CQ221Flag));
            }
        }

        private string _CQ222Vir;
        /// <summary>
        /// CQ222 text; a change to null from a non-null value still notifies, because the ordinal
        /// comparison sees them as different.
        /// </summary>
        [VirDescription("CQ222")]
        public string CQ222Vir
        {
            get => _CQ222Vir;
            set
            {
                if (string.Equals(_CQ222Vir, value, StringComparison.Ordinal)) return;

                _CQ222Vir = value;
                OnPropertyChanged(nameof(CQ222Vir));
            }
        }

        private bool _CQ222Flag = false;
        /// <summary>
        /// CQ222 flag, paired through the "CQ222" attribute string.
        /// </summary>
        [VirFlag("CQ222")]
        public bool CQ222Flag
        {
            get => _CQ222Flag;
            set
            {
                if (_CQ222Flag == value) return;

                _CQ222Flag = value;
                OnPropertyChanged(nameof(CQ222Flag));
            }
        }

        private string _CQ223Vir;
        /// <summary>
        /// CQ223 text, the last of the CQ22x group.
        /// </summary>
        [VirDescription("CQ223")]
        public string CQ223Vir
        {
            get => _CQ223Vir;
            set
            {
                if (string.Equals(_CQ223Vir, value, StringComparison.Ordinal)) return;

                _CQ223Vir = value;
                OnPropertyChanged(nameof(CQ223Vir));
            }
        }

        private bool _CQ223Flag = false;
        /// <summary>
        /// CQ223 flag, paired through the "CQ223" attribute string.
        /// </summary>
        [VirFlag("CQ223")]
        public bool CQ223Flag
        {
            get => _CQ223Flag;
            set
            {
                if (_CQ223Flag == value) return;

                _CQ223Flag = value;
                OnPropertyChanged(nameof(CQ223Flag));
            }
        }

        private string _CQ082Vir;
        /// <summary>
        /// CQ082 text, continuing the CQ08x stations after the CQ22x group.
        /// </summary>
        [VirDescription("CQ082")]
        public string CQ082Vir
        {
            get => _CQ082Vir;
            set
            {
                if (string.Equals(_CQ082Vir, value, StringComparison.Ordinal)) return;

                _CQ082Vir = value;
                OnPropertyChanged(nameof(CQ082Vir));
            }
        }

        private bool _CQ082Flag = false;
        /// <summary>
        /// CQ082 flag, paired through the "CQ082" attribute string.
        /// </summary>
        [VirFlag("CQ082")]
        public bool CQ082Flag
        {
            get => _CQ082Flag;
            set
            {
                if (_CQ082Flag == value) return;

                _CQ082Flag = value;
                OnPropertyChanged(nameof(CQ082Flag));
            }
        }

        private string _CQ085Vir;
        /// <summary>
        /// CQ085 text, with the same ordinal change rule as the other text properties.
        /// </summary>
        [VirDescription("CQ085")]
        public string CQ085Vir
        {
            get => _CQ085Vir;
            set
            {
                if (string.Equals(_CQ085Vir, value, StringComparison.Ordinal)) return;

                _CQ085Vir = value;
                OnPropertyChanged(nameof(CQ085Vir));
            }
        }

        private bool _CQ085Flag = false;
        /// <summary>
        /// CQ085 flag, paired through the "CQ085" attribute string.
        /// </summary>
        [VirFlag("CQ085")]
        public bool CQ085Flag
        {
            get => _CQ085Flag;
            set
            {
                if (_CQ085Flag == value) return;

                _CQ085Flag = value;
                OnPropertyChanged(nameof(CQ085Flag));
            }
        }

        private string _CQ086Vir;
        /// <summary>
        /// CQ086 text.
        /// </summary>
        [VirDescription("CQ086")]
        public string CQ086Vir
        {
            get => _CQ086Vir;
            set
            {
                if (string.Equals(_CQ086Vir, value, StringComparison.Ordinal)) return;

                _CQ086Vir = value;
                OnPropertyChanged(nameof(CQ086Vir));
            }
        }

        private bool _CQ086Flag = false;
        /// <summary>
        /// CQ086 flag, paired through the "CQ086" attribute string.
        /// </summary>
        [VirFlag("CQ086")]
        public bool CQ086Flag
        {
            get => _CQ086Flag;
            set
            {
                if (_CQ086Flag == value) return;

                _CQ086Flag = value;
                OnPropertyChanged(nameof(CQ086Flag));
            }
        }

        private string _CQ087Vir;
        /// <summary>
        /// CQ087 text.
        /// </summary>
        [VirDescription("CQ087")]
        public string CQ087Vir
        {
            get => _CQ087Vir;
            set
            {
                if (string.Equals(_CQ087Vir, value, StringComparison.Ordinal)) return;

                _CQ087Vir = value;
                OnPropertyChanged(nameof(CQ087Vir));
            }
        }

        private bool _CQ087Flag = false;
        /// <summary>
        /// CQ087 flag, paired through the "CQ087" attribute string.
        /// </summary>
        [VirFlag("CQ087")]
        public bool CQ087Flag
        {
            get => _CQ087Flag;
            set
            {
                if (_CQ087Flag == value) return;

                _CQ087Flag = value;
                OnPropertyChanged(nameof(CQ087Flag));
            }
        }

        private string _CQ088Vir;
        /// <summary>
        /// CQ088 text, the last CQ08x station before Angle.
        /// </summary>
        [VirDescription("CQ088")]
        public string CQ088Vir
        {
            get => _CQ088Vir;
            set
            {
                if (string.Equals(_CQ088Vir, value, StringComparison.Ordinal)) return;

                _CQ088Vir = value;
                OnPropertyChanged(nameof(CQ088Vir));
            }
        }

        private bool _CQ088Flag = false;
        /// <summary>
        /// CQ088 flag, paired through the "CQ088" attribute string.
        /// </summary>
        [VirFlag("CQ088")]
        public bool CQ088Flag
        {
            get => _CQ088Flag;
            set
            {
                if (_CQ088Flag == value) return;

                _CQ088Flag = value;
                OnPropertyChanged(nameof(CQ088Flag));
            }
        }

        private string _AngleVir;
        /// <summary>
        /// The Angle station uses a word instead of a CQ number; its text and flag attributes must
        /// still carry exactly the same string.
        /// </summary>
        [VirDescription("Angle")]
        public string AngleVir
        {
            get => _AngleVir;
            set
            {
                if (string.Equals(_AngleVir, value, StringComparison.Ordinal)) return;

                _AngleVir = value;
                OnPropertyChanged(nameof(AngleVir));
            }
        }

        private bool _AngleFlag = false;
        /// <summary>
        /// Angle flag, paired with AngleVir through the "Angle" attribute string.
        /// </summary>
        [VirFlag("Angle")]
        public bool AngleFlag
        {
            get => _AngleFlag;
            set
            {
                if (_AngleFlag == value) return;

                _AngleFlag = value;
                OnPropertyChanged(nameof(AngleFlag));
            }
        }

        private string _CQ095Vir;
        /// <summary>
        /// CQ095 is declared before CQ090 and CQ091, so declaration order again differs from
        /// numeric order.
        /// </summary>
        [VirDescription("CQ095")]
        public string CQ095Vir
        {
            get => _CQ095Vir;
            set
            {
                if (string.Equals(_CQ095Vir, value, StringComparison.Ordinal)) return;

                _CQ095Vir = value;
                OnPropertyChanged(nameof(CQ095Vir));
            }
        }

        private bool _CQ095Flag = false;
        /// <summary>
        /// CQ095 flag, paired through the "CQ095" attribute string.
        /// </summary>
        [VirFlag("CQ095")]
        public bool CQ095Flag
        {
            get => _CQ095Flag;
            set
            {
                if (_CQ095Flag == value) return;

                _CQ095Flag = value;
                OnPropertyChanged(nameof(CQ095Flag));
            }
        }

        private string _CQ090Vir;
        /// <summary>
        /// CQ090 text.
        /// </summary>
        [VirDescription("CQ090")]
        public string CQ090Vir
        {
            get => _CQ090Vir;
            set
            {
                if (string.Equals(_CQ090Vir, value, StringComparison.Ordinal)) return;

                _CQ090Vir = value;
                OnPropertyChanged(nameof(CQ090Vir));
            }
        }

        private bool _CQ090Flag = false;
        /// <summary>
        /// CQ090 flag, paired through the "CQ090" attribute string.
        /// </summary>
        [VirFlag("CQ090")]
        public bool CQ090Flag
        {
            get => _CQ090Flag;
            set
            {
                if (_CQ090Flag == value) return;

                _CQ090Flag = value;
                OnPropertyChanged(nameof(CQ090Flag));
            }
        }

        private string _CQ091Vir;
        /// <summary>
        /// CQ091 text, the last station in the record.
        /// </summary>
        [VirDescription("CQ091")]
        public string CQ091Vir
        {
            get => _CQ091Vir;
            set
            {
                if (string.Equals(_CQ091Vir, value, StringComparison.Ordinal)) return;

                _CQ091Vir = value;
                OnPropertyChanged(nameof(CQ091Vir));
            }
        }

        private bool _CQ091Flag = false;
        /// <summary>
        /// CQ091 flag, paired through the "CQ091" attribute string.
        /// </summary>
        [VirFlag("CQ091")]
        public bool CQ091Flag
        {
            get => _CQ091Flag;
            set
            {
                if (_CQ091Flag == value) return;

                _CQ091Flag = value;
                OnPropertyChanged(nameof(CQ091Flag));
            }
        }
    }
}
