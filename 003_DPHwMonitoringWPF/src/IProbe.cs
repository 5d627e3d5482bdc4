/*
 * Describes a selectable, named probe reading with a unit and validity flag that raises
 * property-change notifications.
 */
using System.ComponentModel;

namespace DPHwMonitoringWPF {
    public interface IProbe: INotifyPropertyChanged {
        bool Valid { get; }
        string Name { get; }
        object Value { get; }
        string Unit { get; }
        bool Selected { get; set; }
    }
}
