/*
 * Names the kinds of REST request, from voice verification codes and outbound marketing calls to
 * group, membership, speaking-permission and member-card operations.
 */
namespace 酒店叫醒系统
{
    /// <summary>
    /// REST请求类型，决定签名所用的账号及返回结果的解析方式
    /// </summary>
    enum RequestType
    {
        VoiceVerifyCode,
        MarketingOut,
        CreateGroup,
        ModifyGroup,
        DeleteGroup,
        GetPublicGroups,
        SearchPublicGroups,
        QueryGroupDetail,
        JoinGroup,
        InviteJoinGroup,
        DeleteGroupMember,
        LogoutGroup,
        QueryMember,
        QueryGroup,
        ForbidSpeak,
        AskJoin,
        InviteGroup,
        SetGroupMsg,
        QueryMemberCard,
        ModifyMemberCard
    }
}
