// Stand-in for the game's ranking server (PHP pages): accounts, profiles, wins, ranking and rank rewards, kept in a JSON file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;

var builder = WebApplication.CreateBuilder(args);
var port = builder.Configuration["port"] ?? builder.Configuration["GAME_SERVER_PORT"] ?? "8099";
var path = builder.Configuration["GAME_SERVER_DATA"] ?? "gameserver.json";
var db = File.Exists(path) ? JsonSerializer.Deserialize<Db>(File.ReadAllText(path)) : new Db();
var app = builder.Build();

Account Acc(string id) => db.Accounts.TryGetValue(id, out var a) ? a : db.Accounts[id] = new Account();
// Players with a profile, most wins first: the rows the game lists and the places rewards go to.
List<KeyValuePair<string, Account>> Ranked() => db.Accounts.Where(a => a.Value.Stat != "").OrderByDescending(a => a.Value.Win).ToList();

void Page(string page, Func<IFormCollection, object> handle) => app.MapMethods(page, new[] { "GET", "POST" }, async (HttpRequest r) =>
{
    var form = r.HasFormContentType ? await r.ReadFormAsync() : FormCollection.Empty;
    lock (db)
    {
        var reply = handle(form);
        File.WriteAllText(path, JsonSerializer.Serialize(db));
        return reply is string s ? Results.Text(s) : Results.Json(reply);
    }
});

Page("/arrow2/account.php", f =>
{
    var already = db.Accounts.ContainsKey(f["id"].ToString());
    Acc(f["id"].ToString());
    return new { error = 0, isalready = already ? 1 : 0 };
});
Page("/arrow2/updateDB.php", f =>
{
    var a = Acc(f["id"].ToString());
    a.Stat = f["stat"].ToString();
    a.Equip = f["equip"].ToString();
    a.Relics = f["relics"].ToString();
    a.Skin = f["skin"].ToString();
    a.SkinLvs = f["skinLvs"].ToString();
    return new { error = 0 };
});
Page("/arrow2/updateScore.php", f =>
{
    Acc(f["id"].ToString()).Win++;
    return new { error = 0 };
});
Page("/arrow2/loadRanking.php", f => string.Concat(Ranked().Select(p =>
    $"{p.Key},{p.Value.Stat},{p.Value.Equip},{p.Value.Relics},{p.Value.Win},{p.Value.Skin},{p.Value.SkinLvs}\n")));
// Pays out a posted settlement: the n-th place of the ranking gets the n-th amount.
Page("/arrow2/checkRankReward.php", f =>
{
    var ranked = Ranked();
    for (int i = 0; i < db.Pending.Count && i < ranked.Count; i++)
    {
        var w = db.Rewards.TryGetValue(ranked[i].Key, out var old) ? old : db.Rewards[ranked[i].Key] = new Reward();
        w.Dia += db.Pending[i];
        w.Ranking = i;
    }
    db.Pending.Clear();
    return new { error = 0 };
});
Page("/arrow2/getReward.php", f =>
{
    db.Rewards.Remove(f["id"].ToString(), out var w);
    return new { error = 0, reward = (w?.Dia ?? 0).ToString(), ranking = (w?.Ranking ?? 0).ToString() };
});
// Operator's page: dia=100|50|30 sets the amounts per place for the next checkRankReward.php.
Page("/admin/rankReward", f =>
{
    db.Pending = f["dia"].ToString().Split('|', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
    return new { error = 0 };
});

app.Run($"http://127.0.0.1:{port}");

class Db
{
    public Dictionary<string, Account> Accounts { get; set; } = new();
    public Dictionary<string, Reward> Rewards { get; set; } = new();
    public List<int> Pending { get; set; } = new();
}

class Account
{
    public string Stat { get; set; } = "";
    public string Equip { get; set; } = "";
    public string Relics { get; set; } = "";
    public string Skin { get; set; } = "";
    public string SkinLvs { get; set; } = "";
    public int Win { get; set; }
}

class Reward
{
    public int Dia { get; set; }
    public int Ranking { get; set; }
}
