// Stand-in for the cloud telephony platform's REST server, for the tests and the example only.
// The real server places phone calls and is not rebuilt: this one checks each request's account,
// Authorization header, its timestamp (within five minutes of this machine's clock) and sig, keeps
// groups, members, cards and calls in memory, answers from them, and writes one console line for each
// call it would have placed.
// Start: dotnet run --project stubs/RestServer -- --urls https://localhost:8883
// Settings (with their defaults): --MainAccount=mainaccount --MainToken=maintoken
//   --SubAccount=subaccount --SubToken=subtoken --AppId=wakeupapp
using System.Globalization;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using System.Xml.Linq;

// Each POST is matched on kind, account, area and action, and its body is parsed as XML, with an
// empty body read as an empty Request. The account and sig are then checked, and Handle runs under
// a lock on the groups dictionary, so every request reads and changes the in-memory state alone.
// Every reply is a Response element holding a statusCode and any content.
const string Ok = "000000";
const string AuthFailed = "111105";
const string UnknownAppId = "111106";
const string NoSuchGroup = "590010";
const string NoSuchMember = "590011";

var builder = WebApplication.CreateBuilder(args);
builder.WebHost.ConfigureKestrel(kestrel => kestrel.ConfigureHttpsDefaults(https => https.ServerCertificate =
    X509Certificate2.CreateFromPemFile(Path.Combine(AppContext.BaseDirectory, "localhost.crt"),
                                       Path.Combine(AppContext.BaseDirectory, "localhost.key"))));
var app = builder.Build();
var config = app.Configuration;
var accounts = new Dictionary<string, (string Account, string Token)>
{
    ["Accounts"] = (config["MainAccount"] ?? "mainaccount", config["MainToken"] ?? "maintoken"),
    ["SubAccounts"] = (config["SubAccount"] ?? "subaccount", config["SubToken"] ?? "subtoken"),
};
string appId = config["AppId"] ?? "wakeupapp";
var groups = new Dictionary<string, Group>();
long lastGroup = 8000000000;

app.MapPost("/2013-12-26/{kind}/{account}/{area}/{action}", async (HttpRequest request, string kind, string account, string area, string action) =>
{
    string text = await new StreamReader(request.Body).ReadToEndAsync();
    XElement body;
    try
    {
        body = text.Trim().Length == 0 ? new XElement("Request") : XElement.Parse(text);
    }
    catch (XmlException)
    {
        return Results.BadRequest();
    }
    if (!accounts.TryGetValue(kind, out var owner) || owner.Account != account || !Signed(request, owner.Account, owner.Token))
        return Answer(AuthFailed);
    lock (groups)
    {
        return Handle(kind + "/" + area + "/" + action, body, account);
    }
});

app.Run();

IResult Handle(string route, XElement body, string me)
{
    string Get(string name) => (string)body.Element(name);
    int Number(string name) => (int?)body.Element(name) ?? 0;
    IEnumerable<string> Members() => body.Element("members")?.Elements("member").Select(m => m.Value) ?? [];

    switch (route)
    {
        case "Accounts/Calls/LandingCalls":
        case "Accounts/Calls/VoiceVerify":
            if (Get("appId") != appId)
                return Answer(UnknownAppId);
            bool landing = route.EndsWith("LandingCalls");
            Console.WriteLine(landing
                ? $"LandingCalls: ringing {Get("to")} to play {Get("mediaName")} {Get("playTimes")} time(s)"
                : $"VoiceVerify: ringing {Get("to")} to say code {Get("verifyCode")} {Get("playTimes")} time(s)");
            return Answer(Ok, new XElement(landing ? "LandingCall" : "VoiceVerify",
                new XElement("callSid", Guid.NewGuid().ToString("N")), new XElement("dateCreated", Now())));
        case "SubAccounts/Group/CreateGroup":
            var created = new Group
            {
                Id = "g" + ++lastGroup, Name = Get("name"), Type = Number("type"), Declared = Get("declared") ?? "",
                Permission = Number("permission"), Owner = me, Created = Now(), Updated = Now(),
            };
            created.Members[me] = new Member();
            groups[created.Id] = created;
            return Answer(Ok, new XElement("groupId", created.Id));
        case "SubAccounts/Group/GetPublicGroups":
            string since = Get("lastUpdateTime") ?? "";
            return Answer(Ok, new XElement("updateTime", Now()), GroupList(groups.Values.Where(g => string.CompareOrdinal(g.Updated, since) > 0)));
        case "SubAccounts/Group/SearchPublicGroups":
            return Answer(Ok, GroupList(groups.Values.Where(g => (Get("groupId") == null || g.Id == Get("groupId"))
                                                                && (Get("name") == null || g.Name.Contains(Get("name"))))));
        case "SubAccounts/Member/QueryGroup":
            return Answer(Ok, GroupList(groups.Values.Where(g => g.Members.ContainsKey(me))));
    }

    if (!groups.TryGetValue(Get("groupId") ?? Get("belong") ?? "", out Group group))
        return Answer(NoSuchGroup);
    Member member;
    switch (route)
    {
        case "SubAccounts/Group/ModifyGroup":
            group.Name = Get("name") ?? group.Name;
            group.Declared = Get("declared") ?? group.Declared;
            group.Permission = Number("permission");
            group.Updated = Now();
            return Answer(Ok);
        case "SubAccounts/Group/DeleteGroup":
            groups.Remove(group.Id);
            return Answer(Ok);
        case "SubAccounts/Group/QueryGroupDetail":
            return Answer(Ok, new XElement("name", group.Name), new XElement("type", group.Type),
                new XElement("permission", group.Permission), new XElement("count", group.Members.Count),
                new XElement("owner", group.Owner), new XElement("dateCreated", group.Created), new XElement("declared", group.Declared));
        case "SubAccounts/Group/JoinGroup":
            group.Members.TryAdd(me, new Member());
            return Answer(Ok);
        case "SubAccounts/Group/InviteJoinGroup":
            foreach (string invited in Members())
                group.Members.TryAdd(invited, new Member());
            return Answer(Ok);
        case "SubAccounts/Group/DeleteGroupMember":
            foreach (string removed in Members())
                group.Members.Remove(removed);
            return Answer(Ok);
        case "SubAccounts/Group/LogoutGroup":
            return Answer(group.Members.Remove(me) ? Ok : NoSuchMember);
        case "SubAccounts/Member/QueryMember":
            return Answer(Ok, new XElement("members", group.Members.Select(m => new XElement("member",
                new XElement("voipAccount", m.Key), new XElement("isBan", m.Value.IsBan)))));
        case "SubAccounts/Member/AskJoin":
            if (Number("confirm") == 0)
                group.Members.TryAdd(Get("asker"), new Member());
            return Answer(Ok);
        case "SubAccounts/Member/InviteGroup":
            if (Number("confirm") == 0)
                group.Members.TryAdd(me, new Member());
            return Answer(Ok);
        case "SubAccounts/Member/ForbidSpeak":
            if (!group.Members.TryGetValue(Get("member") ?? "", out member))
                return Answer(NoSuchMember);
            member.IsBan = Number("operation");
            return Answer(Ok);
        case "SubAccounts/Member/SetGroupMsg":
            if (!group.Members.TryGetValue(me, out member))
                return Answer(NoSuchMember);
            member.Rule = Number("rule");
            return Answer(Ok);
        case "SubAccounts/Member/QueryCard":
            if (!group.Members.TryGetValue(Get("other") ?? "", out member))
                return Answer(NoSuchMember);
            return Answer(Ok, new XElement("display", member.Display), new XElement("belong", group.Id),
                new XElement("mail", member.Mail), new XElement("tel", member.Tel), new XElement("remark", member.Remark));
        case "SubAccounts/Member/ModifyCard":
            if (!group.Members.TryGetValue(Get("voipAccount") ?? "", out member))
                return Answer(NoSuchMember);
            member.Display = Get("display");
            member.Mail = Get("mail");
            member.Tel = Get("tel");
            member.Remark = Get("remark");
            return Answer(Ok);
        default:
            return Results.NotFound();
    }
}

static bool Signed(HttpRequest request, string account, string token)
{
    string[] auth;
    try
    {
        auth = Encoding.UTF8.GetString(Convert.FromBase64String(request.Headers.Authorization.ToString())).Split(':');
    }
    catch (FormatException)
    {
        return false;
    }
    return auth.Length == 2 && auth[0] == account
        && DateTime.TryParseExact(auth[1], "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime sent)
        && Math.Abs((DateTime.Now - sent).TotalMinutes) < 5
        && request.Query["sig"].ToString() == Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(account + token + auth[1])));
}

static XElement GroupList(IEnumerable<Group> list) =>
    new XElement("groups", list.Select(g => new XElement("group", new XElement("groupId", g.Id), new XElement("name", g.Name),
        new XElement("count", g.Members.Count), new XElement("type", g.Type), new XElement("permission", g.Permission))));

static IResult Answer(string code, params object[] content) =>
    Results.Content(new XElement("Response", new XElement("statusCode", code), content).ToString(SaveOptions.DisableFormatting), "application/xml");

static string Now() => DateTime.Now.ToString("yyyyMMddHHmmss");

class Group
{
    public string Id, Name, Declared, Owner, Created, Updated;
    public int Type, Permission;
    public Dictionary<string, Member> Members = new();
}

class Member
{
    public int IsBan, Rule;
    public string Display = "", Mail = "", Tel = "", Remark = "";
}
