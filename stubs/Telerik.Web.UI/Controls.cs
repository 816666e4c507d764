// Stand-in for the Telerik.Web.UI control library, which no registry serves: only the types and
// members that this site uses, with the auto-complete box done in a small client script.
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class AutoCompleteBoxData
    {
        public AutoCompleteBoxItemData[] Items { get; set; }
    }

    public class AutoCompleteBoxItemData
    {
        public string Text { get; set; }
        public string Value { get; set; }
        public Dictionary<string, object> Attributes { get; set; }
    }

    public class RadStyleSheetManager : Control { }
    public class RadScriptManager : ScriptManager { }
    public class RadScriptBlock : Control { }
    /// <summary>
    /// Empty in this stub, so it adds no AJAX handling, unlike Telerik's manager, which runs
    /// partial-page updates through its AJAX settings.
    /// </summary>
    public class RadAjaxManager : Control { }
    public class RadTextBox : TextBox { }

    public class WebServiceSettings
    {
        public string Path { get; set; }
        public string Method { get; set; }
    }

    // Posts {"context": "<JSON of Text and CustomParameter>"} to Path/Method as the user types and
    // lists each returned item through the template, its "#= X.Y #" placeholders filled from the item.
    [ParseChildren(true)]
    public class RadAutoCompleteBox : WebControl
    {
        public string OnClientRequesting { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public WebServiceSettings WebServiceSettings { get; } = new WebServiceSettings();

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public string ClientDropDownItemTemplate { get; set; }

        /// <summary>
        /// Clicking a row here only copies its Text into the input; Telerik's box instead keeps
        /// picked items as entries.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<input type=\"text\" id=\"{0}\" autocomplete=\"off\" /><div id=\"{0}_list\"></div>", ClientID);
            writer.Write(@"<script>(function () {{
var input = document.getElementById('{0}'), list = document.getElementById('{0}_list');
input.addEventListener('input', function () {{
  var context = {{ Text: input.value }}, requesting = window[{1}];
  if (requesting) requesting(input, {{ get_context: function () {{ return context; }} }});
  fetch({2}, {{ method: 'POST', headers: {{ 'Content-Type': 'application/json' }}, body: JSON.stringify({{ context: JSON.stringify(context) }}) }})
    .then(function (response) {{ return response.json(); }})
    .then(function (data) {{
      if (input.value !== context.Text) return;
      list.innerHTML = '';
      data.Items.forEach(function (item) {{
        var row = document.createElement('div');
        row.innerHTML = {3}.replace(/#=\s*([\w.]+)\s*#/g, function (all, path) {{
          return path.split('.').reduce(function (value, name) {{ return value[name]; }}, item);
        }});
        row.onclick = function () {{ input.value = item.Text; list.innerHTML = ''; }};
        list.appendChild(row);
      }});
    }});
}});
}})();</script>", ClientID, Encode(OnClientRequesting), Encode(WebServiceSettings.Path + "/" + WebServiceSettings.Method), Encode(ClientDropDownItemTemplate));
        }

        private static string Encode(string value)
        {
            return HttpUtility.JavaScriptStringEncode(value, true);
        }
    }
}
