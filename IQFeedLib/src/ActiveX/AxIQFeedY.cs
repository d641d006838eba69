/*
 * Wraps an ActiveX control in a Windows Forms AxHost so .NET code can call its properties and
 * methods and receive its events. AxHost's lifecycle calls AttachInterfaces to fetch the control's
 * dispatch interface into ocx, then CreateSink to register an event sink built around this
 * instance, and DetachSink to disconnect that sink. Every property and method forwards to ocx and
 * throws InvalidActiveXStateException while ocx is null, so calls must wait until the control has
 * been created. Each public event is fired by its own internal RaiseOn method. The file also
 * defines the single-string argument classes those events carry.
 */
namespace IQFeedLib.ActiveX
{
	using System;
	using System.Runtime.InteropServices;
	using System.ComponentModel;
	using System.Windows.Forms;

	[DefaultEvent("IQConnectStatus")]
	[AxHost.ClsidAttribute("{1B9733BD-52EB-475C-B9ED-5DE650FFE8A6}")]
	[DesignTimeVisible(true)]
	internal class AxIQFeedY : AxHost, IDisposable, IAxIQFeedY
	{
		/// <summary>
		/// The CLSID string passed to AxHost names the COM class to create, and it is the same
		/// value as the ClsidAttribute above.
		/// </summary>
		public AxIQFeedY() : base("1B9733BD-52EB-475C-B9ED-5DE650FFE8A6") {}
		
		/// <summary>
		/// Dispatch interface of the hosted control, set by AttachInterfaces. It is null until
		/// then, or stays null if the cast there failed, and every forwarding member checks it
		/// first.
		/// </summary>
		private IQFEEDYLib._DIQFeedY ocx;
		
		/// <summary>
		/// Forwards to the control's LoginID. The getter and the setter each throw
		/// InvalidActiveXStateException, naming the property and the access kind, while ocx is
		/// null. Hidden keeps the designer from writing the value into generated code.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[DispId(1)]
			public virtual String LoginID 
			{
			get 
				{
					if(this.ocx == null)
					{
						throw new AxHost.InvalidActiveXStateException("LoginID", ActiveXInvokeKind.PropertyGet);
					}
					return (string)this.ocx.LoginID; 
				}
			set 
				{
					if(this.ocx == null)
					{
						throw new AxHost.InvalidActiveXStateException("LoginID", ActiveXInvokeKind.PropertySet);
					}
					this.ocx.LoginID = value; 
				}
		}
		
		/// <summary>
		/// Same forwarding pattern as LoginID, for the control's Cookie property under dispatch ID
		/// 2. It is unrelated to the connection point cookie field below.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[DispId(2)]
			public virtual String Cookie 
			{
			get 
				{
					if(this.ocx == null)
					{
						throw new AxHost.InvalidActiveXStateException("Cookie", ActiveXInvokeKind.PropertyGet);
					}
					return (string)this.ocx.Cookie; 
				}
			set 
				{
					if(this.ocx == null)
					{
						throw new AxHost.InvalidActiveXStateException("Cookie", ActiveXInvokeKind.PropertySet);
					}
					this.ocx.Cookie = value; 
				}
		}

		/// <summary>
		/// Same forwarding pattern for ServiceCodes; the different attribute order has no effect.
		/// </summary>
		[DispId(3)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public virtual String ServiceCodes 
			{
			get 
				{
					if(this.ocx == null)
					{
						throw new AxHost.InvalidActiveXStateException("ServiceCodes", ActiveXInvokeKind.PropertyGet);
					}
					return (string)this.ocx.ServiceCodes; 
				}
			set 
				{
					if(this.ocx == null)
					{
						throw new AxHost.InvalidActiveXStateException("ServiceCodes", ActiveXInvokeKind.PropertySet);
					}
					this.ocx.ServiceCodes = value; 
				}
		}
			/// <summary>
			/// Each event starts null and is fired only by its RaiseOn method further down, which
			/// skips the call when no handler is attached.
			/// </summary>
			public event _DIQFeedYEvents_IQConnectStatusEventHandler IQConnectStatus;

			public event _DIQFeedYEvents_NewsMessageEventHandler NewsMessage;

			public event _DIQFeedYEvents_SystemMessageEventHandler SystemMessage;

			public event _DIQFeedYEvents_TimeStampMessageEventHandler TimeStampMessage;

			public event _DIQFeedYEvents_QuoteMessageEventHandler QuoteMessage;

			public event _DIQFeedYEvents_SummaryMessageEventHandler SummaryMessage;

			public event _DIQFeedYEvents_RegionalMessageEventHandler RegionalMessage;

			public event _DIQFeedYEvents_FundamentalMessageEventHandler FundamentalMessage;

			/// <summary>
			/// Each method below follows one pattern: while ocx is null it throws
			/// InvalidActiveXStateException with MethodInvoke; otherwise it calls the COM method of
			/// the same name and casts the result to bool. Arguments go by ref, so any change the
			/// control makes to a string is visible to the caller afterwards.
			/// </summary>
			public virtual bool RegisterClientApp(ref String strName, ref String strVersion, ref String strKey) 
		{
			if(this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("RegisterClientApp", ActiveXInvokeKind.MethodInvoke);
			}
			bool rc = (bool)this.ocx.RegisterClientApp(ref strName, ref strVersion, ref strKey);
			return rc;
		}

			public virtual bool RemoveClientApp() 
		{
			if(this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("RemoveClientApp", ActiveXInvokeKind.MethodInvoke);
			}
			bool rc = (bool)this.ocx.RemoveClientApp();
			return rc;
		}

			public virtual bool SetAutoLogin(ref String strLogin, ref String strPassword) 
		{
			if(this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetAutoLogin", ActiveXInvokeKind.MethodInvoke);
			}
			bool rc = (bool)this.ocx.SetAutoLogin(ref strLogin, ref strPassword);
			return rc;
		}

			public virtual bool ClearAutoLogin() 
		{
			if(this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ClearAutoLogin", ActiveXInvokeKind.MethodInvoke);
			}
			bool rc = (bool)this.ocx.ClearAutoLogin();
			return rc;
		}

			public virtual bool WatchSymbol(ref String strSymbol) 
		{
			if(this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("WatchSymbol", ActiveXInvokeKind.MethodInvoke);
			}
			bool rc = (bool)this.ocx.WatchSymbol(ref strSymbol);
			return rc;
		}

			public virtual bool WatchRegionals(ref String strSymbol) 
		{
			if(this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("WatchRegionals", ActiveXInvokeKind.MethodInvoke);
			}
			bool rc = (bool)this.ocx.WatchRegionals(ref strSymbol);
			return rc;
		}

			public virtual bool RemoveSymbol(ref String strSymbol) 
		{
			if(this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("RemoveSymbol", ActiveXInvokeKind.MethodInvoke);
			}
			bool rc = (bool)this.ocx.RemoveSymbol(ref strSymbol);
			return rc;
		}

			public virtual bool RemoveRegionals(ref String strSymbol) 
		{
			if(this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("RemoveRegionals", ActiveXInvokeKind.MethodInvoke);
			}
			bool rc = (bool)this.ocx.RemoveRegionals(ref strSymbol);
			return rc;
		}

			public virtual bool TurnOnNews() 
		{
			if(this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("TurnOnNews", ActiveXInvokeKind.MethodInvoke);
			}
			bool rc = (bool)this.ocx.TurnOnNews();
			return rc;
		}

			public virtual bool TurnOffNews() 
		{
			if(this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("TurnOffNews", ActiveXInvokeKind.MethodInvoke);
			}
			bool rc = (bool)this.ocx.TurnOffNews();
			return rc;
		}

			public virtual bool RequestEcho() 
		{
			if(this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("RequestEcho", ActiveXInvokeKind.MethodInvoke);
			}
			bool rc = (bool)this.ocx.RequestEcho();
			return rc;
		}

			/// <summary>
			/// Dispose also calls this, but only when ocx is set.
			/// </summary>
			public virtual bool RequestDisconnect() 
		{
			if(this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("RequestDisconnect", ActiveXInvokeKind.MethodInvoke);
			}
			bool rc = (bool)this.ocx.RequestDisconnect();
			return rc;
		}

			public virtual bool RequestReconnect() 
		{
			if(this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("RequestReconnect", ActiveXInvokeKind.MethodInvoke);
			}
			bool rc = (bool)this.ocx.RequestReconnect();
			return rc;
		}
		/// <summary>
		/// Sink object created in CreateSink and given this instance; it is kept in a field for the
		/// life of the connection.
		/// </summary>
		private AxIQFeedYEventMulticaster eventMulticaster;
		
		/// <summary>
		/// Connection point registration that DetachSink disconnects through; it stays null if
		/// CreateSink failed.
		/// </summary>
		private AxHost.ConnectionPointCookie cookie;
		
		/// <summary>
		/// AxHost calls this after AttachInterfaces, so ocx is already set. The cookie registers
		/// the multicaster as the sink for the _DIQFeedYEvents source interface. Any exception,
		/// including one caused by a null ocx, is caught, and in that case no sink is registered.
		/// </summary>
		protected override void CreateSink() 
		{
			try 
			{
				eventMulticaster = new AxIQFeedYEventMulticaster(this);
				cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(IQFEEDYLib._DIQFeedYEvents));
			}
			catch(Exception) 
			{
			}
		}
		
		/// <summary>
		/// Disconnecting ends event delivery from the control. If cookie is null because CreateSink
		/// failed, the resulting exception is caught here as well.
		/// </summary>
		protected override void DetachSink() 
		{
			try 
			{
				cookie.Disconnect();
			}
			catch(Exception) 
			{
			}
		}
		
		/// <summary>
		/// AxHost calls this once the COM object exists. GetOcx returns that object, and the cast
		/// selects the _DIQFeedY dispatch interface. If the cast throws, ocx stays null and every
		/// property and method then throws InvalidActiveXStateException.
		/// </summary>
		protected override void AttachInterfaces() 
			
		{
			try 
			{
				ocx = (IQFEEDYLib._DIQFeedY) GetOcx();
			}
			catch(Exception)
			{
			}
		}
		/// <summary>
		/// Passes sender and e through unchanged to the subscribers; with none subscribed, the call
		/// does nothing. The other RaiseOn methods below repeat this for their own events.
		/// </summary>
		internal void RaiseOnIQConnectStatus(object sender, _DIQFeedYEvents_IQConnectStatusEvent e)
		{
			if (IQConnectStatus != null) 
				IQConnectStatus(sender, e);
		}
		internal void RaiseOnNewsMessage(object sender, _DIQFeedYEvents_NewsMessageEvent e)
		{
			if (NewsMessage != null) 
				NewsMessage(sender, e);
		}
		internal void RaiseOnSystemMessage(object sender, _DIQFeedYEvents_SystemMessageEvent e)
		{
			if (SystemMessage != null) 
				SystemMessage(sender, e);
		}
		internal void RaiseOnTimeStampMessage(object sender, _DIQFeedYEvents_TimeStampMessageEvent e)
		{
			if (TimeStampMessage != null) 
				TimeStampMessage(sender, e);
		}
		internal void RaiseOnQuoteMessage(object sender, _DIQFeedYEvents_QuoteMessageEvent e)
		{
			if (QuoteMessage != null) 
				QuoteMessage(sender, e);
		}
		internal void RaiseOnSummaryMessage(object sender, _DIQFeedYEvents_SummaryMessageEvent e)
		{
			if (SummaryMessage != null) 
				SummaryMessage(sender, e);
		}
		internal void RaiseOnRegionalMessage(object sender, _DIQFeedYEvents_RegionalMessageEvent e)
		{
			if (RegionalMessage != null) 
				RegionalMessage(sender, e);
		}
		internal void RaiseOnFundamentalMessage(object sender, _DIQFeedYEvents_FundamentalMessageEvent e)
		{
			if (FundamentalMessage != null) 
				FundamentalMessage(sender, e);
		}

		#region IDisposable Members

		/// <summary>
		/// Disconnect is requested before the base releases the COM object, because afterwards ocx
		/// calls are no longer possible. If ocx is already null, the disconnect request is
		/// skipped and only the base is disposed.
		/// </summary>
		public void Dispose()
		{
			// This method hides Component.Dispose rather than overriding it, so it runs when
			// called through this type, IAxIQFeedY or IDisposable. A call through an AxHost or
			// Component reference reaches the base method directly and sends no disconnect
			// request.
			if(this.ocx != null)
				RequestDisconnect();
			base.Dispose( true );
		}

		#endregion
	}

	#region Event Argument Classes
	/// <summary>
	/// Each argument class carries one string in a public field set by its constructor. Handlers
	/// may read or overwrite that field, and nothing here parses it.
	/// </summary>
	public class _DIQFeedYEvents_IQConnectStatusEvent
	{
		public string strStatus;
		
		public _DIQFeedYEvents_IQConnectStatusEvent(string strStatus)
		{
			this.strStatus = strStatus;
		}
	}

	public class _DIQFeedYEvents_NewsMessageEvent
	{
		public string strNewsData;
		
		public _DIQFeedYEvents_NewsMessageEvent(string strNewsData)
		{
			this.strNewsData = strNewsData;
		}
	}

	public class _DIQFeedYEvents_SystemMessageEvent
	{
		public string strSystemData;
		
		public _DIQFeedYEvents_SystemMessageEvent(string strSystemData)
		{
			this.strSystemData = strSystemData;
		}
	}

	public class _DIQFeedYEvents_TimeStampMessageEvent
	{
		public string strTimeStampData;
		
		public _DIQFeedYEvents_TimeStampMessageEvent(string strTimeStampData)
		{
			this.strTimeStampData = strTimeStampData;
		}
	}

	public class _DIQFeedYEvents_QuoteMessageEvent
	{
		public string strQuoteData;
		
		public _DIQFeedYEvents_QuoteMessageEvent(string strQuoteData)
		{
			this.strQuoteData = strQuoteData;
		}
	}

	public class _DIQFeedYEvents_SummaryMessageEvent
	{
		public string strSummaryData;
		
		public _DIQFeedYEvents_SummaryMessageEvent(string strSummaryData)
		{
			this.strSummaryData = strSummaryData;
		}
	}

	public class _DIQFeedYEvents_RegionalMessageEvent
	{
		public string strRegionalData;
		
		public _DIQFeedYEvents_RegionalMessageEvent(string strRegionalData)
		{
			this.strRegionalData = strRegionalData;
		}
	}

	public class _DIQFeedYEvents_FundamentalMessageEvent
	{
		public string strFundamentalData;
		
		public _DIQFeedYEvents_FundamentalMessageEvent(string strFundamentalData)
		{
			this.strFundamentalData = strFundamentalData;
		}
	}

	#endregion
}
