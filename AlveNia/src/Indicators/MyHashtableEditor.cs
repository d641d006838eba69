/*
 * Exposes each entry of a FormalParameters dictionary as an editable property in a property grid.
 * The converter builds one descriptor per entry, named by the key and typed by the value's runtime
 * type. Each descriptor then reads and writes the dictionary under that name.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace AlveNia.Indicators {
	public class MyHashtableConverter : TypeConverter {

        public override bool GetPropertiesSupported(ITypeDescriptorContext context) {
			return true;
		}

			public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, Object value, Attribute[] attributes) {
				FormalParameters pars = value as FormalParameters;
				PropertyDescriptor[] properties = new PropertyDescriptor[pars.Count];
				IDictionaryEnumerator enumerator=pars.GetEnumerator();
				
				int i=0;
				while (enumerator.MoveNext()) {				
					properties[i++]=new MyPropertyDescriptor(enumerator.Key.ToString(),enumerator.Value.GetType());
				}
				PropertyDescriptorCollection coll = new PropertyDescriptorCollection(properties);
				return coll;

			}
	}

	public class MyPropertyDescriptor:PropertyDescriptor{
	private Type m_Type;	

		public MyPropertyDescriptor(string name,Type t):base(name,null){
			m_Type=t;
	   }

		/// <summary>
		/// Reset is unsupported and values are never marked for serialization, so a designer
		/// neither resets nor persists these entries.
		/// </summary>
		public override bool CanResetValue(object component) {
			return false;
		}

		public override Type ComponentType {
			get { return typeof(FormalParameters); }
		}

		/// <summary>
		/// The component must be a FormalParameters; the lookup uses the descriptor name, which is
		/// the entry key.
		/// </summary>
		public override object GetValue(object component) {
			FormalParameters pars = component as FormalParameters;
			return pars[Name];
		}

		public override bool IsReadOnly {
			get { return false; }
		}

		public override Type PropertyType {
			get { return m_Type; }
		}

		public override void ResetValue(object component) {}

		public override void SetValue(object component, object value) {
			FormalParameters pars = component as FormalParameters;
			pars[Name] = value;
		}

		public override bool ShouldSerializeValue(object component) {
			return false;
		}
	}
}
