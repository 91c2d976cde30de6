/*
 * Describes one device parameter mapped to Modbus holding registers. Its value announces changes
 * through both PropertyChanged and ValueChanged, posted via UiThreadHelper. SetContext must
 * receive the UI synchronization context first; until then Post does nothing and no notification
 * is raised.
 */
using System;
using System.ComponentModel;

namespace JalmeZa.Core
{
    public class Parameter : INotifyPropertyChanged
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public ushort ModbusHoldingRegisterAddress { get; set; }
        public string DataType { get; set; }
        public bool IsReadOnly { get; set; }
        public int? MaxLength { get; set; }
        private object _value;

        public object Value
        {
            get => _value;
            set
            {
                // Equal values, including both null, raise no notification.
                if (!Equals(_value, value))
                {
                    _value = value;
                    OnPropertyChanged(nameof(Value));
                }
            }
        }

        public ushort GetRegisterCount()
        {
            // A string with MaxLength 5 needs Ceiling(5 / 2.0) = 3 registers, and a null MaxLength
            // gives 0. Any type other than float or string takes one register.
            return DataType switch
            {
                "float" => 2,
                "string" => (ushort)Math.Ceiling((MaxLength ?? 0) / 2.0),
                _ => 1
            };
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised with every PropertyChanged, since Value is the only property that notifies. Mono's
        /// data bindings follow a property only through its {Name}Changed event.
        /// </summary>
        public event EventHandler ValueChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Both events are queued on the stored context rather than raised inline, so handlers
            // run there and not on the setter's thread.
            UiThreadHelper.Post(() =>
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
                ValueChanged?.Invoke(this, EventArgs.Empty);
            });
        }
    }

    public static class UiThreadHelper
    {
        private static System.Threading.SynchronizationContext _uiContext;

        public static void SetContext(System.Threading.SynchronizationContext context)
        {
            _uiContext = context;
        }

        public static void Post(Action action)
        {
            _uiContext?.Post(_ => action(), null);
        }
    }
}
