using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Xunit;

// The server stand-in's own rules, posted to through the proxy setting as the game's pages are.
public class ServerTests
{
    public const string Url = "http://game-server.example/";
    static readonly HttpClient http = new HttpClient();

    public static string Post(string page, params string[] fields)
    {
        var form = new List<KeyValuePair<string, string>>();
        for (int i = 0; i < fields.Length; i += 2) form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
        return http.PostAsync(Url + page, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
    }

    static string[] Ranking() => http.GetStringAsync(Url + "arrow2/loadRanking.php").Result.Split('\n', StringSplitOptions.RemoveEmptyEntries);

    static string Upload(int wins)
    {
        string id = "server-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        Post("arrow2/updateDB.php", "id", id, "stat", "1|2|", "equip", "3|", "relics", "4|", "skin", "1", "skinLvs", "0|5|");
        for (int i = 0; i < wins; i++) Post("arrow2/updateScore.php", "id", id);
        return id;
    }

    [Fact]
    public void RankingListsUploadedProfilesByWinsAndLeavesOutAccountsWithoutOne()
    {
        string bare = "server-bare-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        Assert.Equal("{\"error\":0,\"isalready\":0}", Post("arrow2/account.php", "id", bare));
        Post("arrow2/updateScore.php", "id", bare);
        string id = Upload(2);

        var rows = Ranking();
        Assert.Contains(id + ",1|2|,3|,4|,2,1,0|5|", rows);
        Assert.DoesNotContain(rows, r => r.StartsWith(bare + ","));
        var wins = rows.Select(r => int.Parse(r.Split(',')[4])).ToList();
        Assert.Equal(wins.OrderByDescending(w => w), wins);
    }

    [Fact]
    public void SettlementPaysEachPlaceItsAmountOnce()
    {
        Upload(0);
        Upload(0);
        var top = Ranking().Take(2).Select(r => r.Split(',')[0]).ToArray();
        foreach (var id in top) Post("arrow2/getReward.php", "id", id);

        Post("admin/rankReward", "dia", "5|6");
        http.GetStringAsync(Url + "arrow2/checkRankReward.php").Wait();
        http.GetStringAsync(Url + "arrow2/checkRankReward.php").Wait();

        Assert.Equal("{\"error\":0,\"reward\":\"5\",\"ranking\":\"0\"}", Post("arrow2/getReward.php", "id", top[0]));
        Assert.Equal("{\"error\":0,\"reward\":\"6\",\"ranking\":\"1\"}", Post("arrow2/getReward.php", "id", top[1]));
        Assert.Equal("{\"error\":0,\"reward\":\"0\",\"ranking\":\"0\"}", Post("arrow2/getReward.php", "id", top[1]));
    }
}
