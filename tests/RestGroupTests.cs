using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace 酒店叫醒系统.Tests
{
    [Collection("REST")]
    public class RestGroupTests
    {
        private readonly RestServerFixture server;

        public RestGroupTests(RestServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Takes the next callback, which must have this name, and requires reason 0 at index 1;
        /// the callback's own arguments start at index 2.
        /// </summary>
        private object[] Ok(string callback)
        {
            object[] answer = server.Next(callback);
            Assert.Equal(0, answer[1]);
            return answer;
        }

        private string Create(string name)
        {
            // Passes type 1, declared text 早上好 and permission 0; the new group id comes back as
            // the second callback argument.
            RestHttpAPI.instance.CreatGroup(name, 1, "早上好", 0);
            return (string)Ok("onCreateGroup")[2];
        }

        private GroupDetail Detail(string groupId)
        {
            RestHttpAPI.instance.QueryGroupDetail(groupId);
            return (GroupDetail)server.Next("onQueryGroupDetail")[2];
        }

        private List<string> Members(string groupId)
        {
            RestHttpAPI.instance.QueryMember(groupId);
            return ((List<IMMember>)Ok("onQueryMember")[3]).Select(m => m.voipAccount).ToList();
        }

        private List<string> MyGroups()
        {
            RestHttpAPI.instance.QueryGroup();
            return ((List<GroupInfo>)Ok("onQueryGroup")[2]).Select(g => g.groupId).ToList();
        }

        [Fact]
        public void GroupIsCreatedModifiedAndDeleted()
        {
            // The &, < and > must survive both the request XML and the reply, because the name is
            // compared exactly.
            string groupId = Create("前台 & <大堂>");
            GroupDetail detail = Detail(groupId);
            Assert.Equal("前台 & <大堂>", detail.name);
            Assert.Equal("subaccount", detail.owner);
            Assert.Equal("早上好", detail.declared);
            Assert.Equal(1, detail.count);

            RestHttpAPI.instance.ModifyGroup(groupId, "客房部", null, 1);
            Assert.Equal(groupId, Ok("onModifyGroup")[2]);
            detail = Detail(groupId);
            Assert.Equal("客房部", detail.name);
            Assert.Equal("早上好", detail.declared);
            Assert.Equal(1, detail.permission);

            RestHttpAPI.instance.DeleteGroup(groupId);
            Assert.Equal(groupId, Ok("onDeleteGroup")[2]);
            RestHttpAPI.instance.QueryGroupDetail(groupId);
            Assert.NotEqual(0, server.Next("onQueryGroupDetail")[1]);
        }

        [Fact]
        public void GroupsAreFoundPubliclyAndBySearch()
        {
            string first = Create("一楼叫醒");
            string second = Create("二楼叫醒");

            RestHttpAPI.instance.GetPublicGroups("");
            object[] answer = Ok("onGetPublicGroups");
            Assert.Matches("^[0-9]{14}$", (string)answer[2]);
            GroupInfo found = ((List<GroupInfo>)answer[3]).Single(g => g.groupId == first);
            Assert.Equal("一楼叫醒", found.name);
            Assert.Equal(1, found.count);
            Assert.Equal(1, found.type);

            // Of all the names these tests create, only 二楼叫醒 contains 二楼.
            RestHttpAPI.instance.SearchPublicGroups(null, "二楼");
            Assert.Equal(new[] { second }, ((List<GroupInfo>)Ok("onSearchPublicGroups")[2]).Select(g => g.groupId));
        }

        [Fact]
        public void MembersJoinAndLeave()
        {
            string groupId = Create("三楼");

            RestHttpAPI.instance.InviteJoinGroup(groupId, new[] { "8001", "8002" }, "请加入", 0);
            Ok("onInviteJoinGroup");
            RestHttpAPI.instance.DeleteGroupMember(groupId, new[] { "8001" });
            Ok("onDeleteGroupMember");
            RestHttpAPI.instance.AskJoin(groupId, "8003", 0);
            Ok("onAskJoin");
            // 8001 and 8002 were invited, 8001 removed, 8003 added by AskJoin with confirm 0, and
            // the creator is a member too; ordinal order puts the digits before subaccount.
            Assert.Equal(new[] { "8002", "8003", "subaccount" }, Members(groupId).OrderBy(m => m, System.StringComparer.Ordinal));

            RestHttpAPI.instance.LogoutGroup(groupId);
            Assert.Equal(groupId, Ok("onLogoutGroup")[2]);
            // QueryGroup lists only the groups that still hold the caller.
            Assert.DoesNotContain(groupId, MyGroups());
            RestHttpAPI.instance.JoinGroup(groupId, "我是前台");
            Ok("onJoinGroup");
            Assert.Contains(groupId, MyGroups());

            RestHttpAPI.instance.LogoutGroup(groupId);
            Ok("onLogoutGroup");
            RestHttpAPI.instance.InviteGroup(groupId, 0);
            Ok("onInviteGroup");
            Assert.Contains(groupId, MyGroups());
        }

        [Fact]
        public void MembersAreAdministered()
        {
            string groupId = Create("四楼");
            RestHttpAPI.instance.InviteJoinGroup(groupId, new[] { "8101" }, null, 0);
            Ok("onInviteJoinGroup");

            RestHttpAPI.instance.ForbidSpeak(groupId, "8101", 1);
            Ok("onForbidSpeak");
            RestHttpAPI.instance.QueryMember(groupId);
            Assert.Equal(1, ((List<IMMember>)Ok("onQueryMember")[3]).Single(m => m.voipAccount == "8101").isBan);
            RestHttpAPI.instance.ForbidSpeak(groupId, "8999", 1);
            Assert.NotEqual(0, server.Next("onForbidSpeak")[1]);

            RestHttpAPI.instance.SetGroupMsg(groupId, 1);
            Assert.Equal(groupId, Ok("onSetGroupMsg")[2]);

            var card = new IMMemberCard { groupId = groupId, voipAccount = "8101", display = "王经理", mail = "w@hotel.cn", tel = "13800008101", remark = "夜班" };
            RestHttpAPI.instance.ModifyMemberCard(card);
            Assert.Equal(groupId, Ok("onModifyMemberCard")[2]);
            RestHttpAPI.instance.QueryMemberCard(groupId, "8101");
            var read = (IMMemberCard)Ok("onQueryMemberCard")[2];
            Assert.Equal("8101", read.voipAccount);
            Assert.Equal(groupId, read.groupId);
            Assert.Equal("王经理", read.display);
            Assert.Equal("13800008101", read.tel);
            Assert.Equal("夜班", read.remark);
        }
    }
}
