/*
 * Lets subclasses answer native voice chat client calls: _InitImplementedMethods wraps each method
 * in a delegate, keeps it in a _ref field and assigns it to a setter-only property, which stores
 * it in _CallbackCache and passes the key with Uuid to a native setter. ParticipantID and Send are
 * always registered, and each optional method only when a subclass overrides it; those selector
 * names reach native code in one serialized list. On a callback, a static dispatcher rebuilds the
 * arguments from a string-keyed dictionary and invokes the delegate.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using TELREVIK.Core;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.GameKit {
    public abstract class GKVoiceChatClient: _IosBaseDelegate {
        
        /// <summary>
        /// Each native setter takes this client's Uuid and a callback-cache key, or an empty string
        /// when the managed delegate is null.
        /// </summary>
        [DllImport("__Internal")]
        protected static extern void UP_GKVoiceChatClient_set__participantID_handler(string objUuid, string value);
        [DllImport("__Internal")]
        protected static extern void UP_GKVoiceChatClient_set__voiceChatService_didNotStartWithParticipantID_error__handler(string objUuid, string value);
        [DllImport("__Internal")]
        protected static extern void UP_GKVoiceChatClient_set__voiceChatService_didReceiveInvitationFromParticipantID_callID__handler(string objUuid, string value);
        [DllImport("__Internal")]
        protected static extern void UP_GKVoiceChatClient_set__voiceChatService_didStartWithParticipantID__handler(string objUuid, string value);
        [DllImport("__Internal")]
        protected static extern void UP_GKVoiceChatClient_set__voiceChatService_didStopWithParticipantID_error__handler(string objUuid, string value);
        [DllImport("__Internal")]
        protected static extern void UP_GKVoiceChatClient_set__voiceChatService_sendData_toParticipantID__handler(string objUuid, string value);
        [DllImport("__Internal")]
        protected static extern void UP_GKVoiceChatClient_set__voiceChatService_sendRealTimeData_toParticipantID__handler(string objUuid, string value);
    
        /// <summary>
        /// The empty if still reads _GameKitInit._initialized, which forces _GameKitInit's static
        /// constructor, and with it GameKit setup, to run before this type is first used.
        /// </summary>
        static GKVoiceChatClient() { 
			if (! _GameKitInit._initialized) {
			}
		}

        /// <summary>
        /// Constructor for direct subclasses; passes the shared _newHelper and the native class
        /// name UP_GKVoiceChatClient to the base.
        /// </summary>
        public GKVoiceChatClient()
                :base(_newHelper, "UP_GKVoiceChatClient") {}

        /// <summary>
        /// Lets a further subclass supply its own helper and native class name.
        /// </summary>
        protected GKVoiceChatClient(_NewHelper helper, string className)
                :base(helper, className) {}

        /// <summary>
        /// Calls the base hook first, then registers this client's handlers; optionals collects
        /// selector names only for the optional methods the runtime type overrides.
        /// </summary>
        protected override void _InitImplementedMethods() {
            base._InitImplementedMethods();

            // A delegate built from an overridden virtual method reports the overriding class as
            // its DeclaringType, so only the empty defaults below still compare equal to baseType.
            var baseType = typeof(GKVoiceChatClient);
            var optionals = new List<string>();

            // ParticipantID is abstract, so every concrete client supplies it and it is registered
            // unconditionally.
            _participantID_handler_ref = ParticipantID;
            // Assigning the property runs its setter, which registers the delegate natively; the
            // _ref field keeps the same delegate reachable from this client.
            _participantID_handler = _participantID_handler_ref;
            // Example: a subclass that overrides DidStart but not DidStop registers only the
            // didStartWithParticipantID handler and adds just that one selector to optionals.
            if (new Action<GKVoiceChatService, string, NSError>(DidNotStart).Method.DeclaringType != baseType) {
                _voiceChatService_didNotStartWithParticipantID_error__handler_ref = DidNotStart;
                _voiceChatService_didNotStartWithParticipantID_error__handler = _voiceChatService_didNotStartWithParticipantID_error__handler_ref;
                // The string is the Objective-C selector for the method, colons included, and is
                // what native code receives in the optionals list.
                optionals.Add("voiceChatService:didNotStartWithParticipantID:error:");
            }
            if (new Action<GKVoiceChatService, string, int>(DidReceiveInvitation).Method.DeclaringType != baseType) {
                _voiceChatService_didReceiveInvitationFromParticipantID_callID__handler_ref = DidReceiveInvitation;
                _voiceChatService_didReceiveInvitationFromParticipantID_callID__handler = _voiceChatService_didReceiveInvitationFromParticipantID_callID__handler_ref;
                optionals.Add("voiceChatService:didReceiveInvitationFromParticipantID:callID:");
            }
            if (new Action<GKVoiceChatService, string>(DidStart).Method.DeclaringType != baseType) {
                _voiceChatService_didStartWithParticipantID__handler_ref = DidStart;
                _voiceChatService_didStartWithParticipantID__handler = _voiceChatService_didStartWithParticipantID__handler_ref;
                optionals.Add("voiceChatService:didStartWithParticipantID:");
            }
            if (new Action<GKVoiceChatService, string, NSError>(DidStop).Method.DeclaringType != baseType) {
                _voiceChatService_didStopWithParticipantID_error__handler_ref = DidStop;
                _voiceChatService_didStopWithParticipantID_error__handler = _voiceChatService_didStopWithParticipantID_error__handler_ref;
                optionals.Add("voiceChatService:didStopWithParticipantID:error:");
            }
            // Send is abstract like ParticipantID, so it too is always registered and never listed
            // as optional.
            _voiceChatService_sendData_toParticipantID__handler_ref = Send;
            _voiceChatService_sendData_toParticipantID__handler = _voiceChatService_sendData_toParticipantID__handler_ref;
            if (new Action<GKVoiceChatService, NSData, string>(SendRealTime).Method.DeclaringType != baseType) {
                _voiceChatService_sendRealTimeData_toParticipantID__handler_ref = SendRealTime;
                _voiceChatService_sendRealTimeData_toParticipantID__handler = _voiceChatService_sendRealTimeData_toParticipantID__handler_ref;
                optionals.Add("voiceChatService:sendRealTimeData:toParticipantID:");
            }

            // Nothing is sent when no optional method is overridden; otherwise the whole list goes
            // across in one serialized call keyed by Uuid.
            if (optionals.Count > 0) {
                UP_ProtocolBase_add_optionals(Uuid, _Serializer._Serialize(optionals));
            }
        }
        

        /// <summary>
        /// Hold each registered delegate on this client, since the matching private properties have
        /// setters only and cannot be read back.
        /// </summary>
        private Func<string> _participantID_handler_ref;
        private Action<GKVoiceChatService, string, NSError> _voiceChatService_didNotStartWithParticipantID_error__handler_ref;
        private Action<GKVoiceChatService, string, int> _voiceChatService_didReceiveInvitationFromParticipantID_callID__handler_ref;
        private Action<GKVoiceChatService, string> _voiceChatService_didStartWithParticipantID__handler_ref;
        private Action<GKVoiceChatService, string, NSError> _voiceChatService_didStopWithParticipantID_error__handler_ref;
        private Action<GKVoiceChatService, NSData, string> _voiceChatService_sendData_toParticipantID__handler_ref;
        private Action<GKVoiceChatService, NSData, string> _voiceChatService_sendRealTimeData_toParticipantID__handler_ref;

        /// <summary>
        /// Required: the dispatcher serializes its return value and hands that string back as the
        /// callback's result.
        /// </summary>
        public abstract string ParticipantID();

        /// <summary>
        /// Optional callbacks: the empty defaults count as not implemented, so only subclass
        /// overrides get registered.
        /// </summary>
        public virtual void DidNotStart(GKVoiceChatService voiceChatService, string participantID, NSError error) {}
        public virtual void DidReceiveInvitation(GKVoiceChatService voiceChatService, string participantID, int callID) {}
        public virtual void DidStart(GKVoiceChatService voiceChatService, string participantID) {}
        public virtual void DidStop(GKVoiceChatService voiceChatService, string participantID, NSError error) {}
        /// <summary>
        /// Required alongside ParticipantID; always registered under the sendData:toParticipantID:
        /// handler.
        /// </summary>
        public abstract void Send(GKVoiceChatService voiceChatService, NSData data, string participantID);
        public virtual void SendRealTime(GKVoiceChatService voiceChatService, NSData data, string participantID) {}
        
        /// <summary>
        /// Setter only: a null delegate sends an empty string; otherwise the delegate is added to
        /// _CallbackCache with its static dispatcher and this client, and the returned key is
        /// passed to native code.
        /// </summary>
        private Func<string> _participantID_handler {
            set { UP_GKVoiceChatClient_set__participantID_handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__participantID_handler_value_callback, value, this)); }
        }
        
        /// <summary>
        /// Dispatcher for ParticipantID: casts the cached delegate back, calls it and returns its
        /// string serialized; args is not read.
        /// </summary>
        private static object _set__participantID_handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
            var _callback = _callbackGeneric as Func<string>;
            return _Serializer._Serialize(_callback());
        }
        private Action<GKVoiceChatService, string, NSError> _voiceChatService_didNotStartWithParticipantID_error__handler {
            set { UP_GKVoiceChatClient_set__voiceChatService_didNotStartWithParticipantID_error__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__voiceChatService_didNotStartWithParticipantID_error__handler_value_callback, value, this)); }
        }
        
        /// <summary>
        /// Rebuilds three arguments: service and error arrive as uuid strings resolved through
        /// _ObjectCache, the participant id as a plain string; returns null since the method is
        /// void.
        /// </summary>
        private static object _set__voiceChatService_didNotStartWithParticipantID_error__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
            var _callback = _callbackGeneric as Action<GKVoiceChatService, string, NSError>;
            // Each key must be present in args, or the dictionary indexer throws
            // KeyNotFoundException before the delegate runs.
            var voiceChatService = _ObjectCache._Create(typeof(GKVoiceChatService), (args["voiceChatService"] as string)) as GKVoiceChatService;
            var participantID = args["participantID"] as string;
            var error = _ObjectCache._Create(typeof(NSError), (args["error"] as string)) as NSError;
            _callback(voiceChatService, participantID, error);
            return null;
        }
        private Action<GKVoiceChatService, string, int> _voiceChatService_didReceiveInvitationFromParticipantID_callID__handler {
            set { UP_GKVoiceChatClient_set__voiceChatService_didReceiveInvitationFromParticipantID_callID__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__voiceChatService_didReceiveInvitationFromParticipantID_callID__handler_value_callback, value, this)); }
        }
        
        private static object _set__voiceChatService_didReceiveInvitationFromParticipantID_callID__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
            var _callback = _callbackGeneric as Action<GKVoiceChatService, string, int>;
            var voiceChatService = _ObjectCache._Create(typeof(GKVoiceChatService), (args["voiceChatService"] as string)) as GKVoiceChatService;
            var participantID = args["participantID"] as string;
            // callID may arrive as any convertible value; Convert.ChangeType turns, for example, a
            // long 7 or the string "7" into the int 7.
            var callID = (int)Convert.ChangeType(args["callID"], typeof(int));
            _callback(voiceChatService, participantID, callID);
            return null;
        }
        private Action<GKVoiceChatService, string> _voiceChatService_didStartWithParticipantID__handler {
            set { UP_GKVoiceChatClient_set__voiceChatService_didStartWithParticipantID__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__voiceChatService_didStartWithParticipantID__handler_value_callback, value, this)); }
        }
        
        /// <summary>
        /// Same pattern with two arguments: service by uuid, participant id as a plain string.
        /// </summary>
        private static object _set__voiceChatService_didStartWithParticipantID__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
            var _callback = _callbackGeneric as Action<GKVoiceChatService, string>;
            var voiceChatService = _ObjectCache._Create(typeof(GKVoiceChatService), (args["voiceChatService"] as string)) as GKVoiceChatService;
            var participantID = args["participantID"] as string;
            _callback(voiceChatService, participantID);
            return null;
        }
        private Action<GKVoiceChatService, string, NSError> _voiceChatService_didStopWithParticipantID_error__handler {
            set { UP_GKVoiceChatClient_set__voiceChatService_didStopWithParticipantID_error__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__voiceChatService_didStopWithParticipantID_error__handler_value_callback, value, this)); }
        }
        
        /// <summary>
        /// Mirrors the didNotStart dispatcher, including resolving error by uuid.
        /// </summary>
        private static object _set__voiceChatService_didStopWithParticipantID_error__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
            var _callback = _callbackGeneric as Action<GKVoiceChatService, string, NSError>;
            var voiceChatService = _ObjectCache._Create(typeof(GKVoiceChatService), (args["voiceChatService"] as string)) as GKVoiceChatService;
            var participantID = args["participantID"] as string;
            var error = _ObjectCache._Create(typeof(NSError), (args["error"] as string)) as NSError;
            _callback(voiceChatService, participantID, error);
            return null;
        }
        private Action<GKVoiceChatService, NSData, string> _voiceChatService_sendData_toParticipantID__handler {
            set { UP_GKVoiceChatClient_set__voiceChatService_sendData_toParticipantID__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__voiceChatService_sendData_toParticipantID__handler_value_callback, value, this)); }
        }
        
        /// <summary>
        /// The data argument arrives as an NSData uuid and is resolved through _ObjectCache before
        /// the call.
        /// </summary>
        private static object _set__voiceChatService_sendData_toParticipantID__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
            var _callback = _callbackGeneric as Action<GKVoiceChatService, NSData, string>;
            var voiceChatService = _ObjectCache._Create(typeof(GKVoiceChatService), (args["voiceChatService"] as string)) as GKVoiceChatService;
            var data = _ObjectCache._Create(typeof(NSData), (args["data"] as string)) as NSData;
            var participantID = args["participantID"] as string;
            _callback(voiceChatService, data, participantID);
            return null;
        }
        private Action<GKVoiceChatService, NSData, string> _voiceChatService_sendRealTimeData_toParticipantID__handler {
            set { UP_GKVoiceChatClient_set__voiceChatService_sendRealTimeData_toParticipantID__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__voiceChatService_sendRealTimeData_toParticipantID__handler_value_callback, value, this)); }
        }
        
        /// <summary>
        /// Same decoding as the sendData dispatcher, but invoked for the real-time handler.
        /// </summary>
        private static object _set__voiceChatService_sendRealTimeData_toParticipantID__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
            var _callback = _callbackGeneric as Action<GKVoiceChatService, NSData, string>;
            var voiceChatService = _ObjectCache._Create(typeof(GKVoiceChatService), (args["voiceChatService"] as string)) as GKVoiceChatService;
            var data = _ObjectCache._Create(typeof(NSData), (args["data"] as string)) as NSData;
            var participantID = args["participantID"] as string;
            _callback(voiceChatService, data, participantID);
            return null;
        }
    }
}
