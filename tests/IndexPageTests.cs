using System.Net;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Npgsql;
using Xunit;

/// <summary>
/// Drives Index.aspx on the running site as a browser does, and reads the rows it stores in the
/// database that src/Web.config names.
/// </summary>
public class IndexPageTests
{
    const string Url = "http://127.0.0.1:8080/Index.aspx";
    static readonly HttpClient http = new HttpClient();
    static readonly string connectionString = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "../../../../src/Web.config"))
        .Descendants("add").First(a => (string)a.Attribute("name") == "QuasaLia").Attribute("connectionString").Value;

    // Button, text box, location and audit description of each block, as the code-behind pairs them.
    public static readonly TheoryData<string, string, string, string> Blocks = new TheoryData<string, string, string, string>
    {
        { "btnWelcome", "txtHome_Index_Message", "头部欢迎用语", "首页欢迎词，状态：更改。" },
        { "btnKnowMore", "txtHOME_INDEX_KNOWMORE", "中部了解更多用语", "了解更多，状态：更改。" },
        { "btnValue", "txtHome_Index_Family_Values", "中部家庭价值观", "家庭价值观，状态：更改。" },
        { "btnValueDetail", "txtHome_Index_Family_Values_Detail", "中部家庭价值观详情", "家庭价值观详情，状态：更改。" },
        { "btnWorkWithUS", "txtBase_WorkWithUS", "中部我们一起工作", "与我们一起工作，状态：更改。" },
    };

    [Fact]
    public async Task OpeningThePageShowsEachBlockInItsOwnBox()
    {
        SetAllBlocks("stored");
        string page = await http.GetStringAsync(Url);
        foreach (object[] block in Blocks)
        {
            Match box = Regex.Match(page, $"id=\"{block[1]}\">\\r?\\n?(.*?)</textarea>", RegexOptions.Singleline);
            Assert.Equal($"stored {block[2]}", WebUtility.HtmlDecode(box.Groups[1].Value));
        }
    }

    [Theory]
    [MemberData(nameof(Blocks))]
    public async Task EachButtonSavesItsOwnBlockWithOneAuditRow(string button, string box, string location, string description)
    {
        SetAllBlocks("old");
        object lastAudit = Scalar("select coalesce(max(Id), 0) from OperationalTransaction");

        HttpResponseMessage response = await Click(button, box, "  new text  ");

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        foreach (object[] block in Blocks)
            Assert.Equal((string)block[2] == location ? "new text" : $"old {block[2]}", Content((string)block[2]));
        // One row only: a second one would join the aggregate after a ';'.
        Assert.Equal($"{description} 页面操作 更改", Scalar("select string_agg(OperationDescription || ' ' || OperationType || ' ' || OperationResult, ';') from OperationalTransaction where Id > @p0", lastAudit));
    }

    [Fact]
    public async Task AFailedAuditInsertRollsTheBlockBack()
    {
        SetAllBlocks("old");
        Scalar("alter table OperationalTransaction add constraint refuse_audit check (false) not valid");
        try
        {
            HttpResponseMessage response = await Click("btnWelcome", "txtHome_Index_Message", "new text");
            Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
        }
        finally
        {
            Scalar("alter table OperationalTransaction drop constraint refuse_audit");
        }
        Assert.Equal("old 头部欢迎用语", Content("头部欢迎用语"));
    }

    /// <summary>
    /// Opens the page, then posts it back with its hidden fields, every box (the given one holding
    /// the given text, the others a text of their own) and the clicked button.
    /// </summary>
    static async Task<HttpResponseMessage> Click(string button, string box, string text)
    {
        string page = await http.GetStringAsync(Url);
        Dictionary<string, string> form = new Dictionary<string, string> { [button] = "保存" };
        foreach (object[] block in Blocks)
            form[(string)block[1]] = "other text";
        form[box] = text;
        foreach (Match hidden in Regex.Matches(page, "<input type=\"hidden\" name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\""))
            form[hidden.Groups[1].Value] = WebUtility.HtmlDecode(hidden.Groups[2].Value);
        return await http.PostAsync(Url, new FormUrlEncodedContent(form));
    }

    static void SetAllBlocks(string prefix) => Scalar("update PageMaintenance set Content = @p0 || ' ' || LocationName", prefix);

    static object Content(string location) => Scalar("select Content from PageMaintenance where LocationName = @p0", location);

    /// <summary>
    /// Runs one statement with positional parameters @p0, @p1, ... and returns its first value.
    /// </summary>
    static object Scalar(string sql, params object[] values)
    {
        using NpgsqlConnection conn = new NpgsqlConnection(connectionString);
        conn.Open();
        using NpgsqlCommand cmd = new NpgsqlCommand(sql, conn);
        for (int i = 0; i < values.Length; i++)
            cmd.Parameters.AddWithValue($"p{i}", values[i]);
        return cmd.ExecuteScalar();
    }
}
