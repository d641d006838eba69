/*
 * Wraps one OrderableControl value as a readable and writable element of a control order list,
 * stored under a single enum field named ControlID in record version 1. Equality and hash code
 * both depend only on that value, so two descriptors for the same control count as equal in lists
 * and hashed collections.
 */
using ReadWriteLib;

using AlveNia.CommonTypes;
using AlveNia.Symbols.UI;

namespace AlveNia.Indicators.UI.IndicatorPalette
{
    public class IPItemControlDescriptor : IReadWritable
    {
        ReadWriteHelper m_RW;

        // ========================================================
        //                          Constructors

        public IPItemControlDescriptor() { }

        /// <summary>
        /// The parameterless constructor leaves m_controlID at the enum's zero value until Read_v1
        /// or the setter replaces it.
        /// </summary>
        public IPItemControlDescriptor(OrderableControl controlID)
        {
            m_controlID = controlID;
        }



        // ========================================================
        //                         Properties

        public OrderableControl ControlID
        {
            get { return m_controlID; }
            set { m_controlID = value; }
        }
        private OrderableControl m_controlID;


        public override string ToString()
        {
            return AlveNia.Symbols.UI.EnumTools.GetName(m_controlID);
        }


        public override bool Equals(object obj)
        {
            IPItemControlDescriptor descriptor = obj as IPItemControlDescriptor;
            if (descriptor == null)
                return false;

            // Only the control ID is compared; the other object must be an IPItemControlDescriptor
            // or a subclass.
            return this.m_controlID == descriptor.m_controlID;
        }

        public override int GetHashCode()
        {
            return m_controlID.GetHashCode();
        }

        // ========================================================
        //                  IReadWritable members

        public ReadWriteHelper RW_Helper
        {
            get
            {
                // Created lazily, once per instance.
                if (m_RW == null)
                    m_RW = new ReadWriteHelper( this );
                return m_RW;
            }
        }

        public RW_Version RW_Version
        {
            get { return new RW_Version(1); }
        }



        public void Read_v1(ReadWriter rw)
        {
            // Casting to the enum does not check the stored value, so an undefined number is kept
            // as it is.
            m_controlID = (OrderableControl)rw.ReadEnum(@"ControlID");
        }

        public void Write(ReadWriter rw)
        {
            rw.WriteEnum(@"ControlID", this.m_controlID);
        }

    }
}
