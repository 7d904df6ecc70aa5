using System.ComponentModel;
using System.Net.NetworkInformation;
using Curse.Logging;

namespace Ext.Auth.Map
{
    public interface INotifyPropertyChanged {
      event PropertyChangedEventHandler PropertyChanged;
    } 
}
