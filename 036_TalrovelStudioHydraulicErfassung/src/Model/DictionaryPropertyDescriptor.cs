using System;
using System.Collections;
using System.ComponentModel;

namespace Talrovel.Studio.Hydraulic.Erfassung.Model
{
    /// <summary>
    /// One dictionary entry as a grid property: its key is the name, and it reads and writes the
    /// dictionary's value for that key.
    /// </summary>
    public class DictionaryPropertyDescriptor : PropertyDescriptor {
        private readonly IDictionary _dictionary;
        private readonly object _key;

        internal DictionaryPropertyDescriptor(IDictionary d, object key)
            : base(key.ToString(), null) {
            _dictionary = d;
            _key = key;
        }

        public override Type PropertyType => _dictionary[_key]?.GetType() ?? typeof(object);

        public override void SetValue(object component, object value) {
            _dictionary[_key] = value;
        }

        public override object GetValue(object component) {
            return _dictionary[_key];
        }

        public override bool IsReadOnly => false;

        public override Type ComponentType => null;

        public override bool CanResetValue(object component) {
            return false;
        }

        public override void ResetValue(object component) {
        }

        public override bool ShouldSerializeValue(object component) {
            return false;
        }
    }
}
