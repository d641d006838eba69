/*
 * Holds one shared application state that switches between normal use and waiting for a chart
 * point. A caller switches modes with ReqSelectChartPoint, and other code checks
 * IsSelectChartPointMode. When a point is picked, Raise_ChartPointSelected passes it to the
 * subscribers of ChartPointSelected.
 */
using System;
using AlveNia.Charts.Core;
using AlveNia.CommonTypes;

namespace AlveNia.Main
{
    public class AppManager
    {
        public enum Mode
        {
            Normal,
            SelectChartPoint
        }
        /// <summary>
        /// This starts as Normal, the enum's zero value, until ReqSelectChartPoint sets it.
        /// </summary>
        private Mode m_Mode;
        private static AppManager m_Instance = null;
        public class ChartPointSelected_Args:EventArgs
        {
            public ChartPoint Point= null; 
            public ChartPointSelected_Args(ChartPoint pt)
            {
                Point = pt;
            }
        }
        public delegate void ChartPointSelected_Handler(Object Sender, ChartPointSelected_Args args);
        public event ChartPointSelected_Handler ChartPointSelected; 
        public void Raise_ChartPointSelected(ChartPointSelected_Args args)
        {
            // The null check skips raising the event when there are no subscribers. Handlers get
            // this AppManager as the sender.
            if (ChartPointSelected != null) ChartPointSelected(this, args); 
        }
        public void ReqSelectChartPoint()
        {
            m_Mode = Mode.SelectChartPoint; 
        }
        private AppManager()
        {
            
        }
        public static AppManager Instance 
        {
            get 
            {
                if (m_Instance == null) m_Instance = new AppManager();
                return m_Instance; 
            }            
        }        
        public bool IsSelectChartPointMode
        {
            get
            {
                return m_Mode == Mode.SelectChartPoint;
            }
        }        
    }
}
