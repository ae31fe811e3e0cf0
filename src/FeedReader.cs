/*
 * Downloads an XML document with an HTTP GET and turns each item element into a Feed. ReadFeed
 * runs GetXMLFromService first, then ParseXMLToFeeds on the returned text. No state is kept
 * between calls. Network and parse exceptions are not caught and reach the caller.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml;
using System.Xml.Linq;

namespace Categories
{
    public class FeedReader
    {
        public static IEnumerable<Feed> ReadFeed(string url)
        {
            string xml = GetXMLFromService(url);
            IEnumerable<Feed> feeds = ParseXMLToFeeds(xml);
            return feeds;
        }

        private static IEnumerable<Feed> ParseXMLToFeeds(string xml)
        {
            StringReader reader = new StringReader(xml);
            XmlReaderSettings settings = new XmlReaderSettings();
            // DTDs are ignored and the resolver is null, so no DTD or external resource is loaded
            // during parsing.
            settings.DtdProcessing = DtdProcessing.Ignore;
            settings.XmlResolver = null;
            XDocument xdoc;
            using (XmlReader xmlReader = XmlReader.Create(reader, settings))
            {
                xdoc = XDocument.Load(xmlReader);
            }
            // Descendants matches item at any depth, e.g. rss/channel/item.
            var elements = xdoc.Root.Descendants("item");
            List<Feed> feeds = new List<Feed>();
            foreach (var element in elements)
            {
                // The explicit string casts yield null for a missing child instead of throwing;
                // description falls back to empty so its Length check works.
                string title = (string)element.Element("title");
                string link = (string)element.Element("link");
                string pubDate = (string)element.Element("pubDate");
                string description = (string)element.Element("description") ?? string.Empty;
                // A 500-character description becomes its first 290 characters plus "[...]", 295
                // in all, before encoding.
                if (description.Length > 290)
                    description = description.Substring(0, 290) + "[...]";
                description = System.Web.HttpUtility.HtmlEncode(description);
                var categoryElements = element.Elements("category");
                // At most the first five category values are kept.
                IEnumerable<string> categories = categoryElements.Select(categoryElement => categoryElement.Value).Take(5);
                Feed feed = new Feed(title, link, pubDate, description, categories);
                feeds.Add(feed);
            }

            return feeds;
        }

        private static string GetXMLFromService(string serviceUrl)
        {
            HttpWebRequest webrequest = System.Net.WebRequest.Create(serviceUrl) as HttpWebRequest;
            // 20000 milliseconds, i.e. 20 seconds.
            webrequest.Timeout = 20000;
            webrequest.Method = "GET";
            HttpWebResponse webresponse = webrequest.GetResponse() as HttpWebResponse;
            Stream stream = webresponse.GetResponseStream();
            string result = string.Empty;
            using (Stream rstream = stream)
            using (StreamReader sreader = new StreamReader(stream, true))
            {
                result = sreader.ReadToEnd();
            }
            return result;
        }
    }
}
