/*
 * Tests a feed page end to end. It first fetches the page and checks the default feed URL and
 * headline. It then serves one crafted RSS document from a local listener and posts the page's
 * form back with that listener's URL. Finally it checks how the items render.
 */
using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Categories
{
    public class FeedPageTests
    {
        private const string Page = "http://localhost:8080/Default.aspx";

        [Fact]
        public void PageListsTheDefaultFeedThenTheFeedTypedIntoTheBox()
        {
            WebClient client = new WebClient();
            string page = client.DownloadString(Page);
            // The URL box starts with the default feed address.
            Assert.Contains("value=\"http://localhost:8081/feed.xml\"", page);
            Assert.Contains("Stand-in headline", page);

            string categories = "";
            for (int i = 1; i <= 6; i++)
                categories += "<category>c" + i + "</category>";
            // Three items cover the edge cases: a long description with markup and six categories,
            // one with no categories, and one with only a title.
            string rss = "<rss><channel><item><title>Long one</title><link>http://x/1</link><pubDate>d1</pubDate><description>"
                + "<![CDATA[" + new string('a', 289) + "<b>" + new string('z', 20) + "]]></description>" + categories
                + "</item><item><title>No categories</title><link>http://x/2</link><pubDate>d2</pubDate><description>short</description></item><item><title>Bare</title></item></channel></rss>";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:8082/");
            listener.Start();
            // Serves exactly one request; GetContext blocks until the page's server-side fetch
            // arrives.
            Task.Run(() =>
            {
                HttpListenerContext context = listener.GetContext();
                byte[] body = Encoding.UTF8.GetBytes(rss);
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            });

            NameValueCollection form = new NameValueCollection();
            // Hidden fields are copied back HTML-decoded, because their values are encoded in the
            // markup.
            foreach (Match hidden in Regex.Matches(page, "type=\"hidden\" name=\"([^\"]*)\"[^>]*value=\"([^\"]*)\""))
                form[hidden.Groups[1].Value] = WebUtility.HtmlDecode(hidden.Groups[2].Value);
            // The button's name is read from the markup, and posting its value triggers the fetch.
            form[Regex.Match(page, "name=\"([^\"]*)\" value=\"Get feeds\"").Groups[1].Value] = "Get feeds";
            form["TbUrl"] = "http://localhost:8082/feed";
            page = Encoding.UTF8.GetString(client.UploadValues(Page, form));
            listener.Stop();

            Assert.Contains("value=\"http://localhost:8082/feed\"", page);
            Assert.DoesNotContain("Stand-in headline", page);
            Assert.Contains("<a href=\"http://x/1\">Long one</a>", page);
            // Expects a cut at 290 characters: 289 'a' plus '<', encoded, then the ellipsis.
            Assert.Contains(new string('a', 289) + "&lt;[...]", page);
            Assert.Contains("<span>c5</span>", page);
            // At most five categories are expected to show.
            Assert.DoesNotContain("c6", page);
            Assert.Contains("No categories", page);
            Assert.Contains("Bare", page);
        }
    }
}
