/*
 * Wraps a native GameKit turn-based event handler behind a uuid string. Constructors either adopt
 * an existing uuid or allocate a native instance, and each call crosses into native code through
 * an extern entry point that is given this object's Uuid. Uuids coming back are turned into
 * managed proxies by _ObjectCache._Create, so the shared instance and its delegate are reached as
 * objects rather than raw strings.
 */
using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
using _Diag = System.Diagnostics;

namespace TELREVIK.iOS.Native.GameKit
{
	public class GKTurnBasedEventHandler : TELREVIK.iOS.Native.Foundation.NSObject
	{
////////////////////////////////////////////////////////////////////////////////
// Externs
////////////////////////////////////////////////////////////////////////////////
#region Externs
		[DllImport("__Internal", EntryPoint="UP_GKTurnBasedEventHandler_sharedTurnBasedEventHandler")]
		protected extern static string UP_GKTurnBasedEventHandler_sharedTurnBasedEventHandler();

		[DllImport("__Internal", EntryPoint="UP_GKTurnBasedEventHandler_get_delegate")]
		protected extern static string UP_GKTurnBasedEventHandler_get_delegate(string objUuid);

		[DllImport("__Internal", EntryPoint="UP_GKTurnBasedEventHandler_set_delegate")]
		protected extern static void UP_GKTurnBasedEventHandler_set_delegate(string objUuid, string value);
#endregion Externs


////////////////////////////////////////////////////////////////////////////////
// Init/dealloc/etc.
////////////////////////////////////////////////////////////////////////////////
#region Init/Dealloc
		public GKTurnBasedEventHandler(_IosBaseClass._NewHelper helper)
			:
			base(helper)
		{
		}
		
		public GKTurnBasedEventHandler(_IosBaseClass._NewHelper helper, string uuid)
			:
			base(helper)
		{
			// Adopts a native object that already exists under the given uuid; nothing native is
			// allocated here.
			_Init("GKTurnBasedEventHandler", uuid);
		}
		
		public GKTurnBasedEventHandler()
			:
			base(_IosBaseClass._newHelper)
		{
			// Allocates a fresh native instance by class name; a null or empty uuid leaves this
			// proxy with no uuid instead of calling _Init.
			string nativeUuid = UP_NSObject_alloc_init("GKTurnBasedEventHandler");

			if (nativeUuid != null
				&&
				nativeUuid.Length > 0
			)
			{
				_Init("GKTurnBasedEventHandler", nativeUuid);
			}
			else
			{
				this._uuid = null;
			}
		}
		
		static GKTurnBasedEventHandler()
		{
			// The field is read only so that _GameKitInit's static state is initialized before
			// this type is used; the branch body is empty.
			if (_GameKitInit._initialized)
			{
			}
		}
		
		public static new bool InstancesRespondToSelector(string selectorName)
		{
			return UP_NSObject_instancesRespondToSelector("GKTurnBasedEventHandler", selectorName);
		}
		
		/// <summary>
		/// Returns whether there's a native class that corresponds to this proxy.
		/// </summary>
		public static new bool ClassExists
		{
			get
			{
				// The native class counts as present when its instances respond to "init".
				return InstancesRespondToSelector("init");
			}
		}
#endregion Init/Dealloc


////////////////////////////////////////////////////////////////////////////////
// Class and instance methods
////////////////////////////////////////////////////////////////////////////////
#region Class and Instance Methods
		public static GKTurnBasedEventHandler SharedTurnBasedEventHandler()
		{
			string _result_uuid = UP_GKTurnBasedEventHandler_sharedTurnBasedEventHandler();


			// The "as" cast yields null if the object created for the returned uuid is not a
			// GKTurnBasedEventHandler.
			return _ObjectCache._Create(typeof(GKTurnBasedEventHandler), _result_uuid) as GKTurnBasedEventHandler;
		}

#endregion Class and Instance Methods


////////////////////////////////////////////////////////////////////////////////
// Properties
////////////////////////////////////////////////////////////////////////////////
#region Properties
		public virtual GKTurnBasedEventHandlerDelegate Delegate
		{
			get
			{
				string _result_uuid = UP_GKTurnBasedEventHandler_get_delegate(Uuid);


				return _ObjectCache._Create(typeof(GKTurnBasedEventHandlerDelegate), _result_uuid) as GKTurnBasedEventHandlerDelegate;
			}
			set
			{
				// A null delegate is sent as an empty string rather than null, so the native
				// setter always receives a string.
				UP_GKTurnBasedEventHandler_set_delegate(Uuid, value == null ? "" : value.Uuid);
			}
		}
#endregion Properties
	}
}
