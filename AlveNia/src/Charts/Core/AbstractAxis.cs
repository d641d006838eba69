/*
 * Serves as a base for a chart axis: subclasses map between pixels and axis coordinates, and this
 * class holds the total and visible ranges plus the drawing objects attached to the axis.
 * Connecting an object adds it and raises ObjectConnected. Disconnecting removes it, raises
 * ObjectDisconnected, and raises NoConnectedObjects once the list is empty. VisibleRangeChanged is
 * raised only by calling Raise_VisibleRangeChanged, not by the VisibleRange setter.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

namespace AlveNia.Charts.Core
{
	#region AbstractAxis implementation

	/// <summary>
	/// Описывает оси
	/// </summary>
	public abstract class AbstractAxis
	{
        public class Range : ICloneable
        {
            public double Min;
            public double Max;

            public double Width
            {
                // Not clamped: Min 5 and Max 3 give -2.
                get { return Max- Min; }
            }
            
            public Range(double min, double max)
            {
                Min = min;
                Max = max;
            }

            /// <summary>
            /// Uses -1,-1 as a sentinel and builds a new instance on every call; IsEmpty tests
            /// exactly that pair, so a genuine range from -1 to -1 also reads as empty.
            /// </summary>
            static public Range Empty { get { return new Range(-1, -1); } }
            
            public bool IsEmpty 
            { 
                get
                {
                    return ((Min == -1) && (Max == -1));
                }
            }

            public object Clone()
            {
                Range rng = new Range(this.Min, this.Max);
                return rng;
            }
        }

		protected Range m_TotalRange = new Range(0, 0);
		/// <summary>
		/// Starts as the empty sentinel, whereas the total range starts at 0..0, which IsEmpty does
		/// not treat as empty.
		/// </summary>
		protected Range m_VisibleRange = new Range(-1, -1);
		protected List<DrawingObject> m_DrawingObjects = new List<DrawingObject>();

		protected AbstractAxis()
		{
		}

		/// <summary>
		/// Переводит оконные координаты в синтетические
		/// </summary>
		/// <param name="x"></param>
		/// <param name="drawRect"></param>
		/// <returns></returns>
		abstract public double Pixels_To_Coord( int x, Rectangle drawRect );

		/// <summary>
		/// Переводит синтетические координаты в оконные
		/// </summary>
		/// <param name="coord"></param>
		/// <param name="drawRect"></param>
		/// <returns></returns>
		abstract public int Coord_To_Pixels( double coord, Rectangle drawRect );

		/// <summary>
		/// Вызывается, когда что-то добавляется или удаляется с оси
		/// </summary>
		public event EventHandler ObjectConnected;
		public event EventHandler ObjectDisconnected;
		public event EventHandler NoConnectedObjects;

		public virtual void Raise_ObjectConnected()
		{
			if( ObjectConnected != null ) ObjectConnected( this, EventArgs.Empty );
		}

		public virtual void Raise_ObjectDisconnected()
		{
			if( ObjectDisconnected != null ) ObjectDisconnected( this, EventArgs.Empty );
		}

		public virtual void Raise_NoConnectedObjects()
		{
			if( NoConnectedObjects != null ) NoConnectedObjects( this, EventArgs.Empty );
		}

		public event EventHandler VisibleRangeChanged;
		public virtual void Raise_VisibleRangeChanged()
		{
			if( VisibleRangeChanged != null )
				VisibleRangeChanged( this, EventArgs.Empty );
		}

		/// <summary>
		/// Диапазон видимых значений
		/// </summary>
        public Range VisibleRange
		{
			get { return m_VisibleRange; }
			// Stores the reference as given, and Range fields are public, so a caller that keeps
			// the instance can change this axis's range; use Clone for a separate copy.
			set { m_VisibleRange = value; }
		}

		/// <summary>
		/// Возвращает общий диапазон.
		/// </summary>
        public Range TotalRange
		{
            get { return m_TotalRange; }
			set { m_TotalRange = value; }
		}

		/// <summary>
		/// Возвращает фигуры, привязанные к данной оси
		/// </summary>
		public DrawingObject[] DrawingObjects
		{
			// Returns a new array, so changing it leaves the axis's list unchanged.
			get { return m_DrawingObjects.ToArray(); }
		}

		public virtual void ConnectDrawingObject( DrawingObject item )
		{
			// Duplicates are allowed, so an object connected twice needs two disconnects to leave
			// the list.
			m_DrawingObjects.Add( item );
			Raise_ObjectConnected();
		}

		public virtual bool DisconnectDrawingObject( DrawingObject item )
		{
			int ind = m_DrawingObjects.IndexOf( item );
			// When the item is not in the list, this yields false and no event is raised.
			bool bRes = ind >= 0 && m_DrawingObjects.Remove(m_DrawingObjects[ ind ]) ;

            if (bRes)
            {
                Raise_ObjectDisconnected();

                if (m_DrawingObjects.Count == 0)
                    Raise_NoConnectedObjects();
            }

            return bRes;
		}
	}
	#endregion AbstractAxis implementation
}
