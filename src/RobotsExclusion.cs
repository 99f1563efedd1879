/*
 * Parses robots.txt text into regular-expression allow and disallow lists for three user-agent
 * groups (*, Googlebot and Googlebot-Image) and answers whether an absolute URL may be crawled.
 * The constructor does all the parsing. The static ReadRobotsTxt methods fetch the text for a
 * domain and return null on a web error, and null text parses to empty lists that allow
 * everything. CheckWebPageUrl tests the * and Googlebot rules of this domain. CheckImageUrl tests
 * the * and Googlebot-Image rules, fetching and caching the robots.txt text of any external domain
 * the image is on. Each check tries allow patterns first, then disallow patterns, and defaults to
 * allowed.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace sSitemapEditor
{
    public class RobotsExclusion
    {

        /// <summary>
        /// Prefix that every generated pattern is anchored to; it is also joined with "/" in
        /// CheckImageUrl to decide whether an address is external.
        /// </summary>
        private string _domain;

        /// <summary>
        /// Regex strings built from path rules, one list per agent group and rule kind, filled only
        /// by the constructor.
        /// </summary>
        private List<string> allUserAgentDisallowPatternsList;
        private List<string> googleDisallowPatternsList;
        private List<string> googleImageDisallowPatternsList;

        private List<string> allUserAgentAllowPatternsList;
        private List<string> googleAllowPatternsList;
        private List<string> googleImageAllowPatternsList;

        /// <summary>
        /// Robots.txt text per external domain, kept for the life of this instance; a failed
        /// download is stored as null, so it is not retried and that domain counts as unrestricted.
        /// </summary>
        private SortedDictionary<string, string> externalRobotsTxtCollection;

        public RobotsExclusion(string domain, string text)
        {
            _domain = domain;

            allUserAgentDisallowPatternsList = new List<string>();
            googleDisallowPatternsList = new List<string>();
            googleImageDisallowPatternsList = new List<string>();

            allUserAgentAllowPatternsList = new List<string>();
            googleAllowPatternsList = new List<string>();
            googleImageAllowPatternsList = new List<string>();

            externalRobotsTxtCollection = new SortedDictionary<string, string>();

            // Null or empty text leaves every list empty, so every check returns true.
            if (String.IsNullOrEmpty(text))
            {
                return;
            }

            NameValueCollection disallowNameValue = new NameValueCollection();
            NameValueCollection allowNameValue = new NameValueCollection();

            StringReader sr = new StringReader(text);
            string currentUserAgent = "";
            bool userAgentLine = false;
            while (sr.Peek() > -1)
            {
                string temp = sr.ReadLine();
                // Everything from the first # on is a comment and is removed before matching.
                int commentIndex = temp.IndexOf("#");
                string line = "";
                if (commentIndex < 0)
                {
                    line = temp;
                }
                else
                {
                    line = temp.Substring(0, commentIndex);
                }

                // The lookbehind makes the match value just the agent token after "User-agent:".
                Match userAgentMatch = Regex.Match(line, "(?<=^\\s*User-agent\\s*:\\s*)\\S+", RegexOptions.IgnoreCase);
                if (userAgentMatch.Success)
                {
                    // User agents are upper-cased so the lookups by "GOOGLEBOT" and
                    // "GOOGLEBOT-IMAGE" below match any casing. Consecutive User-agent lines form
                    // one group, kept space-separated, and share the rules that follow.
                    string userAgent = userAgentMatch.Value.ToUpperInvariant();
                    // E.g. "User-agent: Googlebot" followed by "User-agent: *" gives "GOOGLEBOT
                    // *", and each rule after them is added under both keys.
                    currentUserAgent = (userAgentLine && currentUserAgent.Length > 0) ? currentUserAgent + " " + userAgent : userAgent;
                    userAgentLine = true;
                    continue;
                }
                // Grouping continues only across lines that are blank once comments are removed;
                // any other line, such as a rule or a Sitemap line, makes the next User-agent
                // start a new group.
                userAgentLine = userAgentLine && String.IsNullOrWhiteSpace(line);

                // Only paths starting with / match, so an empty "Disallow:" adds no rule; rules
                // seen before any User-agent line are dropped.
                Match disallowMatch = Regex.Match(line, @"(?<=^\s*Disallow\s*:\s*)/\S*", RegexOptions.IgnoreCase);
                if (disallowMatch.Success)
                {
                    if (currentUserAgent.Length > 0)
                    {
                        foreach (string userAgent in currentUserAgent.Split(' '))
                        {
                            disallowNameValue.Add(userAgent, disallowMatch.Value);
                        }
                    }
                    continue;
                }

                if (String.IsNullOrWhiteSpace(temp))
                {
                    // A blank line ends the current group; a comment-only line does not.
                    currentUserAgent = "";
                    continue;
                }

                Match allowMatch = Regex.Match(line, @"(?<=^\s*Allow\s*:\s*)/\S*", RegexOptions.IgnoreCase);
                if (allowMatch.Success)
                {
                    if (currentUserAgent.Length > 0)
                    {
                        foreach (string userAgent in currentUserAgent.Split(' '))
                        {
                            allowNameValue.Add(userAgent, allowMatch.Value);
                        }
                    }
                    continue;
                }

            }

            // GetValues returns null when no rule was recorded for that key, hence the null
            // checks; rules for any other agent are parsed but never used.
            string[] disallowAllUserAgents = disallowNameValue.GetValues("*");
            if (disallowAllUserAgents != null)
            {
                foreach (string item in disallowAllUserAgents)
                {
                    allUserAgentDisallowPatternsList.Add(directiveToRegexPattern(item));
                }
            }
            string[] disallowgoogles = disallowNameValue.GetValues("GOOGLEBOT");
            if (disallowgoogles != null)
            {
                foreach (string item in disallowgoogles)
                {
                    googleDisallowPatternsList.Add(directiveToRegexPattern(item));
                }
            }
            string[] disallowgoogleImages = disallowNameValue.GetValues("GOOGLEBOT-IMAGE");
            if (disallowgoogleImages != null)
            {
                foreach (string item in disallowgoogleImages)
                {
                    googleImageDisallowPatternsList.Add(directiveToRegexPattern(item));
                }
            }

            string[] allowAllUserAgents = allowNameValue.GetValues("*");
            if (allowAllUserAgents != null)
            {
                foreach (string item in allowAllUserAgents)
                {
                    allUserAgentAllowPatternsList.Add(directiveToRegexPattern(item));
                }
            }
            string[] allowgoogles = allowNameValue.GetValues("GOOGLEBOT");
            if (allowgoogles != null)
            {
                foreach (string item in allowgoogles)
                {
                    googleAllowPatternsList.Add(directiveToRegexPattern(item));
                }
            }
            string[] allowgoogleImages = allowNameValue.GetValues("GOOGLEBOT-IMAGE");
            if (allowgoogleImages != null)
            {
                foreach (string item in allowgoogleImages)
                {
                    googleImageAllowPatternsList.Add(directiveToRegexPattern(item));
                }
            }
        }

        private string directiveToRegexPattern(string dirctive)
        {
            String pattern_domain = Regex.Escape(_domain);

            String pattern_dirctive = Regex.Escape(dirctive);
            pattern_dirctive = pattern_dirctive.Replace("\\*", ".*");

            pattern_dirctive = pattern_dirctive.Replace("\\$", "$");

            return "^" + pattern_domain + pattern_dirctive;
        }

        /// <summary>
        /// Downloads domain + "/robots.txt" as UTF-8 with the program's User-Agent header; any
        /// WebException, such as a 404 response, yields null.
        /// </summary>
        public static String ReadRobotsTxt(string domain)
        {
            Uri robotsUri = new Uri(domain + "/robots.txt");
            WebClient webc = new WebClient();
            webc.Headers.Add("User-Agent", DownloadUri.UserAgent);
            webc.Encoding = Encoding.UTF8;

            try
            {
                string robotsTxt = webc.DownloadString(robotsUri);
                return robotsTxt;
            }
            catch (WebException)
            {
                return (null);
            }
            finally
            {
                webc.Dispose();
            }
        }

        /// <summary>
        /// Same as ReadRobotsTxt but awaits the download; the client is disposed after the download
        /// completes or fails.
        /// </summary>
        public static async Task<string> ReadRobotsTxtAsync(string domain)
        {
            Uri robotsUri = new Uri(domain + "/robots.txt");
            WebClient webc = new WebClient();
            webc.Headers.Add("User-Agent", DownloadUri.UserAgent);
            webc.Encoding = Encoding.UTF8;

            try
            {
                string robotsTxt = await webc.DownloadStringTaskAsync(robotsUri);
                return robotsTxt;
            }
            catch (WebException)
            {
                return (null);
            }
            finally
            {
                webc.Dispose();
            }
        }

        public bool CheckWebPageUrl(string address)
        {
            // The * and Googlebot groups are checked independently, and both must allow the
            // address.
            return (CheckAllUserAgent(address) && CheckGooglebot(address));
        }

        public bool CheckImageUrl(string address)
        {
            RobotsExclusion re = null;
            if (!Sitemap.IsExternalLink(_domain + "/", address))
            {
                re = this;
            }
            else // 外部ドメインの場合
            {
                string domain = DownloadUri.ToDomain(address);
                if (externalRobotsTxtCollection.ContainsKey(domain)) // すでに所持しているか
                {
                    // Only the text is cached, so the rules are parsed again on each call for that
                    // domain.
                    re = new RobotsExclusion(domain, externalRobotsTxtCollection[domain]);
                }
                else
                {
                    String text = RobotsExclusion.ReadRobotsTxt(domain);
                    externalRobotsTxtCollection.Add(domain, text);
                    re = new RobotsExclusion(domain, text);
                }
            }
            return (re.CheckAllUserAgent(address) && re.CheckGoogleImage(address));
        }

        /// <summary>
        /// Async counterpart of CheckImageUrl in which only the robots.txt download is awaited.
        /// </summary>
        public async Task<bool> CheckImageUrlAsync(string address)
        {
            RobotsExclusion re = null;
            if (!Sitemap.IsExternalLink(_domain + "/", address))
            {
                re = this;
            }
            else // 外部ドメインの場合
            {
                String domain = DownloadUri.ToDomain(address);
                if (externalRobotsTxtCollection.ContainsKey(domain)) // すでに所持しているか
                {
                    re = new RobotsExclusion(domain, externalRobotsTxtCollection[domain]);
                }
                else
                {
                    String text = await RobotsExclusion.ReadRobotsTxtAsync(domain);
                    externalRobotsTxtCollection.Add(domain, text);
                    re = new RobotsExclusion(domain, text);
                }
            }
            return (re.CheckAllUserAgent(address) && re.CheckGoogleImage(address));
        }

        /// <summary>
        /// Any allow match wins over every disallow match, whatever the path length or rule order;
        /// e.g. Allow: /a with Disallow: /a/b leaves /a/b/c allowed.
        /// </summary>
        private bool CheckAllUserAgent(string address)
        {
            foreach (string pattern in allUserAgentAllowPatternsList)
            {
                if (Regex.IsMatch(address, pattern))
                {
                    return (true);
                }
            }

            foreach (string pattern in allUserAgentDisallowPatternsList)
            {
                if (Regex.IsMatch(address, pattern))
                {
                    return (false);
                }
            }

            return (true);
        }

        /// <summary>
        /// Same allow-then-disallow order as CheckAllUserAgent, applied to the Googlebot lists.
        /// </summary>
        private bool CheckGooglebot(string address)
        {
            foreach (string pattern in googleAllowPatternsList)
            {
                if (Regex.IsMatch(address, pattern))
                {
                    return (true);
                }
            }

            foreach (string pattern in googleDisallowPatternsList)
            {
                if (Regex.IsMatch(address, pattern))
                {
                    return (false);
                }
            }

            return (true);
        }

        /// <summary>
        /// Same order again, applied to the Googlebot-Image lists.
        /// </summary>
        private bool CheckGoogleImage(string address)
        {
            foreach (string pattern in googleImageAllowPatternsList)
            {
                if (Regex.IsMatch(address, pattern))
                {
                    return (true);
                }
            }

            foreach (string pattern in googleImageDisallowPatternsList)
            {
                if (Regex.IsMatch(address, pattern))
                {
                    return (false);
                }
            }

            return (true);
        }

    }
}
