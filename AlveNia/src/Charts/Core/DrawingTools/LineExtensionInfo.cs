/*
 * Holds two flags that say whether a line is extended backward and forward, defaulting to forward
 * only. The flags are saved through a read/write helper that binds Write and Read_v1 on first use.
 */
using ReadWriteLib;

namespace AlveNia.Charts.Core.DrawingTools
{
    class LineExtensionInfo : IReadWritable
    {
        #region Construction
        public LineExtensionInfo()
        {
            bExtendBackward = false;
            bExtendForward = true;
        }

        public LineExtensionInfo(bool extendBack, bool extendFwd)
        {
            bExtendBackward = extendBack;
            bExtendForward = extendFwd;
        }
        #endregion

        #region Data Members
        public	bool bExtendBackward;
        public	bool bExtendForward;
        #endregion

        #region IReadWritable Members
        public ReadWriteHelper RW_Helper
        {
            get 
            {
                if (m_RW == null)
                {
                    m_RW = new ReadWriteHelper(
                        new WriteDelegate(Write),
                        new ReadDelegate(Read_v1)
                        );
                }
                return m_RW;
            }
        }
        //--------------------------------------
        ReadWriteHelper m_RW = null;
        //--------------------------------------
        public RW_Version RW_Version
        {
            get { return new RW_Version(1); }
        }
        //--------------------------------------
        public void Read_v1( ReadWriter rw )  
        {
            // These keys must match the ones in Write exactly, spelling included, or stored values
            // are not found.
            rw.Read( "EntendForward", ref bExtendForward );
            rw.Read( "EntendBackward", ref bExtendBackward ); 
        }
        //--------------------------------------
        public void Write( ReadWriter rw )  
        {
            rw.Write( "EntendForward", bExtendForward );
            rw.Write( "EntendBackward", bExtendBackward ); 
        }
        #endregion

    }
}
