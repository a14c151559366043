/*
 * Marks a module class or a view-model class with menu data. App.BuildMenu reads Header and
 * IconCode to build each item, matches a child's Title against its parent's Header, and opens the
 * child's TargetView when the item is clicked.
 */
namespace Application.Share.Attributes
{
    /// <summary>
    /// 菜单项：父项为模块，子项为Title等于父项Header的视图模型，点击时打开TargetView
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class MenuItemAttribute : Attribute
    {
        public string Header { get; set; }

        public string IconCode { get; set; }

        public bool IsParent { get; set; }

        public bool IsProject { get; set; }

        /// <summary>
        /// Compared with the parent's untranslated Header, so both must hold the same source text.
        /// </summary>
        public string Title { get; set; }

        public string TargetView { get; set; }
    }
}
