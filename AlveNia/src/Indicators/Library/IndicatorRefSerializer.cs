/*
 * Serializes an indicator reference by name only; on deserialization the name is looked up in
 * IndicatorDictionary.Instance, and GetRealObject substitutes that registered indicator for this
 * wrapper.
 */
using System;
using System.Runtime.Serialization;
using System.Text;

namespace AlveNia.Indicators.Library
{
    [Serializable]
    class IndicatorRefSerializer : ISerializable, IObjectReference
    {
        private IIndicator m_Ind;

        public IndicatorRefSerializer(IIndicator s)
        {
            m_Ind = s;
        }

        protected IndicatorRefSerializer(SerializationInfo info, StreamingContext context)
        {
            String name = info.GetString("Name");
            // m_Ind is whatever the lookup returns for the stored name.
            m_Ind = IndicatorDictionary.Instance.GetIndicatorByName(name);
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", m_Ind.Name);
        }

        public Object GetRealObject(StreamingContext context)
        {
            return m_Ind;
        }
    }
}
