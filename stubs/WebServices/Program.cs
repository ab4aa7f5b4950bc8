// Stand-in for the two outside services the app calls, the weather download and the mobile-number SOAP
// service, each answering from its own small table. The app reaches it through the phone's proxy setting.
using System.Text.RegularExpressions;
using System.Xml.Linq;

var weather = new Dictionary<string, string[]>
{
    // code: city, temperature, weather, wind, index, index_d
    ["101010100"] = new[] { "北京", "3℃~-6℃", "晴", "北风3-4级", "寒冷", "天气寒冷，建议着厚羽绒服、毛皮大衣加厚毛衣等隆冬服装。" },
    ["101020100"] = new[] { "上海", "9℃~3℃", "多云", "东北风3-4级", "冷", "天气冷，建议着棉服、羽绒服、皮夹克加羊毛衫等冬季服装。" },
    ["101280101"] = new[] { "广州", "21℃~12℃", "晴", "微风", "舒适", "建议着长袖T恤、衬衫加单裤等服装。" },
    ["101210101"] = new[] { "杭州", "10℃~2℃", "小雨", "北风3-4级", "冷", "天气冷，建议着棉服、羽绒服、皮夹克加羊毛衫等冬季服装。" },
};
var mobiles = new Dictionary<string, string>
{
    ["1380013"] = "北京 北京 北京移动全球通卡",
    ["1390210"] = "上海 上海 上海移动神州行卡",
    ["1331234"] = "广东 广州 广东电信CDMA卡",
};
XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
XNamespace ws = "http://WebXml.com.cn/";

var app = WebApplication.CreateBuilder(args).Build();

app.MapGet("/data/{code}.html", (string code) =>
{
    if (!weather.TryGetValue(code, out var w))
        return Results.NotFound();
    DateTime today = DateTime.Today;
    var info = new
    {
        city = w[0],
        date_y = today.ToString("yyyy年M月d日"),
        week = "星期" + "日一二三四五六"[(int)today.DayOfWeek],
        temp1 = w[1],
        weather1 = w[2],
        wind1 = w[3],
        index = w[4],
        index_d = w[5],
    };
    return Results.Json(new { weatherinfo = info });
});

app.MapPost("/WebServices/MobileCodeWS.asmx", async (HttpRequest request) =>
{
    XDocument body = await XDocument.LoadAsync(request.Body, LoadOptions.None, CancellationToken.None);
    string code = (string)body.Descendants(ws + "mobileCode").FirstOrDefault() ?? "";
    XElement answer;
    if (!Regex.IsMatch(code, @"^\d{7,11}$"))
        answer = new XElement(soap + "Fault", new XElement("faultcode", "soap:Client"), new XElement("faultstring", "手机号码格式错误：" + code));
    else
        answer = new XElement(ws + "getMobileCodeInfoResponse", new XElement(ws + "getMobileCodeInfoResult",
            mobiles.TryGetValue(code.Substring(0, 7), out var place) ? code + "：" + place : "没有此号码记录"));
    var envelope = new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soap), new XElement(soap + "Body", answer));
    return Results.Content(envelope.ToString(SaveOptions.DisableFormatting), "text/xml; charset=utf-8", null, answer.Name.LocalName == "Fault" ? 500 : 200);
});

app.Run(app.Configuration["urls"] ?? "http://127.0.0.1:8088");
