public partial class Default
{
    protected global::Telerik.Web.UI.RadStyleSheetManager radStyleSheetManager;

    protected global::System.Web.UI.HtmlControls.HtmlForm form;

    protected global::Telerik.Web.UI.RadScriptManager radScriptManager;

    protected global::Telerik.Web.UI.RadScriptBlock radScriptBlock;

    protected global::Telerik.Web.UI.RadAjaxManager radAjaxManager;

    protected global::Telerik.Web.UI.RadAutoCompleteBox radAutoComplete;

    protected global::Telerik.Web.UI.RadTextBox customText;
}
