#region Using directives


#endregion

namespace AlveNia.Charts.Core
{
    /// <summary>
    /// Class that describes a base hit test result
    /// </summary>
    public class HitTestResult
    {}

    /// <summary>
    /// Class that describes a drawing tool hit test result.
    /// </summary>
    public class DrawingToolHTR : HitTestResult
    {
        /// <summary>
        /// Whether the hit landed on one of the tool's resize points.
        /// </summary>
        protected	bool m_ResizePointHit = false;
		/// <summary>
		/// Index of the resize point that was hit; -1 by default.
		/// </summary>
		protected	int	 m_ResizePointNumber = -1;

        public DrawingToolHTR( bool rpHit, int rpNum )
        {
            m_ResizePointHit = rpHit;
            m_ResizePointNumber = rpNum;
        }

		public bool ResizePointHit
		{
			get { return m_ResizePointHit; } 
			set { m_ResizePointHit = value; }
		}

		public int ResizePointNumber
		{
			get { return m_ResizePointNumber; }
			set { m_ResizePointNumber = value; }
		}
    }

}
