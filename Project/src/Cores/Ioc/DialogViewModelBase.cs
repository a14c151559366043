/*
 * Base for dialog view models. The title is the translated Header of the concrete class's
 * [MenuItem], closing is always allowed, and the close hook does nothing unless a subclass
 * overrides it.
 */
using Application.Share.Attributes;
using CommunityToolkit.Mvvm.ComponentModel;
using Prism.Services.Dialogs;
using System.Reflection;

namespace Cores.Ioc
{
    /// <summary>
    /// 对话框视图模型基类，标题取自菜单项的Header
    /// </summary>
    public abstract class DialogViewModelBase : ObservableObject, IDialogAware
    {
        /// <summary>
        /// GetType reads the attribute of the runtime subclass, not of this base, so each dialog
        /// shows its own menu text.
        /// </summary>
        public virtual string Title => PrismProvider.LanguageManager[GetType().GetCustomAttribute<MenuItemAttribute>()?.Header ?? string.Empty];

        public virtual bool CanCloseDialog() => true;

        public virtual void OnDialogClosed()
        {
        }
    }
}
