// Stand-in for SqlSugar's mapping attributes (SqlSugar is not served by NuGet here).
using System;

namespace SqlSugar
{
    [AttributeUsage(AttributeTargets.Property)]
    public class SugarColumnAttribute : Attribute
    {
        public bool IsPrimaryKey { get; set; }

        public bool IsIdentity { get; set; }
    }

    public enum NavigateType
    {
        OneToMany
    }

    /// <summary>A navigation property, not a column: its child rows hold this row's key in the named column.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class NavigateAttribute : Attribute
    {
        public NavigateType NavigateType { get; }

        public string Name { get; }

        public NavigateAttribute(NavigateType navigateType, string name)
        {
            NavigateType = navigateType;
            Name = name;
        }
    }
}
