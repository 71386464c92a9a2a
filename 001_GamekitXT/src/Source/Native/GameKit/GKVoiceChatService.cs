/*
 * Wraps a native voice chat service object identified by Uuid, with each instance property and
 * method forwarding to a matching native export. Objects cross the boundary as uuid strings: null
 * goes out as an empty string, and returned uuids become wrappers again through _ObjectCache.
 * DefaultVoiceChatService and IsVoIPAllowed call native code without any instance.
 */
using System.Runtime.InteropServices;

using TELREVIK.Core;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.GameKit {
    public class GKVoiceChatService: NSObject {
        
        /// <summary>
        /// Error domain string for voice chat service errors.
        /// </summary>
        public const string ErrorDomain = "GKVoiceChatServiceErrorDomain";
    
        /// <summary>
        /// The first two natives take no object; the ones that follow take this object's Uuid
        /// first.
        /// </summary>
        [DllImport("__Internal")]
        protected static extern string UP_GKVoiceChatService_defaultVoiceChatService();
        [DllImport("__Internal")]
        protected static extern bool UP_GKVoiceChatService_isVoIPAllowed();
        [DllImport("__Internal")]
        protected static extern string UP_GKVoiceChatService_get_client(string objUuid);
        [DllImport("__Internal")]
        protected static extern void UP_GKVoiceChatService_set_client(string objUuid, string value);
        
        [DllImport("__Internal")]
        protected static extern bool UP_GKVoiceChatService_get_inputMeteringEnabled(string objUuid);
        [DllImport("__Internal")]
        protected static extern void UP_GKVoiceChatService_set_inputMeteringEnabled(string objUuid, bool value);
        [DllImport("__Internal")]
        protected static extern float UP_GKVoiceChatService_get_inputMeterLevel(string objUuid);
        [DllImport("__Internal")]
        protected static extern bool UP_GKVoiceChatService_get_microphoneMuted(string objUuid);
        [DllImport("__Internal")]
        protected static extern void UP_GKVoiceChatService_set_microphoneMuted(string objUuid, bool value);
        [DllImport("__Internal")]
        protected static extern bool UP_GKVoiceChatService_get_outputMeteringEnabled(string objUuid);
        [DllImport("__Internal")]
        protected static extern void UP_GKVoiceChatService_set_outputMeteringEnabled(string objUuid, bool value);
        [DllImport("__Internal")]
        protected static extern float UP_GKVoiceChatService_get_outputMeterLevel(string objUuid);
        [DllImport("__Internal")]
        protected static extern float UP_GKVoiceChatService_get_remoteParticipantVolume(string objUuid);
        [DllImport("__Internal")]
        protected static extern void UP_GKVoiceChatService_set_remoteParticipantVolume(string objUuid, float value);
        
        /// <summary>
        /// NSError arguments travel as uuid strings, and the bool results come straight back to the
        /// caller.
        /// </summary>
        [DllImport("__Internal")]
        protected static extern bool UP_GKVoiceChatService_acceptCallID_error_(string objUuid, int callID, string error);
        [DllImport("__Internal")]
        protected static extern void UP_GKVoiceChatService_denyCallID_(string objUuid, int callID);
        [DllImport("__Internal")]
        protected static extern void UP_GKVoiceChatService_receivedData_fromParticipantID_(string objUuid, string arbitraryData, string participantID);
        [DllImport("__Internal")]
        protected static extern void UP_GKVoiceChatService_receivedRealTimeData_fromParticipantID_(string objUuid, string audio, string participantID);
        [DllImport("__Internal")]
        protected static extern bool UP_GKVoiceChatService_startVoiceChatWithParticipantID_error_(string objUuid, string participantID, string error);
        [DllImport("__Internal")]
        protected static extern void UP_GKVoiceChatService_stopVoiceChatWithParticipantID_(string objUuid, string participantID);
    
        /// <summary>
        /// Reading _GameKitInit._initialized makes sure GameKit's static initializer has run before
        /// this type is used.
        /// </summary>
        static GKVoiceChatService() { 
			if (! _GameKitInit._initialized) {
			}
		}

        /// <summary>
        /// Only the helper reaches the base; no native object is bound here.
        /// </summary>
        public GKVoiceChatService(_NewHelper helper)
                :base(helper) {}

        /// <summary>
        /// Binds this wrapper to an existing native object given its uuid.
        /// </summary>
        public GKVoiceChatService(_NewHelper helper, string uuid)
                : base(helper) {
            _Init("GKVoiceChatService", uuid);
        }
        
        /// <summary>
        /// Allocates a new native object; when native code returns null or an empty uuid, _uuid is
        /// set to null instead of calling _Init.
        /// </summary>
        public GKVoiceChatService()
                :base(_newHelper) {
            var uuid = UP_NSObject_alloc_init("GKVoiceChatService");
            if (uuid != null && uuid.Length > 0) {
                _Init("GKVoiceChatService", uuid);
            } else {
                _uuid = null;
            }
        }
        
        /// <summary>
        /// Hides NSObject's static version so the check runs against the GKVoiceChatService class
        /// name.
        /// </summary>
        new public static bool InstancesRespondToSelector(string selectorName) {
            return NSObject.UP_NSObject_instancesRespondToSelector("GKVoiceChatService", selectorName);
        }
        
        /// <summary>
        /// True when instances respond to init, which serves here as the test that the class exists
        /// at runtime.
        /// </summary>
        public static bool ClassExists {
            get { return InstancesRespondToSelector("init"); }
        }

        /// <summary>
        /// Wraps the returned uuid through _ObjectCache; the result is null if the cache yields
        /// something other than a GKVoiceChatService.
        /// </summary>
        public static GKVoiceChatService DefaultVoiceChatService() {
            var ret0 = UP_GKVoiceChatService_defaultVoiceChatService();
            return _ObjectCache._Create(typeof(GKVoiceChatService), ret0) as GKVoiceChatService;
        }
        
        public static bool IsVoIPAllowed() {
            return UP_GKVoiceChatService_isVoIPAllowed();
        }
        
        /// <summary>
        /// The getter resolves the returned uuid to a GKVoiceChatClient via _ObjectCache; the
        /// setter sends the client's Uuid, or an empty string for null.
        /// </summary>
        public virtual GKVoiceChatClient client {
            get {
                var ret0 = UP_GKVoiceChatService_get_client(Uuid);
                return _ObjectCache._Create(typeof(GKVoiceChatClient), ret0) as GKVoiceChatClient;
            }
            set {
                UP_GKVoiceChatService_set_client(Uuid, value == null ? "" : value.Uuid);
            }
        }
        
        public virtual bool inputMeteringEnabled {
            get { return UP_GKVoiceChatService_get_inputMeteringEnabled(Uuid); }
            set { UP_GKVoiceChatService_set_inputMeteringEnabled(Uuid, value); }
        }
        
        /// <summary>
        /// Read-only; neither meter level exposes a setter.
        /// </summary>
        public virtual float inputMeterLevel {
            get { return UP_GKVoiceChatService_get_inputMeterLevel(Uuid); }
        }
        
        public virtual bool microphoneMuted {
            get { return UP_GKVoiceChatService_get_microphoneMuted(Uuid); }
            set { UP_GKVoiceChatService_set_microphoneMuted(Uuid, value); }
        }
        
        public virtual bool outputMeteringEnabled {
            get { return UP_GKVoiceChatService_get_outputMeteringEnabled(Uuid); }
            set { UP_GKVoiceChatService_set_outputMeteringEnabled(Uuid, value); }
        }
        
        public virtual float outputMeterLevel {
            get { return UP_GKVoiceChatService_get_outputMeterLevel(Uuid); }
        }
        
        public virtual float remoteParticipantVolume {
            get { return UP_GKVoiceChatService_get_remoteParticipantVolume(Uuid); }
            set { UP_GKVoiceChatService_set_remoteParticipantVolume(Uuid, value); }
        }
        
        /// <summary>
        /// Passes error by uuid, empty for null, and returns the native bool result.
        /// </summary>
        public virtual bool AcceptCallID(int callID, NSError error) {
            return UP_GKVoiceChatService_acceptCallID_error_(Uuid, callID, error == null ? "" : error.Uuid);
        }
        
        public virtual void DenyCallID(int callID) {
            UP_GKVoiceChatService_denyCallID_(Uuid, callID);
        }
        
        /// <summary>
        /// Hands received data to the native service; a null NSData goes across as an empty string.
        /// </summary>
        public virtual void ReceivedData(NSData arbitraryData, string participantID) {
            UP_GKVoiceChatService_receivedData_fromParticipantID_(Uuid, arbitraryData == null ? "" : arbitraryData.Uuid, participantID);
        }
        
        public virtual void ReceivedRealTimeData(NSData audio, string participantID) {
            UP_GKVoiceChatService_receivedRealTimeData_fromParticipantID_(Uuid, audio == null ? "" : audio.Uuid, participantID);
        }
        
        /// <summary>
        /// Same argument handling as AcceptCallID, with participantID passed as a plain string.
        /// </summary>
        public virtual bool StartVoiceChat(string participantID, NSError error) {
            return UP_GKVoiceChatService_startVoiceChatWithParticipantID_error_(Uuid, participantID, error == null ? "" : error.Uuid);
        }
        
        public virtual void StopVoiceChat(string participantID) {
            UP_GKVoiceChatService_stopVoiceChatWithParticipantID_(Uuid, participantID);
        }
    }
}
