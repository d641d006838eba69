/*
 * Holds an ordered list of time frames, filled by the constructors in argument order, plus a
 * symbol name. ToString renders the list as short names joined by " -> ". Custom serialization
 * writes and reads only the list, under the key "Time Frames".
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Runtime.Serialization;

using AlveNia.Symbols;

[Serializable]
class MountainConfig : ISerializable
{
    List<TimeFrame> m_TimeFrames = new List<TimeFrame>();
    string m_SymbolName = String.Empty;

    public MountainConfig(TimeFrame tf1, TimeFrame tf2, TimeFrame tf3)
    {
        m_TimeFrames.Add(tf1);
        m_TimeFrames.Add(tf2);
        m_TimeFrames.Add(tf3);
    }

    public MountainConfig(TimeFrame tf1, TimeFrame tf2, TimeFrame tf3, TimeFrame tf4)
    {
        m_TimeFrames.Add(tf1);
        m_TimeFrames.Add(tf2);
        m_TimeFrames.Add(tf3);
        m_TimeFrames.Add(tf4);
    }

    public MountainConfig(TimeFrame tf1, TimeFrame tf2, TimeFrame tf3, 
        TimeFrame tf4, TimeFrame tf5)
    {
        m_TimeFrames.Add(tf1);
        m_TimeFrames.Add(tf2);
        m_TimeFrames.Add(tf3);
        m_TimeFrames.Add(tf4);
        m_TimeFrames.Add(tf5);
    }

    public MountainConfig(TimeFrame[] tfArr)
    {
        // An empty array leaves the list empty, and ToString then has nothing to append.
        foreach(TimeFrame tf in tfArr) m_TimeFrames.Add(tf);
    }

    public List<TimeFrame> TimeFrames { get { return m_TimeFrames; } }

    public string SymbolName
    {
        set { m_SymbolName = value; }
        get { return m_SymbolName; }
    }

    public override string ToString()
    {
        StringBuilder text = new StringBuilder();

        foreach(TimeFrame tf in m_TimeFrames)
        {
        	// The separator goes only before the second and later names, so frames with short
        	// names A, B and C give "A -> B -> C".
        	if(text.Length > 0) text.Append(" -> ");
            text.Append(tf.ShortName());
        }
        return text.ToString();
    }

    #region ISerializable Members

    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        // SymbolName is not written, so a deserialized instance keeps the field-initializer value
        // rather than the saved name.
        info.AddValue("Time Frames", m_TimeFrames);
    }

    protected MountainConfig(SerializationInfo info, StreamingContext context)
    {
        // Field initializers run before this constructor body, so the list they create is replaced
        // by the deserialized one.
        m_TimeFrames = (List<TimeFrame>)info.GetValue("Time Frames", typeof(List<TimeFrame>));
    }
    #endregion
}
