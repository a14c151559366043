/*
 * Keeps the latest virtual ID seen at each flow-line station for live display, as a text value and
 * a bool flag per station. Both members of a pair share one key: the Vir string carries it in
 * VirDescription and the flag carries it in VirFlag. FlowLineViewModel looks up both by an event
 * item's Name before writing. A nonzero VirtualId sets the text to that number and the flag to
 * true; a zero ID only clears the flag, so the last text stays in place. Setters notify only on a
 * real change, so repeated identical updates raise nothing.
 */
using Application.Share.Attributes;
using Application.Share.Models;
using System;

namespace Project.valritra.Models
{
    /// <summary>
    /// Ten stations are modelled, with the same ten keys used by CountRecordModel. Adding a station
    /// needs both a string and a flag property here with the same key in both attributes, because
    /// FlowLineViewModel skips an item when either one is missing.
    /// </summary>
    public class VirRecordModel : BaseModel
    {
        /// <summary>
        /// Text of the last nonzero virtual ID per station. It is null until the first such ID
        /// arrives, and null again after Data is replaced with a fresh instance.
        /// </summary>
        private string _cQ112Vir;
        private string _cQ121Vir;
        private string _cQ122Vir;
        private string _cQ123Vir;
        private string _cQ124Vir;
        private string _cQ125Vir;
        private string _cQ126Vir;
        private string _angleVir;
        private string _cQ116Vir;
        private string _cQ117Vir;

        /// <summary>
        /// True while the station's latest reported ID is nonzero. It is false at start and after a
        /// zero ID.
        /// </summary>
        private bool _cQ112Flag;
        private bool _cQ121Flag;
        private bool _cQ122Flag;
        private bool _cQ123Flag;
        private bool _cQ124Flag;
        private bool _cQ125Flag;
        private bool _cQ126Flag;
        private bool _angleFlag;
        private bool _cQ116Flag;
        private bool _cQ117Flag;

        /// <summary>
        /// Only the attribute key takes part in matching, not the property name. The key must equal
        /// the event item's Name exactly, because the lookup compares ordinally and
        /// case-sensitively.
        /// </summary>
        [VirDescription("CQ112")]
        public string CQ112Vir
        {
            get => _cQ112Vir;
            set
            {
                // The event writes VirtualId.ToString() each time, so the same ID reported twice
                // stops at this check and raises no notification.
                if (string.Equals(_cQ112Vir, value, StringComparison.Ordinal)) return;
                _cQ112Vir = value;
                OnPropertyChanged(nameof(CQ112Vir));
            }
        }

        [VirDescription("CQ121")]
        public string CQ121Vir
        {
            get => _cQ121Vir;
            set
            {
                if (string.Equals(_cQ121Vir, value, StringComparison.Ordinal)) return;
                _cQ121Vir = value;
                OnPropertyChanged(nameof(CQ121Vir));
            }
        }

        [VirDescription("CQ122")]
        public string CQ122Vir
        {
            get => _cQ122Vir;
            set
            {
                if (string.Equals(_cQ122Vir, value, StringComparison.Ordinal)) return;
                _cQ122Vir = value;
                OnPropertyChanged(nameof(CQ122Vir));
            }
        }

        [VirDescription("CQ123")]
        public string CQ123Vir
        {
            get => _cQ123Vir;
            set
            {
                if (string.Equals(_cQ123Vir, value, StringComparison.Ordinal)) return;
                _cQ123Vir = value;
                OnPropertyChanged(nameof(CQ123Vir));
            }
        }

        [VirDescription("CQ124")]
        public string CQ124Vir
        {
            get => _cQ124Vir;
            set
            {
                if (string.Equals(_cQ124Vir, value, StringComparison.Ordinal)) return;
                _cQ124Vir = value;
                OnPropertyChanged(nameof(CQ124Vir));
            }
        }

        [VirDescription("CQ125")]
        public string CQ125Vir
        {
            get => _cQ125Vir;
            set
            {
                if (string.Equals(_cQ125Vir, value, StringComparison.Ordinal)) return;
                _cQ125Vir = value;
                OnPropertyChanged(nameof(CQ125Vir));
            }
        }

        [VirDescription("CQ126")]
        public string CQ126Vir
        {
            get => _cQ126Vir;
            set
            {
                if (string.Equals(_cQ126Vir, value, StringComparison.Ordinal)) return;
                _cQ126Vir = value;
                OnPropertyChanged(nameof(CQ126Vir));
            }
        }

        /// <summary>
        /// Angle follows the same pattern as the CQ stations. Its key is the plain word Angle, so
        /// an item named any other way for this station will not land here.
        /// </summary>
        [VirDescription("Angle")]
        public string AngleVir
        {
            get => _angleVir;
            set
            {
                if (string.Equals(_angleVir, value, StringComparison.Ordinal)) return;
                _angleVir = value;
                OnPropertyChanged(nameof(AngleVir));
            }
        }

        [VirDescription("CQ116")]
        public string CQ116Vir
        {
            get => _cQ116Vir;
            set
            {
                if (string.Equals(_cQ116Vir, value, StringComparison.Ordinal)) return;
                _cQ116Vir = value;
                OnPropertyChanged(nameof(CQ116Vir));
            }
        }

        [VirDescription("CQ117")]
        public string CQ117Vir
        {
            get => _cQ117Vir;
            set
            {
                if (string.Equals(_cQ117Vir, value, StringComparison.Ordinal)) return;
                _cQ117Vir = value;
                OnPropertyChanged(nameof(CQ117Vir));
            }
        }

        /// <summary>
        /// Flag keys mirror the VirDescription keys one for one. A flag whose key has no matching
        /// string property is never set, because the lookup needs both.
        /// </summary>
        [VirFlag("CQ112")]
        public bool CQ112Flag
        {
            get => _cQ112Flag;
            set
            {
                // Returning on equal values means a run of zero IDs raises one false notification,
                // not one per event.
                if (_cQ112Flag == value) return;
                _cQ112Flag = value;
                OnPropertyChanged(nameof(CQ112Flag));
            }
        }

        [VirFlag("CQ121")]
        public bool CQ121Flag
        {
            get => _cQ121Flag;
            set
            {
                if (_cQ121Flag == value) return;
                _cQ121Flag = value;
                OnPropertyChanged(nameof(CQ121Flag));
            }
        }

        [VirFlag("CQ122")]
        public bool CQ122Flag
        {
            get => _cQ122Flag;
            set
            {
                if (_cQ122Flag == value) return;
                _cQ122Flag = value;
                OnPropertyChanged(nameof(CQ122Flag));
            }
        }

        [VirFlag("CQ123")]
        public bool CQ123Flag
        {
            get => _cQ123Flag;
            set
            {
                if (_cQ123Flag == value) return;
                _cQ123Flag = value;
                OnPropertyChanged(nameof(CQ123Flag));
            }
        }

        [VirFlag("CQ124")]
        public bool CQ124Flag
        {
            get => _cQ124Flag;
            set
            {
                if (_cQ124Flag == value) return;
                _cQ124Flag = value;
                OnPropertyChanged(nameof(CQ124Flag));
            }
        }

        [VirFlag("CQ125")]
        public bool CQ125Flag
        {
            get => _cQ125Flag;
            set
            {
                if (_cQ125Flag == value) return;
                _cQ125Flag = value;
                OnPropertyChanged(nameof(CQ125Flag));
            }
        }

        [VirFlag("CQ126")]
        public bool CQ126Flag
        {
            get => _cQ126Flag;
            set
            {
                if (_cQ126Flag == value) return;
                _cQ126Flag = value;
                OnPropertyChanged(nameof(CQ126Flag));
            }
        }

        [VirFlag("Angle")]
        public bool AngleFlag
        {
            get => _angleFlag;
            set
            {
                if (_angleFlag == value) return;
                _angleFlag = value;
                OnPropertyChanged(nameof(AngleFlag));
            }
        }

        [VirFlag("CQ116")]
        public bool CQ116Flag
        {
            get => _cQ116Flag;
            set
            {
                if (_cQ116Flag == value) return;
                _cQ116Flag = value;
                OnPropertyChanged(nameof(CQ116Flag));
            }
        }

        /// <summary>
        /// Keys must stay unique across the class. If two properties shared a key, FirstOrDefault
        /// would take whichever one reflection lists first, and .NET does not guarantee that order.
        /// </summary>
        [VirFlag("CQ117")]
        public bool CQ117Flag
        {
            get => _cQ117Flag;
            set
            {
                if (_cQ117Flag == value) return;
                _cQ117Flag = value;
                OnPropertyChanged(nameof(CQ117Flag));
            }
        }

    }
}
