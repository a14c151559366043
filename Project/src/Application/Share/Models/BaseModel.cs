/*
 * Observable base for models, giving each one an integer Id that raises PropertyChanged only when
 * the value actually changes.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace Application.Share.Models
{
    /// <summary>
    /// 模型基类
    /// </summary>
    public class BaseModel : ObservableObject
    {
        private int _Id = 0;
        public int Id
        {
            get => _Id;
            set
            {
                // Returning early on an equal value keeps bindings from refreshing for no change.
                if (_Id == value) return;
                _Id = value;
                OnPropertyChanged(nameof(Id));
            }
        }
    }
}
