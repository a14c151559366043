/*
 * Holds the live virtual number and a presence flag for each of four positions, keyed by attribute
 * text rather than by property name. Each string property carries a VirDescriptionAttribute and
 * each bool a VirFlagAttribute with the same key, and FlowLineViewModel pairs the two by that key
 * when a node event arrives. The almetra module reads the VirDescription keys of this type into
 * VirRecordNames.Names when it is constructed. Setters notify only on a real change, comparing
 * strings ordinally.
 */
using Application.Share.Attributes;
using Application.Share.Models;
using System;

namespace Project.almetra.Models
{
    /// <summary>
    /// 虚拟号记录
    /// </summary>

    public class VirRecordModel : BaseModel
    {
        
        private string mw3200Vir;
        /// <summary>
        /// This key must equal the VirFlag key on MW3200Flag; FlowLineViewModel skips an incoming
        /// name unless both a VirDescription and a VirFlag property carry it.
        /// </summary>
        [VirDescriptionAttribute("MW3200")]
        public string MW3200Vir { get => mw3200Vir; set { if (string.Equals(mw3200Vir, value, StringComparison.Ordinal)) { return; } mw3200Vir = value; OnPropertyChanged(nameof(MW3200Vir)); } }

        
        private string mw3202Vir;
        [VirDescriptionAttribute("MW3202")]
        public string MW3202Vir { get => mw3202Vir; set { if (string.Equals(mw3202Vir, value, StringComparison.Ordinal)) { return; } mw3202Vir = value; OnPropertyChanged(nameof(MW3202Vir)); } }

        
        private string mw3204Vir;
        [VirDescriptionAttribute("MW3204")]
        public string MW3204Vir { get => mw3204Vir; set { if (string.Equals(mw3204Vir, value, StringComparison.Ordinal)) { return; } mw3204Vir = value; OnPropertyChanged(nameof(MW3204Vir)); } }

        
        private string mw3206Vir;
        [VirDescriptionAttribute("MW3206")]
        public string MW3206Vir { get => mw3206Vir; set { if (string.Equals(mw3206Vir, value, StringComparison.Ordinal)) { return; } mw3206Vir = value; OnPropertyChanged(nameof(MW3206Vir)); } }


        /// <summary>
        /// Set to false when an incoming virtual id is 0 and to true when a nonzero id is written;
        /// the matching id string keeps its last nonzero value.
        /// </summary>
        private bool mw3200Flag;
        [VirFlagAttribute("MW3200")]
        public bool MW3200Flag { get => mw3200Flag; set { if (mw3200Flag == value) { return; } mw3200Flag = value; OnPropertyChanged(nameof(MW3200Flag)); } }


        private bool mw3202Flag;
        /// <summary>
        /// In C#, VirFlag and VirFlagAttribute name the same attribute class, so this property is
        /// found by the same reflection lookup as the other flags.
        /// </summary>
        [VirFlag("MW3202")]
        public bool MW3202Flag { get => mw3202Flag; set { if (mw3202Flag == value) { return; } mw3202Flag = value; OnPropertyChanged(nameof(MW3202Flag)); } }


        private bool mw3204Flag;
        [VirFlagAttribute("MW3204")]
        public bool MW3204Flag { get => mw3204Flag; set { if (mw3204Flag == value) { return; } mw3204Flag = value; OnPropertyChanged(nameof(MW3204Flag)); } }


        private bool mw3206Flag;
        [VirFlagAttribute("MW3206")]
        public bool MW3206Flag { get => mw3206Flag; set { if (mw3206Flag == value) { return; } mw3206Flag = value; OnPropertyChanged(nameof(MW3206Flag)); } }
    }
}
