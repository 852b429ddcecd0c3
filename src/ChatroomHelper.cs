/*
 * Declares callbacks for chatroom events that native code calls with the C calling convention,
 * using the same marshalling rules as the other callback delegates: strings are converted from
 * single-byte native strings and IntPtr arguments are left for the handler to read.
 */
using System;
using System.Runtime.InteropServices;
namespace 酒店叫醒系统
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void onReceiveChatroomMsg(IntPtr msg);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void onChatroomState(CloopenReason reason, string roomNo);

    /// <summary>
    /// As with the member lists, count gives how many entries the handler may read from chatrooms.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void onChatrooms(CloopenReason reason, int count, IntPtr chatrooms);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void onChatroomMembers(CloopenReason reason, int count, IntPtr members);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void onChatroomInviteMembers(CloopenReason reason, string roomNo);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void onChatroomRemoveMember(CloopenReason reason, string roomNo);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void onChatroomExit(CloopenReason reason, string roomNo);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void onChatroomDismiss(CloopenReason reason, string roomNo);
}
