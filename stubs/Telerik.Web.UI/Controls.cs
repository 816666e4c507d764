// Stand-in for the Telerik.Web.UI control library, which no registry serves: only the types and
// members that this site uses.
using System.Collections.Generic;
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
    public class RadAjaxManager : Control { }
    public class RadAutoCompleteBox : WebControl { }
    public class RadTextBox : TextBox { }
}
