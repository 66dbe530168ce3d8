/*
 * Tests the service end to end over HTTP. The static Host is built before Get first reads it:
 * Start recreates the CCYPDB.db SQLite file from the schema and seed scripts and opens a host on
 * port 8081. Get fetches a path and deserializes the JSON body, and every test shares that one
 * host and database file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Json;
using System.ServiceModel.Web;
using CCYPWcfService;
using Microsoft.Data.Sqlite;
using ServiceLayer.ModelLayer;
using Xunit;

public class GetFirstMenuTests
{
    static readonly WebServiceHost Host = Start();

    static WebServiceHost Start()
    {
        // File.Delete does nothing when the file is absent, and removing it drops rows left by
        // earlier runs.
        File.Delete("CCYPDB.db");
        Execute(File.ReadAllText("CCYPDB.sql") + File.ReadAllText("seed.sql"));
        var host = new WebServiceHost(typeof(GetFirstMenu), new Uri("http://127.0.0.1:8081/"));
        host.Open();
        return host;
    }

    static void Execute(string sql)
    {
        using (var connection = new SqliteConnection("Data Source=CCYPDB.db"))
        {
            connection.Open();
            new SqliteCommand(sql, connection).ExecuteNonQuery();
        }
    }

    static T Get<T>(string path)
    {
        using (var stream = new WebClient().OpenRead(Host.BaseAddresses[0] + path))
            return (T)new DataContractJsonSerializer(typeof(T)).ReadObject(stream);
    }

    /// <summary>
    /// Keeps response order, so assertions check ordering as well as membership.
    /// </summary>
    static int[] Ids(string path) => Get<List<CCYPTitle>>(path).Select(x => x.CID).ToArray();

    [Fact]
    public void GetList()
    {
        Assert.Equal(new[] { "餐饮", "医疗" }, Get<List<Category>>("GetList/1").Select(x => x.CN));
        // A JSON null body deserializes to null, so an id with no categories is expected to give
        // null rather than an empty list.
        Assert.Null(Get<List<Category>>("GetList/0"));
    }

    [Fact]
    public void GetSecondMenuList()
    {
        var first = Get<List<SecondList>>("GetSecondMenuList/1/1").Single();
        Assert.Equal(new object[] { "A1", "中餐", 3 }, new object[] { first.IndexCode, first.CN, first.ListCount });
        Assert.Equal("C21", Get<List<SecondList>>("GetSecondMenuList/3/2").Single().IndexCode);
    }

    [Fact]
    public void GetThirdMenuList() => Assert.Equal(new[] { 3, 1, 2 }, Ids("GetThirdMenuList/A1/-71.06/42.35"));

    [Fact]
    public void GetDetailList()
    {
        var detail = Get<List<CCYPDetail>>("GetDetailList/4").Single();
        Assert.Equal(new[] { "华人牙科", "dental@x.com", "Flushing", "40.75" }, new[] { detail.ChineseName, detail.Email, detail.City, detail.Latitude });
        // The change persists in the shared file, and the refetch expects the new city, so the
        // detail must be read per request.
        Execute("UPDATE CCYPBranch SET City='Bayside' WHERE BranchID=4");
        Assert.Equal("Bayside", Get<List<CCYPDetail>>("GetDetailList/4").Single().City);
    }

    [Fact]
    public void GetSearchResult()
    {
        // With the same term and coordinates, Current Location is expected to keep 1,2,3, while
        // Boston reorders the results to 3,1,2 with the middle entry at distance 0 to six places,
        // and an unknown city yields null.
        Assert.Equal(new[] { 1, 2, 3 }, Ids("GetSearchResult/龙/Current Location/-73.83/40.76"));
        var fromBoston = Get<List<CCYPTitle>>("GetSearchResult/龙/Boston/-73.83/40.76");
        Assert.Equal(new[] { 3, 1, 2 }, fromBoston.Select(x => x.CID));
        Assert.Equal(0, fromBoston[1].Distance, 6);
        Assert.Null(Get<List<CCYPTitle>>("GetSearchResult/龙/Nowhere/-73.83/40.76"));
    }

    [Fact]
    public void GetBookmarks() => Assert.Equal(new[] { 1, 2, 3 }, Ids("GetBookmarks/3,1,2/-73.83/40.76"));

    [Fact]
    public void GetHistorys() => Assert.Equal(new[] { 3, 1, 2 }, Ids("GetHistorys/3,1,2/-73.83/40.76"));
}
