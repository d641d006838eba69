using System;
using System.Collections.Generic;
using AlveNia.CommonTypes;
using AlveNia.Symbols.UI;
using ReadWriteLib;


namespace AlveNia.Indicators.UI.IndicatorPalette
{
    /// <summary>
    /// The class implements a collection used for storing description(declaration)
    /// of IPItem order inside a container. I.e. theItemOrder is the collection
    /// that holds the information about the order in which IPItem's controls will be placed
    /// inside the container.
    /// </summary>
    public class IPItemContolsOrder : IEnumerable<IPItemControlDescriptor>, IReadWritable
    {
        /// <summary>
        /// Created lazily on first RW_Helper access.
        /// </summary>
        ReadWriteHelper m_RW;
        /// <summary>
        /// The collection of IPItemControlDescriptors - the information
        /// about the order of controls inside some container 
        /// </summary>
        List<IPItemControlDescriptor> m_descriptors;
        /// <summary>
        /// Cached instance shared by every caller of Default, so any change to its descriptor list
        /// would affect all of them.
        /// </summary>
        static IPItemContolsOrder m_default;

        // ==============================================================
        //                              Constructors

        /// <summary>
        /// Creates an empty IPItemContolsOrder collection.
        /// </summary>
        public IPItemContolsOrder() { m_descriptors = new List<IPItemControlDescriptor>(); }

        /// <summary>
        /// Creates the ItemOrder instance over a given collection
        /// of item controls description.  
        /// </summary>
        public IPItemContolsOrder(List<IPItemControlDescriptor> descriptors)
        {
            // The list is kept by reference, not copied, so later changes to it show through this
            // order.
            this.m_descriptors = descriptors;
        }


        // ==============================================================
        //                              Properties

        public IPItemControlDescriptor[] ItemOrder
        {
            // Returns a copy, so callers cannot reorder the stored descriptors.
            get { return m_descriptors.ToArray(); }
        }

        // ==============================================================
        //                              Readonly properties    
        public IPItemControlDescriptor this[int index]
        {
            get
            { 
                if (index < 0 || index > m_descriptors.Count - 1)
                    throw new ArgumentOutOfRangeException("index");
                return m_descriptors[index];
            }
        }

        /// <summary>
        /// Returns the readonly ItemOrder, a default description of control placement 
        /// inside an IPItem container: the order in which controls appear in the enum OrderableControl.
        /// </summary>
        public static IPItemContolsOrder Default
        {
            get
            {
                // The lazy init is not synchronized; two threads calling it at the same time could
                // each build their own instance.
                if (m_default == null)
                {
                    List<IPItemControlDescriptor> defaultDescriptors = new List<IPItemControlDescriptor>();
                    // Enum.GetValues gives the values sorted by their underlying number, which
                    // sets the default order.
                    foreach (OrderableControl controlID in Enum.GetValues(typeof(OrderableControl)))
                        defaultDescriptors.Add(new IPItemControlDescriptor(controlID));

                    m_default = new IPItemContolsOrder(defaultDescriptors);
                }
                return m_default;
            }
        }


        // =============================================================
        //                  IReadWritable members implementation

        public ReadWriteHelper RW_Helper
        {
            get
            {
                if (m_RW == null)
                    m_RW = new ReadWriteHelper( this );
                return m_RW;
            }
        }


        public RW_Version RW_Version
        {
            // Stays at 1 while the layout is "NumberOfDescriptors" followed by
            // "Descriptor0"..."DescriptorN-1".
            get { return new RW_Version(1); }
        }



        public void Read_v1(ReadWriter rw)
        {
            // Reading replaces any existing list instead of adding to it.
            m_descriptors = new List<IPItemControlDescriptor>();

            Int32 count = rw.ReadInt(@"NumberOfDescriptors");
            for (Int32 i = 0; i < count; i++)
            {
                IPItemControlDescriptor currentDescriptor = null;
                rw.Read<IPItemControlDescriptor>(@"Descriptor" + i, ref currentDescriptor);
                m_descriptors.Add(currentDescriptor);
            }
        }

        public void Write(ReadWriter rw)
        {
            rw.Write(@"NumberOfDescriptors", m_descriptors.Count);
            // The write order becomes the restored control order; the key indices must run from 0
            // with no gaps to match Read_v1.
            for (Int32 i = 0; i < m_descriptors.Count; i++)
            {
                IPItemControlDescriptor descriptor = m_descriptors[i];
                rw.Write(@"Descriptor" + i, descriptor);
            }
        }

        // =============================================================
        //                  IEnumerable members implementation

        public IEnumerator<IPItemControlDescriptor> GetEnumerator()
        {
            return m_descriptors.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return m_descriptors.GetEnumerator();
        }
    }
}
