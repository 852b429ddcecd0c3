using System.Runtime.InteropServices;

namespace 酒店叫醒系统
{
    /// <summary>
    /// 视频会议信息结构体
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct VideoConference
    {
        /// <summary>
        /// 视频会议ID，由平台分配的唯一标识
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string VideoConferenceId;
        /// <summary>
        /// 视频会议名称
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string VideoConferenceName;
        /// <summary>
        /// 创建者号码或SID
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string creator;
        /// <summary>
        /// 有效性 只有有效才可以主动加入视频，其他无效成员加入要主动邀请
        /// </summary>
        public byte validate;
        /// <summary>
        /// 视频会议最大成员数
        /// </summary>
        public int square;
        /// <summary>
        /// 视频会议当前成员数
        /// </summary>
        public int join;
        /// <summary>
        /// 关键字 必须为utf-8 加入视频筛选查找指定会议
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string keywords;
    }
    /// <summary>
    /// Values are implicit and start at zero in declaration order, so inserting or reordering
    /// members changes the integers that native callbacks report; append new kinds at the end.
    /// </summary>
    public enum VideoConference_Type
    {
        /// <summary>
        /// 加入视频
        /// </summary>
        VideoConference_Type_Join,
        /// <summary>
        /// 退出视频
        /// </summary>
        VideoConference_Type_Exit,
        /// <summary>
        /// 解散视频
        /// </summary>
        VideoConference_Type_Dismiss,
        /// <summary>
        /// 删除视频成员
        /// </summary>
        VideoConference_Type_RemoveMember,
        /// <summary>
        /// 真实画面转为语音模式
        /// </summary>
        VideoConference_Type_SwitchRealScreen,
    }
    /// <summary>
    /// 视频会议通知的成员信息
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct VideoConferenceMember
    {
        /// <summary>
        /// 成员号码
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string number;
        /// <summary>
        /// 成员的身份
        /// </summary>
        public byte type;
        /// <summary>
        /// 成员的画面是否可见
        /// </summary>
        public byte screen;
    }

    /// <summary>
    /// 获取成员真实头像 临时文件列表
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public unsafe struct VideoConferencePortraits
    {
        /// <summary>
        /// 临时文件生成日期（格式："yyyyMMdd"）
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string dateUpdate;
        /// <summary>
        /// 临时文件发送人号码
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string sender;
        /// <summary>
        /// 临时文件名称
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string fileName;
        /// <summary>
        /// 临时文件下载地址
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string fileUrl;
    }

    /// <summary>
    /// 音视频编解码器类型
    /// </summary>
    enum codec_type
    {
        /// <summary>
        /// iLBC 音频
        /// </summary>
        codec_iLBC = 0,
        /// <summary>
        /// G.729 音频
        /// </summary>
        codec_G729,
        /// <summary>
        /// PCMU 音频
        /// </summary>
        codec_PCMU,
        /// <summary>
        /// PCMA 音频
        /// </summary>
        codec_PCMA,
        /// <summary>
        /// VP8 视频
        /// </summary>
        codec_VP8,
        /// <summary>
        /// H264 视频
        /// </summary>
        codec_H264,
        /// <summary>
        /// SILK8K 音频
        /// </summary>
        codec_SILK8K,
        /// <summary>
        /// SILK12K 音频
        /// </summary>
        codec_SILK12K,
        /// <summary>
        /// SILK16K 音频
        /// </summary>
        codec_SILK16K,
    }
}
