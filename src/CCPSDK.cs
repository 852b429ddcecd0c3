/*
 * Declares the managed signatures of callbacks that native code calls with the C calling
 * convention, covering connection, call progress, video conference, interphone, instant messaging,
 * update download, network check and recording events. When an instance is passed to native code,
 * the interop marshaller produces a function pointer for it and converts each native argument into
 * the managed type shown. Each signature must match the native declaration exactly in parameter
 * order, sizes and calling convention, because a mismatch compiles cleanly and only corrupts the
 * call at run time. The delegate object must stay referenced from managed code for as long as
 * native code may call it, since the function pointer does not keep it alive.
 */
using Microsoft.VisualBasic;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace 酒店叫醒系统
{
    /// <summary>
    /// Cdecl makes the caller clean up the stack, so native code must be built to call these with
    /// the same convention or the stack is misaligned after every callback.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onGetCapabilityToken();

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onConnected();

    /// <summary>
    /// CloopenReason is passed by value, so its managed layout must match the native type byte for
    /// byte.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onConnectError(CloopenReason reason);

    /// <summary>
    /// The attribute leaves CharSet at its Ansi default, so each string parameter is read from a
    /// null-terminated single-byte native string, and characters outside the system code page do
    /// not survive the conversion.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onIncomingCallReceived(int callType, string callid, string caller);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onCallAlerting(string callid);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onCallProceeding(string callid);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onCallAnswered(string callid);

    /// <summary>
    /// CallbackInfo arrives by value, so the whole structure is copied from native memory and its
    /// field order and sizes must match the native definition.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onCallBack(CloopenReason reason, CallbackInfo data);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onMakeCallFailed(string callid, CloopenReason reason);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onCallReleased(string callid);

    /// <summary>
    /// With the Ansi default, char is marshalled as one byte and widened to a UTF-16 character, so
    /// a DTMF digit such as '5' arrives unchanged.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onDtmfReceived(string callid, char dtmf);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onCallMediaUpdateRequest(string callid, int request);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onCallMediaUpdateResponse(string callid, int response);

    /// <summary>
    /// An IntPtr is passed through unconverted, so the handler must read the structure behind it
    /// itself, for example with Marshal.PtrToStructure.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onReceiveVideoConferenceMsg(IntPtr VideoMsg);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onVideoConferenceDismiss(CloopenReason reason, string conferenceId);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onVideoConferenceExit(CloopenReason reason, string conferenceId);

    /// <summary>
    /// The marshaller cannot build a managed array from a bare pointer, so the element count
    /// arrives separately and the handler must use it to bound how many elements it reads from
    /// members.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onVideoConferenceMembers(CloopenReason reason, int count, IntPtr members);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onDownloadVideoConferencePortraits(CloopenReason reason, string conferenceId, string fileName, string sender);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onSwitchRealScreenToVoip(CloopenReason reason, string conferenceId, string member);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onVideoConferenceRemoveMember(CloopenReason reason, string conferenceId);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onVideoConferences(CloopenReason reason, int count, IntPtr conferences);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onVideoConferenceState(CloopenReason reason, string conferenceId);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onGetPortraitsFromVideoConference(CloopenReason reason, int count, IntPtr portraits);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onSendLocalPortrait(CloopenReason reason, string conferenceId, string fileName);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onRemoteVideoRatio(string callid, int width, int height);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onControlMicState(CloopenReason reason, string speaker);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onReleaseMicState(CloopenReason reason);
    /// <summary>
    /// userdata stays a raw pointer while intdata is a plain 32-bit integer, so the handler must
    /// interpret userdata itself.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onNotifyGeneralEvent(string callid, int eventType, IntPtr userdata, int intdata);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onReceiveInterphoneMsg(IntPtr msg);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onInterphoneState(CloopenReason reason, string confNo);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onInterphoneExit(CloopenReason reason, string confNo);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onInterphoneMembers(CloopenReason reason, int count, IntPtr members);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onReceiveInstanceMessage(IntPtr msg);

    /// <summary>
    /// data is not converted, unlike the structure arguments of onSendSMS and onCheckVersion.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onSendInstanceMessage(CloopenReason reason, IntPtr data);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onConfirmInstanceMessage(CloopenReason reason, string msgId, string VoipOrGroupid);

    /// <summary>
    /// IMAttachedDownloadMsg is copied by value like CallbackInfo and carries the same layout
    /// requirement.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onDownloadAttached(CloopenReason reason, IMAttachedDownloadMsg data);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onCallPaused(string callid);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onCallPausedByRemote(string callid);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onCallTransfered(string callid, string destination);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onCallMediaDisconnected(string callid, int reason, string recvStreamID);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onRecordVoiceCallStatus(string callid, string fileName, int status);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onResumed(string callid);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onSendSMS(CloopenReason reason, SendSMSInfo data);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onCheckVersion(CloopenReason reason, CheckVersionInfo data);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onLogInfo(string loginfo);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onDownloadUpdateFiles(CloopenReason reason, string fileName);

    /// <summary>
    /// Both sizes are 64-bit unsigned, so a ratio such as 512 / 2048 = 25% must be computed in a
    /// floating type, because ulong division gives 0 whenever rateSize is below fileSize.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onRateOfProgressDownloadUpdateFiles(CloopenReason reason, string fileName, ulong rateSize, ulong fileSize);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onRateOfProgressAttachMsgs(CloopenReason reason, string msgId, string fileName, ulong rateSize, ulong fileSize, string VoipOrGroupid);

    /// <summary>
    /// float and int match 32-bit native float and int, so the native side must not pass double or
    /// 64-bit values here.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onCheckNetStat(CloopenReason reason, float lost, int averageDelay);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onRateOfCheckNetStat(CloopenReason reason, int revCount, int delay);

    /// <summary>
    /// amplitude is a 64-bit double, unlike the 32-bit float used in onCheckNetStat.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onRecordingAmplitude(double amplitude, string VoipOrGroupid);
    /// <summary>
    /// Unlike onRecordingAmplitude and onFinishedPlaying, VoipOrGroupid arrives as a raw pointer,
    /// so the handler must convert it itself, for example with Marshal.PtrToStringAnsi.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onRecordingTimeOut(int ms, IntPtr VoipOrGroupid);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onFinishedPlaying(string VoipOrGroupid);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void onFirewallPolicyEnabled(string callid, int type, string IP);
}
