/*
 * ICustomTypeDescriptor that shows each key of a dictionary as its own property in a property
 * grid. The general descriptor methods pass true as noCustomTypeDesc to TypeDescriptor, which
 * reads the class's own metadata without calling back into this descriptor. GetProperties makes
 * one DictionaryPropertyDescriptor per key. GetPropertyOwner hands those descriptors the
 * dictionary instead of this adapter.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace Talrovel.Studio.Hydraulic.Erfassung.Model
{
    public class DictionaryPropertyGridAdapter : ICustomTypeDescriptor {
        private readonly IDictionary _dictionary;
        public DictionaryPropertyGridAdapter(IDictionary d) {
            _dictionary = d;
        }

        public string GetComponentName() {
            return TypeDescriptor.GetComponentName(this, true);
        }

        public EventDescriptor GetDefaultEvent() {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        public string GetClassName() {
            return TypeDescriptor.GetClassName(this, true);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes) {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        public TypeConverter GetConverter() {
            return TypeDescriptor.GetConverter(this, true);
        }

        public object GetPropertyOwner(PropertyDescriptor pd) {
            return _dictionary;
        }

        public AttributeCollection GetAttributes() {
            return TypeDescriptor.GetAttributes(this, true);
        }

        public object GetEditor(Type editorBaseType) {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public PropertyDescriptor GetDefaultProperty() {
            return null;
        }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
        {
            return ((ICustomTypeDescriptor)this).GetProperties(new Attribute[0]);
        }

        /// <summary>
        /// The attribute filter is ignored: every entry becomes a property, in the dictionary's
        /// enumeration order, and an empty dictionary gives an empty collection.
        /// </summary>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes) {
            var properties = new ArrayList();
            foreach (DictionaryEntry e in _dictionary) {
                properties.Add(new DictionaryPropertyDescriptor(_dictionary, e.Key));
            }

            var props = (PropertyDescriptor[])properties.ToArray(typeof(PropertyDescriptor));
            return new PropertyDescriptorCollection(props);
        }

        /// <summary>
        /// Empty text, so the collapsed row holding this adapter shows no value next to its name.
        /// </summary>
        public override string ToString() {
            return string.Empty;
        }
    }
}
