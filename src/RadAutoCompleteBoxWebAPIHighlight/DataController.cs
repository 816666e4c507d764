/*
 * Answers a POST search from an autocomplete box by reading the typed text and a custom parameter
 * from a JSON context, filtering rows of an in-memory table built on every call, and returning
 * matching items. A row is kept only when it contains every space-separated part of the text. Each
 * kept row gets a RESULT_HTML attribute whose lines go through HighlightKeywords, which
 * HTML-encodes the text and wraps each keyword hit via MatchEval. An exception inside the try
 * returns whatever items were collected before it.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using Telerik.Web.UI;

namespace RadAutoCompleteBoxWebAPIHighlight
{
    public class DataController : ApiController
    {
        [HttpPost]
        public AutoCompleteBoxData Search(dynamic data)
        {
            // The context arrives as a string inside the posted data and is parsed a second time
            // into a dynamic JSON object; this runs before the try, so a failure here is not
            // handled by the catch below.
            dynamic context = JsonConvert.DeserializeObject(data["context"].ToString());
            // Declared outside the try so the catch can still build a response from it.
            List<AutoCompleteBoxItemData> itemsData = new List<AutoCompleteBoxItemData>();
            try
            {
                // A missing Text or CustomParameter makes ToString throw, which lands in the
                // catch.
                string textCompletion = context["Text"].ToString();
                string customParameter = context["CustomParameter"].ToString();
                // Input shorter than two characters returns an empty item list before any data is built.
                bool longEnough = textCompletion.Length >= 2;
                if (longEnough == false)
                {
                    AutoCompleteBoxData emptyResults = new AutoCompleteBoxData();
                    emptyResults.Items = itemsData.ToArray();
                    return emptyResults;
                }
                // Splitting on single spaces means "bond 3" gives ["bond", "3"], while a double
                // space yields an empty part that every row contains.
                string[] completionParts = textCompletion.Split(' ');

                // Rebuilt per request, so the Guid values returned as item values differ between
                // calls.
                var allData = GetDummyData();
                //loop through all dummy data
                foreach (DataRow dr in allData.Tables["DummyData"].AsEnumerable())
                {
                    //create Dictionary for images
                    Dictionary<string, object> attributes = new Dictionary<string, object>();
                    // The leading slash makes the image path root-relative.
                    attributes.Add("LOGO_URL", "/" + dr["Image"]);
                    bool allInValue = true;
                    // A row matches only when every typed part occurs somewhere in its Name, Id,
                    // Drinks and Drives, case-insensitively.
                    string drValue = dr["Name"] + " " + dr["Id"] + " " + dr["Drinks"] + " " + dr["Drives"];
                    //loop through completion strings
                    foreach (string s in completionParts)
                    {
                        //a part that the row does not contain rules the row out
                        if (!drValue.ToLower().Contains(s.ToLower()))
                        {
                            allInValue = false;
                        }
                    }
                    if (allInValue)
                    {
                        string itemTopLine = dr["Name"].ToString() + " " + dr["Id"].ToString();
                        string itemSecLine = dr["Drinks"].ToString() + " " + dr["Drives"].ToString();
                        // Parts are rejoined with commas because HighlightKeywords splits its
                        // keywords on a comma with an optional space; for "bond 3" the top line
                        // becomes James, then Bond and 3 in red bold. The custom parameter is
                        // encoded, not highlighted.
                        attributes.Add("RESULT_HTML", "<b>" + HighlightKeywords(string.Join(",", completionParts), itemTopLine) + "</b><br/><span class='smallResultText'>" + HighlightKeywords(string.Join(",", completionParts), itemSecLine) + "<br/>" + HttpUtility.HtmlEncode(customParameter) + "</span>");
                        //add all values to container
                        itemsData.Add(new AutoCompleteBoxItemData()
                        {
                            Text = dr["Id"].ToString() + " " + dr["Name"].ToString(),
                            Value = dr["Guid"].ToString(),
                            Attributes = attributes
                        });
                    }
                }

                //returning converted data
                AutoCompleteBoxData results = new AutoCompleteBoxData();
                results.Items = itemsData.ToArray();
                return results;
            }
            catch (Exception)
            {
                //returning no results if error occurred
                AutoCompleteBoxData results = new AutoCompleteBoxData();
                results.Items = itemsData.ToArray();
                return results;
            }
        }

        private DataSet GetDummyData()
        {
            DataSet ds = new DataSet();
            DataTable dt = new DataTable("DummyData");
            dt.Columns.Add("Guid");
            dt.Columns.Add("Name");
            dt.Columns.Add("Id");
            dt.Columns.Add("Drinks");
            dt.Columns.Add("Drives");
            dt.Columns.Add("Created");
            dt.Columns.Add("SomeDecimal");
            dt.Columns.Add("Image");

            // Fifteen passes add two rows each, giving 30 rows whose Id runs 0 to 14 for each
            // name.
            for (int i = 0; i < 15; i++)
            {
                dt.Rows.Add(Guid.NewGuid(), "James Bond", i, "Vodka Martini, shaken not stirred", "Aston Martin DB5", DateTime.Now, 1.5, "bond.jpg");
                dt.Rows.Add(Guid.NewGuid(), "Dr. No", i, "Blood", "Laser Rocket", DateTime.Now, 5.5, "no.jpg");
            }

            ds.Tables.Add(dt);
            return ds;
        }

        private static string HighlightKeywords(string keywords, string text)
        {
            try
            {
                var s = new System.Text.RegularExpressions.Regex(", ?");
                // Escaping makes typed regex characters match literally, so "bond,3" becomes the
                // pattern "(bond|3)".
                keywords = "(" + string.Join("|", s.Split(keywords).Select(System.Text.RegularExpressions.Regex.Escape)) + ")";
                s = new System.Text.RegularExpressions.Regex(keywords, System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
                var result = new System.Text.StringBuilder();
                int last = 0;
                foreach (System.Text.RegularExpressions.Match m in s.Matches(text))
                {
                    // Unmatched text between hits is encoded here, and matched text is encoded
                    // inside MatchEval, so only the added tags stay raw.
                    result.Append(HttpUtility.HtmlEncode(text.Substring(last, m.Index - last)));
                    result.Append(MatchEval(m));
                    last = m.Index + m.Length;
                }
                result.Append(HttpUtility.HtmlEncode(text.Substring(last)));
                return result.ToString();
            }
            catch
            {
                // Any failure falls back to the encoded text without highlighting.
                return HttpUtility.HtmlEncode(text);
            }
        }
        private static string MatchEval(System.Text.RegularExpressions.Match match)
        {
            // Group 1 wraps the whole alternation, so it succeeds for every match this pattern
            // produces.
            if (match.Groups[1].Success)
            {
                return "<b style='color:red;'>" + HttpUtility.HtmlEncode(match.ToString()) + "</b>";
            }
            else
                return "";
        }
    }
}
