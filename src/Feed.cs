/*
 * Immutable record of one feed item: the constructor stores its five values as given and the
 * get-only properties expose them, with no null checks.
 */
using System.Collections.Generic;

namespace Categories
{
    public class Feed
    {
        public Feed(string title, string link, string pubDate, string description, IEnumerable<string> categories)
        {
            Title = title;
            Link = link;
            PubDate = pubDate;
            Description = description;
            Categories = categories;
        }

        public string Title { get; }
        public string Link { get; }
        public string PubDate { get; }
        public string Description { get; }
        /// <summary>
        /// Holds the sequence that was passed in, so a lazy sequence runs again on each
        /// enumeration.
        /// </summary>
        public IEnumerable<string> Categories { get; }
    }
}
