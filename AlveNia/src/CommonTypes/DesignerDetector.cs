using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;

namespace AlveNia.CommonTypes
{
	/// <summary>
	/// Provides the ability to detect if a component is in design mode
	///	by examining whether the site's parent is an IDesignerHost object
	///	<para>
	///	It is used as a workaround for the 
	///	<see cref="IComponent.Site">Component.Site.DesignMode</see> which
	///	can prove to be quite unreliable.
	///	</para>
	/// </summary>
	public sealed class DesignerDetector
	{
		private static readonly Type sm_Interface_Match =
			typeof(IDesignerHost);

		/// <summary>
		/// The first frames belong to this method and its immediate callers, so they are skipped.
		/// Moving this call deeper in a helper chain shifts which frames are inspected.
		/// </summary>
		private const int START_FRAME = 4;
		
		/// <summary>
		/// Detects whether a component is in design mode.
		/// </summary>
		/// <param name="component">
		/// The component to be checked.
		/// </param>
		/// <returns>
		/// True if the component is in design mode. Otherwise, false.
		/// </returns>
		public static bool IsComponentInDesignMode(IComponent component)
		{
			// If the VS designer doesn't lie, return the truth.
			if (component.Site != null)
			{
				// When a site exists its answer is final, and the stack is not searched.
				return component.Site.DesignMode;
			}
			
			// If it lies, we need to figure it out the hard way.
			StackTrace p_Stack = new StackTrace();
			
			// loop through the frames, beginning on frame START_FRAME,
			// and return true if we find a designer host frame.
			for (int i = START_FRAME; i < p_Stack.FrameCount - 1; i++)
			{
				Type p_Type = p_Stack.GetFrame(i).GetMethod().DeclaringType;
				// Any method declared on a type that implements IDesignerHost counts as proof of
				// design mode.
				if (sm_Interface_Match.IsAssignableFrom(p_Type))
				{
					return true;
				}
			}

			// if we don't find the interface on one of those
			//	frames, we are not in design mode.
			return false;
		}
		
		/// <summary>
		/// Marked private as there is no reason to instance this class.
		/// </summary>
		private DesignerDetector() {}
	}
} // end of namespace
