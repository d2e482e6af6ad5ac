/*
 * A bindable id, value, label and data type. Its auto-properties raise no change notifications.
 */
using Prism.Mvvm;

namespace MeldeNo.Models
{
    public class Data : BindableBase
    {
        public int Id { get; set; }
        public string Value { get; set; }
        public string ValueLabel { get; set; }
        public DataType DataType { get; set; }
    }
}
