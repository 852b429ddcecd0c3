using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace 酒店叫醒系统
{
    #region 枚举和结构

    //------------------枚举部分-------------------
    /// <summary> 回调接口指针定义 </summary>
    [StructLayoutAttribute(LayoutKind.Sequential)]
    internal struct CCP_CALLBACKINTERFACE
    {
      /// <summary>
      /// The native SDK reads this table by position, so field order must match its callback struct
      /// exactly; inserting, removing or reordering a field shifts every later slot and makes the
      /// SDK invoke the wrong delegate with mismatched arguments.
      /// </summary>
      public onGetCapabilityToken onGetCapabilityToken;
      /// <summary>
      /// A null field is passed as a null function pointer; whether the SDK tolerates that for a
      /// given event depends on the native side, so leaving a slot empty is not guaranteed to
      /// silence that event.
      /// </summary>
      public onConnected onConnected;
      public onConnectError onConnectError;
      public onIncomingCallReceived onIncomingCallReceived;
      public onCallProceeding onCallProceeding;
      public onCallAlerting onCallAlerting;
      public onCallAnswered onCallAnswered;
      public onMakeCallFailed onMakeCallFailed;
      public onCallPaused onCallPaused;
      public onCallPausedByRemote onCallPausedByRemote;
      public onCallReleased onCallReleased;
      public onCallTransfered onCallTransfered;
      public onDtmfReceived onDtmfReceived;
      public onLogInfo onLogInfo;
      public onResumed onResumed;
      public onNotifyGeneralEvent onNotifyGeneralEvent;
      public onRecordVoiceCallStatus onRecordVoiceCallStatus;
      public onCallMediaUpdateRequest onCallMediaUpdateRequest;
      public onCallMediaUpdateResponse onCallMediaUpdateResponse;
      public onFirewallPolicyEnabled onFirewallPolicyEnabled;
      public onRemoteVideoRatio onRemoteVideoRatio;
      public onReceiveInstanceMessage onReceiveInstanceMessage;
      public onSendInstanceMessage onSendInstanceMessage;
      public onDownloadAttached onDownloadAttached;
      public onConfirmInstanceMessage onConfirmInstanceMessage;
      public onRateOfProgressAttachMsgs onRateOfProgressAttachMsgs;
      public onRecordingTimeOut onRecordingTimeOut;
      public onFinishedPlaying onFinishedPlaying;
      public onRecordingAmplitude onRecordingAmplitude;
      public onReceiveInterphoneMsg onReceiveInterphoneMsg;
      public onInterphoneState onInterphoneState;
      public onInterphoneExit onInterphoneExit;
      public onControlMicState onControlMicState;
      public onReleaseMicState onReleaseMicState;
      public onInterphoneMembers onInterphoneMembers;
      /// <summary>
      /// This slot sits between the interphone and chatroom groups rather than with the call
      /// events; its position follows the native layout, not the grouping of the managed
      /// interfaces.
      /// </summary>
      public onCallBack onCallBack;
      public onReceiveChatroomMsg onReceiveChatroomMsg;
      public onChatroomState onChatroomState;
      public onChatroomExit onChatroomExit;
      public onChatrooms onChatrooms;
      public onChatroomMembers onChatroomMembers;
      public onChatroomInviteMembers onChatroomInviteMembers;
      public onChatroomRemoveMember onChatroomRemoveMember;
      public onChatroomDismiss onChatroomDismiss;
      public onCheckVersion onCheckVersion;
      public onDownloadUpdateFiles onDownloadUpdateFiles;
      public onRateOfProgressDownloadUpdateFiles onRateOfProgressDownloadUpdateFiles;
      public onCheckNetStat onCheckNetStat;
      public onRateOfCheckNetStat onRateOfCheckNetStat;
      public onSendSMS onSendSMS;
      public onReceiveVideoConferenceMsg onReceiveVideoConferenceMsg;
      public onVideoConferenceState onVideoConferenceState;
      public onVideoConferenceExit onVideoConferenceExit;
      public onVideoConferences onVideoConferences;
      public onVideoConferenceMembers onVideoConferenceMembers;
      public onVideoConferenceRemoveMember onVideoConferenceRemoveMember;
      public onVideoConferenceDismiss onVideoConferenceDismiss;
      public onSwitchRealScreenToVoip onSwitchRealScreenToVoip;
      public onSendLocalPortrait onSendLocalPortrait;
      public onGetPortraitsFromVideoConference onGetPortraitsFromVideoConference;
      /// <summary>
      /// Last slot in the table. New callbacks can only be appended here if the native struct grows
      /// the same way.
      /// </summary>
      public onDownloadVideoConferencePortraits onDownloadVideoConferencePortraits;
    }

    /// <summary> 日志级别定义 </summary>
    internal enum LOG_LEVEL
    {
        /// <summary>
        /// Values are implicit and sequential: NONE is 0, DEBUG is 1, END is 2. END marks the count
        /// of levels rather than a usable level.
        /// </summary>
        LOG_LEVEL_NONE = 0,                          // NONE
        LOG_LEVEL_DEBUG,                             // DEBUG
        LOG_LEVEL_END                                // END
    }
    /// <summary> 错误码定义 </summary>
    internal enum ERRS
    {
        /// <summary>
        /// SDK call failures come back as these negative values, packed into a consecutive block
        /// from -1000 to -990; a return of 0 or a positive number is not one of these codes.
        /// </summary>
        ERR_SDK_ALREADY_INIT = -1000,              // 重复初始化错误
        ERR_NO_MEMORY = -999,                      // 内存无效
        ERR_SDK_UN_INIT = -998,                    // 没有调用初始化
        ERR_INVALID_CALLED = -997,                 // 被叫号码无效
        ERR_INVALID_CALLID = -996,                 // 呼叫标识无效
        ERR_INVALID_CALL_BACK_INTERFACE = -995,    // 回调接口无效
        ERR_INVALID_URL = -994,                    // URL为空或格式错误
        ERR_INVALID_PARAM = -993,                  // 传入的参数错误
        ERR_GET_LOGIN_INFO = -992,                 // 获取登录信息错误
        ERR_NOT_SUPPORT = -991,                    // 请求方式不支持
        /// <summary>
        /// Lowest-magnitude entry of the block; any new local error code must avoid colliding with
        /// the values already assigned here.
        /// </summary>
        ERR_GET_SOFTSWITCH_ADDRESS = -990            // 获取本地软交换地址
    };

    /// <summary> CCPAPP错误码定义 </summary>
    internal enum ERR_CCPAPP
    {    
        /// <summary>
        /// Application-level codes start at 170001, far above the negative SDK codes, so a single
        /// int result can be classified by sign and range.
        /// </summary>
        ERR_CCPAPP_OTHER_VOIP_CALL = 170001,       // 正在有另外一路语音呼叫
        /// <summary>
        /// Reserved placeholder at the start of the 1711xx range, not a real failure.
        /// </summary>
        ERR_CCPAPP_NULL = 171100,                  // 保留位
    };

    /// <summary> RECORD错误码定义 </summary>
    internal enum ERR_RECORD
    {
        /// <summary>
        /// Recording and playback errors occupy 171200 to 171215 with every value spelled out, so
        /// reordering members does not change their numbers.
        /// </summary>
        ERR_RECORD_WAVE_IN_OPEN = 171200,          // 打开录音设备失败
        ERR_RECORD_NO_MEMORY = 171201,             // 分配内存失败
        ERR_RECORD_WAVE_IN_GET_POSITION=171202,    // 获取录音设备位置失败
        /// <summary>
        /// Reported when a recording is shorter than the SDK accepts, not on device failure;
        /// callers can treat it as a user-side condition.
        /// </summary>
        ERR_RECORD_TIME_BYTES = 171203,            // 录音时间太短
        ERR_RECORD_CREATE_FILE = 171204,           // 创建语音文件失败
        ERR_RECORD_WAVE_IN_RESET = 171205,         // 重置录音设备失败
        ERR_RECORD_WAVE_IN_UN_PREPARE_HEADER=171206,   // 释放录音缓冲区失败
        ERR_RECORD_GLOBAL_FREE = 171207,           // 释放内存失败
        ERR_RECORD_WAVE_IN_CLOSE=171208,           // 关闭录音设备失败
        /// <summary>
        /// From here the members use the ERR_PLAY prefix for the playback path while sharing the
        /// same numeric range as recording.
        /// </summary>
        ERR_PLAY_CREATE_FILE = 171209,             // 打开文件失败
        ERR_PLAY_NOT_AMR_FILE = 171210,            // 不是AMR文件
        ERR_PLAY_WAVE_OUT_OPEN = 171211,           // 打开播放设备失败
        ERR_PLAY_WAVE_OUT_PREPARE_HEADER=171212,   // 准备播放缓冲区失败
        ERR_PLAY_GLOBAL_FREE = 171213,             // 释放内存失败
        /// <summary>
        /// 171214 and 171215 signal that a recording or playback is already in progress, so a
        /// second start request is refused rather than queued.
        /// </summary>
        ERR_RECORD_IS_RECORDING = 171214,          // 正在录音
        ERR_PLAY_IS_PLAYING = 171215               // 正在播放
    };

    /// <summary> LOCAL REST错误码定义 </summary>
    internal enum ERR_LOCAL_REST
    {
        /// <summary>
        /// Local REST errors occupy 171300 upward; 171300 itself is a reserved placeholder.
        /// </summary>
        ERR_NULL = 171300,                 // 保留位
        ERR_MD5_BASE64 = 171301,           // MD5或者base64加密错误
        ERR_SYN_HTTP_REQUEST = 171302,     // 同步http请求
        ERR_SYN_HTTP_STATAUS_CODE=171303,  // HTTP请求返回的状态码
        ERR_CREATE_FILE = 171304,          // 创建文件失败
        ERR_XML_NODE = 171305,             // 返回包体XML节点没找到
        ERR_XML_ELEMENT = 171306,          // 返回包体XML的元素为空
        ERR_XML_STATAUS_CODE=171307,       // 返回包体XML的状态码非0
        ERR_XML_FILESTATAUS_CODE=171308,    // 返回包体XML的文件数据状态码非0
        ERR_QUEUE_EMPTY=171309,            // 上下行队列为空
        ERR_XML_SWITCHIP_NULL=171310,      // 返回包体的softswitch地址为空
        ERR_ENCODE_HTTP =171311,           // 获取http请求包体失败
        ERR_RECV_NULL = 171312,            // 接收到数据为空
        ERR_BODY_NULL = 171313  ,          // 返回的包内容为空
        ERR_HEAD_LARGE = 171314,           // 返回的http包头长度过大
        ERR_RESPONSE_CONTENT_LENGTH = 171315, // 返回的包头为一行不带长度
        /// <summary>
        /// The three members below use doc comments instead of trailing comments but continue the
        /// same numbering, 171317 to 171319.
        /// </summary>
        ERR_CANCEL_UP_OR_DOWM_NOW = 171316,   // 取消上传下载
        /// <summary> 发送时服务器关闭连接 </summary>
        ERR_SEND_WSAECONNRESET = 171317,
        /// <summary> 接收超时 </summary>
        ERR_RECV_BLOCK = 171318,
        /// <summary> 转utf-8前，unicode串长度异常 </summary>
        ERR_UNICODE_TO_UTF8_MORE_LEN = 171319
    };

    /// <summary> VoIP呼叫类型 </summary>
    internal enum CALL_Type
    {
        /// <summary> 语音呼叫 </summary>
        VOICE_CALL,
        /// <summary> 视频呼叫 </summary>
        VIDEO_CALL,
        /// <summary> 来电落地第二路 </summary>
        VOICE_CALL_LANDING

    };

    /// <summary> 呼叫状态定义 </summary>
    public enum CallStatus : uint
    {
        /// <summary>正在进行</summary>
        CallStatus_Proceeding,
        /// <summary>正在响铃</summary>
        CallStatus_Alerting,
        /// <summary>接通响应</summary>
        CallStatus_Answered,
        /// <summary>保持</summary>
        CallStatus_Paused,
        /// <summary>处于暂停的远端</summary>
        CallStatus_PausedByRemote,
        /// <summary>挂断</summary>
        CallStatus_Released,
        /// <summary>在暂停的状态下恢复</summary>
        CallStatus_Resumed
    };

    /// <summary>
    /// 音视频上下行质量
    /// </summary>
    public struct CallStatisticsInfo
    {
        /// <summary>
        /// 丢包率(256倍)
        /// </summary>
        public ushort fractionLost;

        /// <summary>
        /// 累计丢包数
        /// </summary>
        public int cumulativeLost;

        /// <summary>
        /// 累计乱序数
        /// </summary>
        public int extendedMax;

        /// <summary>
        /// 抖动平均采样点
        /// </summary>
        public int jitterSamples;

        /// <summary>
        /// 往返时延
        /// </summary>
        public int rttMs;

        /// <summary>
        /// 发送码率(Byte)
        /// </summary>
        public int bytesSent;

        /// <summary>
        /// 发送包数
        /// </summary>
        public int packetsSent;

        /// <summary>
        /// 收到码率(Byte)
        /// </summary>
        public int bytesReceived;

        /// <summary>
        /// 收到包数
        /// </summary>
        public int packetsReceived;

    }

    /// <summary> AUDIO设置类型 </summary>
    internal enum AUDIO_Type
    {
        /// <summary> 自动增益 </summary>
        AUDIO_AGC,
        /// <summary> 回声消除 </summary>
        AUDIO_EC,
        /// <summary> 噪音抑制 </summary>
        AUDIO_NS
    };
    /// <summary> 回声消除模块 </summary>
    internal enum EcMode
    {
        /// <summary> 保持之前的设置方法不变 </summary>
        kEcUnchanged,// Unchanged
        /// <summary> 默认[kEcConference] </summary>
        kEcDefault,// Default
        /// <summary> 会议系统版本，平衡消除回声和本地失真 </summary>
        kEcConference,// Conferencing default (aggressive AEC).
        /// <summary> 适用于对实时通讯场景 </summary>
        kEcAec,// Acoustic Echo Cancellation.
        /// <summary> 适用于对实时通讯场景 </summary>
        kEcAecm,
    };

    /// <summary> 自动增益控制模块 </summary>
    internal enum AgcMode
    {
        /// <summary> 保持之前的设置方法不变 </summary>
        kAgcUnchanged,
        /// <summary> 默认 [kAgcAdaptiveAnalog] </summary>
        kAgcDefault,
        /// <summary> 自适应静音增益，用于麦克风输入断断续续,[default] </summary>
        kAgcAdaptiveAnalog,
        /// <summary> 适用于自动增益的setAnalogLevel方法不响应时 </summary>
        kAgcAdaptiveDigital,
        /// <summary> 复杂固定数字增益 </summary>
        kAgcFixedDigital

    };
    /// <summary> 麦克风设置 </summary>
    [StructLayoutAttribute(LayoutKind.Sequential)]
    public struct MicroPhoneInfo
    {
        /// <summary>
        /// Sequential layout with fixed-size inline text fields, so this struct's size and field
        /// offsets must match the native microphone record when it is marshalled.
        /// </summary>
        private int index;
        /// <summary>
        /// ByValTStr with SizeConst 128 reserves an inline buffer of 128 characters in the native
        /// layout, read into a string field (ByValTStr marshals only strings).
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        private string name;
        /// <summary>
        /// Same 128-character inline buffer as the name field; the two fields sit back to back
        /// after the index.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        private string guid;
    }

    /// <summary> 网络状态 </summary>
    internal enum NETWORK_Type
    {
        /// <summary> 无网络 </summary>
        NETWORK_NONE,
        /// <summary> 局域网 </summary>
        NETWORK_LAN,
        /// <summary> WiFi网络 </summary>
        NETWORK_WIFI,
        /// <summary> 2G网络 </summary>
        NETWORK_GPRS,
        /// <summary> 3G及以上网络 </summary>
        NETWORK_3G
    };

    /// <summary> COMM回调事件 </summary>
    internal enum G_EVENT
    {
        /// <summary>
        /// Implicit values starting at 0 in this order are compared with the event id the SDK
        /// reports, so inserting a member shifts every later value.
        /// </summary>
        G_EVENT_EarlyMedia,
        G_EVENT_MessageCommand,
        G_EVENT_RemoteVideoRatio,
        G_EVENT_MediaInitFailed,
        G_EVENT_AudioDestinationChanged,
        G_EVENT_VideoDestinationChanged
    }

    /// <summary> IM消息类型 </summary>
    public enum IM_Type
    {
        /// <summary> 收到IM文本消息 </summary>
        TextMessageReceived,
        /// <summary> 收到IM多媒体消息 </summary>
        ReceiveMediaMsg,
        /// <summary> 发送IM多媒体消息 </summary>
        SendMediaMsg,
        /// <summary> 接收到消息回执 </summary>
        SendReport,
        /// <summary> 下载附件文件 </summary> 
        Download
    };
    /// <summary> 对讲消息类型 </summary>
    internal enum EInterphoneInfoType
    {
        // Interphone message
        /// <summary> 邀请加入对讲 </summary>
        EInvite = 201,
        /// <summary> 加入对讲 </summary>
        EEnter, // 202
        /// <summary> 退出对讲 </summary>
        EExit, // 203
        /// <summary> 解散对讲 </summary>
        EDismiss, // 204
        /// <summary> 控麦 </summary>
        EControlMic, // 205
        /// <summary> 释放控制权 </summary>
        EReleaseMic // 206
    };
    /// <summary> 聊天室消息类型 </summary>
    internal enum EChatroomMsgType
    {
        // Chatroom message
        /// <summary> 成员进入 </summary>
        EChatroomEnter = 301,        // 1.5.2.1
        /// <summary> 成员退出 </summary>
        EChatroomExit,               // 1.5.2.2
        /// <summary> 聊天室解散 </summary>
        EChatroomDismiss,            // 1.5.2.3
        /// <summary> 成员移除 </summary>
        EChatroomRemoveMember        // 1.5.2.4
    };
    #endregion

    #region CCPStruct

    #region callback
    /// <summary>结构静态语音呼叫回调接口指针定义</summary>
    public interface IVoIPCallInterface
    {
        /// <summary>端上可以获取来电呼叫信息</summary>
        void onIncomingCallReceived(int callType, string callid, string caller);

        /// <summary>呼叫失败回调端上，端上可以诊断判断失败的原因</summary>
        void onMakeCallFailed(string callid, CloopenReason reason);

        /// <summary>呼叫状态回调函数</summary>
        void onVoIPCallStatus(CallStatus status, string callid);

        /// <summary>免费通话回拨回调</summary>
        void onCallBack(CloopenReason reason, CallbackInfo data);

        /// <summary>远端视频编码尺寸回调</summary>
        void onRemoteVideoRatio(string callid, int width, int height);
    }

    /// <summary>通用事件回调接口定义</summary>
    public interface ICCPCommonInterface
    {
        /// <summary>网络状态监测回调函数</summary>
        void onCheckNetStat(CloopenReason reason, float lost, int averageDelay);
    }
    /// <summary>账号状态回调错误定义</summary>
    public interface ILoginInterface
    {
        /// <summary>登录成功回调函数</summary>
        void onConnected();

        /// <summary>登录失败回调函数</summary>
        void onConnectError(CloopenReason reason);
    }
    /// <summary>结构静态IM及下载附件回调接口指针定义</summary>
    public interface IInstantMsgInterface
    {
        /// <summary>录音最大时长发送回调函数</summary>
        void onRecordingTimeOut(int ms, string VoipOrGroupid);

        /// <summary>停止录音播放完成回调函数</summary>
        void onFinishedPlaying(string VoipOrGroupid);

        /// <summary>录音采样音量回调函数</summary>
        void onRecordingAmplitude(double amplitude, string VoipOrGroupid);

        /// <summary>下载附件回调函数</summary>
        void onDownloadAttached(CloopenReason reason, IMAttachedDownloadMsg data);

        /// <summary>消息回执回调函数</summary>
        void onConfirmInstanceMessage(CloopenReason reason, string msgId, string VoipOrGroupid);

        /// <summary>附件下载上传进度回调函数</summary>
        void onRateOfProgressAttachMsgs(CloopenReason reason, string msgId, string fileName, ulong rateSize, ulong fileSize, string VoipOrGroupid);

        /// <summary>收到IM文本消息回调函数</summary>
        void onReceiveInstanceTextMessage(IMTextReceivedMsg message);

        /// <summary>收到对端发来的带附件图片、语音、视频、文件消息回调函数</summary>
        void onReceiveInstanceAttachMessage(IMAttachedReceivedMsg message);

        /// <summary>图片、语音、视频、文件消息发送回调函数</summary>
        void onSendInstanceAttachMessage(CloopenReason reason, IMAttachedSendMsg msg);

        /// <summary>消息发送接收回执回调函数</summary>
        void onSendInstanceReportMessage(CloopenReason reason, IMSendReportMsg msg);

        /// <summary> 群组申请加入通知回调函数</summary>
        void onEventGroupNoticeApplyJoin(string groupId, string dateCreated, string proposer, string declared);

        /// <summary> 群组申请加入反馈通知回调函数</summary>
        void onEventGroupNoticeReplyJoin(string groupId, string admin, int confirm);

        /// <summary> 管理或群主邀请加入通知回调函数</summary>
        void onEventGroupNoticeInviteJoin(string groupId, string admin, int confirm, string declared);

        /// <summary> 移除群成员通知回调函数</summary>
        void onEventGroupNoticeRemoveMember(string groupId);

        /// <summary> 群成员退出通知回调函数</summary>
        void onEventGroupNoticeQuitGroup(string groupId, string member);

        /// <summary> 群解散通知回调函数</summary>
        void onEventGroupNoticeDismissGroup(string groupId);

        /// <summary> 主动加入群(免审核)成功回调函数</summary>
        void onEventGroupNoticeJoinedGroup(string groupId, string dateCreated, string proposer, string declared);
    } // IInstantMsgInterface

    /// <summary>对讲和聊天室接口定义</summary>
    public interface IInterphoneInterface
    {
        /// <summary>收到北向发送的对讲消息</summary>
        void onReceiveInterphoneMsg(InterphoneMsg msg);

        /// <summary>加入对讲回调函数</summary>
        void onInterphoneState(CloopenReason reason, string confNo);

        /// <summary>退出对讲回调函数</summary>
        void onInterphoneExit(CloopenReason reason, string confNo);

        /// <summary>对讲控制权回调函数</summary>
        void onControlMicState(CloopenReason reason, string speaker);

        /// <summary>对讲释放控制权回调函数</summary>
        void onReleaseMicState(CloopenReason reason);

        /// <summary>获取对讲成员回调函数</summary>
        void onInterphoneMembers(CloopenReason reason, List<InterphoneMember> members);
    }

    /// <summary> 聊天室接口定义</summary>
    public interface IChatroomInterface
    {
        /// <summary>收到北向发送的聊天室消息</summary>
        void onReceiveChatroomMsg(ChatroomMsg msg);

        /// <summary>进入聊天室回调函数</summary>
        void onChatroomState(CloopenReason reason, string roomNo);

        /// <summary>退出聊天室回调函数</summary>
        void onChatroomExit(CloopenReason reason, string roomNo);

        /// <summary>获取聊天室列表回调函数</summary>
        void onChatrooms(CloopenReason reason, List<Chatroom> chatrooms);

        /// <summary>获取聊天室成员回调函数</summary>
        void onChatroomMembers(CloopenReason reason, List<ChatroomMember> members);

        /// <summary>管理员邀请成员进入聊天室回调函数</summary>
        void onChatroomInviteMembers(CloopenReason reason, string roomNo);

        /// <summary>移除聊天室成员通知回调函数</summary>
        void onChatroomRemoveMember(CloopenReason reason, string roomNo);

        /// <summary>聊天室解散通知回调函数</summary>
        void onChatroomDismiss(CloopenReason reason, string roomNo);
    }

    #endregion

    #region Struct

    /// <summary> 软交换版本检测 </summary>
    public struct CheckVersionInfo
    {
        /// <summary> 标示是否需要更新（0表示需要，非0表示不需要） </summary>
        public int needUpdate;
        /// <summary> 更新时的提示 </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string updateInfo;
        /// <summary> 更新资源的URL </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string updateUrl;
        /// <summary> 所更新文件的版本号 </summary>    
        [MarshalAs(UnmanagedType.LPStr)]
        public string updateVersion;
    }

    /// <summary> 聊天室 </summary>
    public struct Chatroom
    {
        /// <summary> 聊天室ID </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string chatroomId;
        /// <summary> 聊天室名 </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string roomname;
        /// <summary> 聊天室创建者号码 </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string creator;
        /// <summary> 聊天室验证入会标志（0：不需要验证，1：需要验证）</summary>
        public byte validate;
        /// <summary> 聊天室目前成员数 </summary>
        public int square;
        /// <summary> 聊天室最大支持数 </summary>
        public int join;
    }

    /// <summary> 聊天室成员 </summary>
    public struct ChatroomMember
    {
        /// <summary> 成员号码 </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string number;
        /// <summary> 聊天室类型（0：普通会员，1：聊天室创建人） </summary>
        public byte type;
    }

    /// <summary> 聊天室消息 </summary>
    public struct ChatroomMsg
    {
        /// <summary> 1：UTF-8文本消息，2：二进制数据 </summary>
        public int var; // 0
        /// <summary> 聊天室ID </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string chatroomId;
        /// <summary> 消息来源号码 </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string who;
    }

    /// <summary> 下载文件附带信息 </summary>
    public struct DownLoadInfo
    {
        /// <summary> 附件文件URL </summary>
        public string fileUrl;
        /// <summary> 附件文件名 </summary>
        public string fileName;
        /// <summary> 附件原始id </summary>
        public string msgId;
        /// <summary> 消息来源号码 </summary>
        public string sender;
    }
    /// <summary> 群组通知类型 </summary>
    public enum GroupNoticeType
    {
        /// <summary> 申请加入通知 = 401 </summary>
        ApplyJoin = 401,
        /// <summary> 申请加入反馈通知 = 402 </summary>
        ReplyJoin,
        /// <summary> 邀请加入通知 = 403 </summary>
        InviteJoin,
        /// <summary> 移除群成员通知 = 404 </summary>
        RemoveMember,
        /// <summary> 退出群组通知 = 405 </summary>
        QuitGroup,
        /// <summary> 解散群通知 = 406 </summary>
        DismissGroup,
        /// <summary> 主动加入群(免审核)成功通知 = 407 </summary>
        JoinedGroup
    }

    /// <summary> 对讲成员 </summary>
    public struct InterphoneMember
    {
        /// <summary> 成员号码 </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string voipAccount;
        /// <summary> 成员类型（0：普通会员，1：管理员，2：对讲创建人） </summary>
        public byte type;
        /// <summary> 是否获取控制权（0：未获取，1：获取并开启） </summary>
        public byte mic;
        /// <summary> 是否在线（0：不在线，1：在线） </summary>
        public byte online;
    }

    /// <summary> 对讲消息 </summary>
    public struct InterphoneMsg
    {
        /// <summary> 1：UTF-8文本消息，2：二进制数据 </summary>
        public int var; // 0
        /// <summary> 对讲ID </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string interphoneId; // 1
        /// <summary> 时间 </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string dateCreated; // 2
        /// <summary> 信令来源号码 </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string from; // 3
        /// <summary> 消息来源号码 </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string who; // 4
    }

    /// <summary> 错误原因 </summary>
    public struct CloopenReason
    {
    }

    /// <summary> 回拨信息 </summary>
    public struct CallbackInfo
    {
    }

    /// <summary> 短信发送信息 </summary>
    public struct SendSMSInfo
    {
    }

    /// <summary> 附件下载消息 </summary>
    public struct IMAttachedDownloadMsg
    {
    }

    /// <summary> 收到的IM文本消息 </summary>
    public struct IMTextReceivedMsg
    {
    }

    /// <summary> 收到的带附件消息 </summary>
    public struct IMAttachedReceivedMsg
    {
    }

    /// <summary> 发送的带附件消息 </summary>
    public struct IMAttachedSendMsg
    {
    }

    /// <summary> 消息发送回执 </summary>
    public struct IMSendReportMsg
    {
    }

    #endregion

    #endregion

    #region VideoConference

    /// <summary> 会议消息 </summary>
    public class CSharp_VideoConfMsg
    {
        /// <summary> 会议消息类型 </summary>
        public VideoConference_Type type;

        /// <summary> 会议ID </summary>
        public string VideoConferenceId;

        /// <summary> 管理员号码 </summary>
        public string who;
    }

    /// <summary>VideoConference接口类</summary>
    public interface IVideoConferenceInterface
    {
        /// <summary>收到视频会议信息</summary>
        void onReceiveVideoConferenceMsg(CSharp_VideoConfMsg VideoMsg);

        /// <summary>加入会议</summary>
        void onVideoConferenceState(CloopenReason reason, string conferenceId);

        /// <summary>退出会议</summary>
        void onVideoConferenceExit(CloopenReason reason,string conferenceId);

        /// <summary>获取会议列表</summary>
        void onVideoConferences(CloopenReason reason, List<VideoConference> conferences);

        ///<summary>获取会议成员</summary>
        void onVideoConferenceMembers(CloopenReason reason, List<VideoConferenceMember> members);

        /// <summary>移除会议成员</summary>
        void onVideoConferenceRemoveMember(CloopenReason reason, string conferenceId);

        ///<summary>解散会议</summary>
        void onVideoConferenceDismiss(CloopenReason reason, string conferenceId);

        /// <summary>切换语音</summary>
        void onSwitchRealScreenToVoip(CloopenReason reason,string conferenceId,string member);

        ///<summary> 发送本地头像回调</summary>
        void onSendLocalPortrait(CloopenReason reason, string conferenceId, string fileName);

        ///<summary>获取会议成员头像</summary>
        void onGetPortraitsFromVideoConference(CloopenReason reason, List<VideoConferencePortraits> portraits);

        ///<summary> 下载头像回调</summary>
        void onDownloadVideoConferencePortraits(CloopenReason reason,string conferenceId,string fileName, string sender);
    }

    #endregion

    #region OtherStruct

    /// <summary> 查询轨迹数据返回结果 </summary>
    public class MarkingCallInfo
    {
        /// <summary> 通话ID </summary>
        public string callSid;
        /// <summary> 呼叫时间 </summary>
        public string dateCreated;
        /// <summary> 被呼叫方 </summary>
        public string called;
        /// <summary> 原因 1:对方未开通 2:上行通道问题 3:下行通道问题 </summary>
        public int reason;
    }

    /// <summary> 群组列表信息 </summary>
    public class GroupInfo
    {
        /// <summary> 群账号 </summary>
        public string groupId;       
        /// <summary> 群组名 </summary>
        public string name;          
        /// <summary> 群类型 </summary>
        public int type;         
        /// <summary> 权限 </summary>
        public int permission;   
        /// <summary> 群成员人数 </summary> 
        public int count;
    }

    /// <summary> 群组详情信息 </summary>
    public class GroupDetail
    {
        /// <summary> 群账号 </summary>
        public string groupId;       
        /// <summary> 群组名 </summary>
        public string name;          
        /// <summary> 群类型 </summary>
        public int type;         
        /// <summary> 权限 </summary>
        public int permission;   
        /// <summary> 群成员人数 </summary> 
        public int count;        
        /// <summary> 群组描述 </summary>
        public string declared;      
        /// <summary> 创建时间 </summary>
        public string dateCreated;   
        /// <summary> 群主账号 </summary>
        public string owner;       
    }

    /// <summary> 群成员基本信息 </summary>
    public class IMMember
    {
        /// <summary> 成员账号 </summary>
        public string voipAccount;
        /// <summary> 屏蔽IM消息标记 0：未屏蔽 1：屏蔽 </summary>
        public int isBan;
    }

    /// <summary> 群成员详细信息 </summary>
    public class IMMemberCard
    {
        /// <summary> 成员账号 </summary>
        public string voipAccount;   
        /// <summary> 成员姓名 </summary>
        public string display;       
        /// <summary> 成员电话 </summary>
        public string tel;           
        /// <summary> 成员邮箱 </summary>
        public string mail;          
        /// <summary> 成员备注信息 </summary>
        public string remark;        
        /// <summary> 组内别名 </summary>
        public string groupId;
    }

    #endregion

}
