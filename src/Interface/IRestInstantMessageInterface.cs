using 酒店叫醒系统;
using System.Collections.Generic;

namespace 酒店叫醒系统.Interface
{
    /// <summary>
    /// Implementers receive results of group REST requests; the reason is an integer result code
    /// and should be checked before groupId or any list is used, since these may be null or empty
    /// on failure.
    /// </summary>
    public interface IRestInstantMessageInterface
    {
        /// <summary>
        /// [Restful接口] 创建群组结果返回。<p>
        /// @param ret Restful接口请求处理结果
        /// @param groupId Restful返回的群组ID
        /// </summary>
        void onCreateGroup(int reason, string groupId);

        /// <summary>
        /// [Restful接口] 修改群组结果返回。<p>
        /// @param ret Restful接口请求处理结果
        /// @param groupId Restful返回的群组ID
        /// </summary>
        void onModifyGroup(int reason, string groupId);

        /// <summary>
        /// [Restful接口] 解散群组结果返回。<p>
        /// @param ret Restful接口请求处理结果
        /// @param groupId Restful返回的群组ID
        /// </summary>
        void onDeleteGroup(int reason, string groupId);

        /// <summary>
        /// [Restful接口] 获取公开群组结果返回。<p>
        /// @param reason Restful接口请求处理结果
        /// @param updateTime  获取公开群信息的更新时间，格式："yyyyMMddHHmmss"
        /// </summary>
        void onGetPublicGroups(int reason, string updateTime, List<GroupInfo> groups);

        /// <summary>
        /// [Restful接口] 查询公开群组结果返回。<p>
        /// @param ret Restful接口请求处理结果
        /// </summary>
        void onSearchPublicGroups(int reason, List<GroupInfo> groups);

        /// <summary>
        /// [Restful接口] 查询群组详细资料结果返回。<p>
        /// @param ret Restful接口请求处理结果
        /// </summary>
        void onQueryGroupDetail(int reason, GroupDetail group);

        /// <summary>
        /// [Restful接口] 入群申请结果通知。<p>
        /// @param ret Restful接口请求处理结果
        /// </summary>
        void onJoinGroup(int reason, string groupId);

        /// <summary>
        /// [Restful接口] 邀请成员加入群组结果通知。<p>
        /// @param reason Restful接口请求处理结果
        /// </summary>
        void onInviteJoinGroup(int reason, string groupId);

        /// <summary>
        /// [Restful接口] 删除群成员结果通知。<p>
        /// @param reason Restful接口请求处理结果
        /// </summary>
        void onDeleteGroupMember(int reason, string groupId);

        /// <summary>
        /// [Restful接口] 主动退出群组结果通知。<p>
        /// @param reason Restful接口请求处理结果
        /// </summary>
        void onLogoutGroup(int reason, string groupId);

        /// <summary>
        /// [Restful接口] 查询群成员结果返回。<p>
        /// @param reason Restful接口请求处理结果
        /// @param members 群成员信息集合
        /// </summary>
        void onQueryMember(int reason, string groupId, List<IMMember> members);

        /// <summary>
        /// [Restful接口] 获取已登录账号加入的群信息。<p>
        /// @param reason Restful接口请求处理结果
        /// @param groups 群组信息
        /// </summary>
        void onQueryGroup(int reason, List<GroupInfo> groups);

        /// <summary>
        /// [Restful接口] 群管理接口结果返回。<p>
        /// @param ret Restful接口请求处理结果
        /// </summary>
        void onForbidSpeak(int reason, string groupId);

        /// <summary>
        /// [Restful接口] 验证群（入群申请）结果返回。<p>
        /// @param ret Restful接口请求处理结果
        /// @param groupId Restful返回的群组ID
        /// </summary>
        void onAskJoin(int reason, string groupId);

        /// <summary>
        /// [Restful接口] 邀请入群结果返回。<p>
        /// @param ret Restful接口请求处理结果
        /// @param groupId Restful返回的群组ID
        /// </summary>
        void onInviteGroup(int reason, string groupId);

        /// <summary>
        /// [Restful接口] 消息免打扰结果返回。<p>
        /// @param ret Restful接口请求处理结果
        /// @param groupId Restful返回的群组ID
        /// </summary>
        void onSetGroupMsg(int reason, string groupId);

        /// <summary>
        /// [Restful接口] 群成员群名片结果返回。<p>
        /// @param ret Restful接口请求处理结果
        /// @param memberCard 群成员群名片
        /// </summary>
        void onQueryMemberCard(int reason, IMMemberCard memberCard);

        /// <summary>
        /// [Restful] 修改群成员名片结果返回。<p>
        /// @param ret Restful接口请求处理结果
        /// @param groupId Restful返回的群组ID
        /// </summary>
        void onModifyMemberCard(int reason, string groupId);
    }
}
