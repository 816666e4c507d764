<%@ Page Language="C#" Inherits="Default" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head>
    <title>Auto-complete through Web API</title>
    <style>
        .smallResultText { font-size: smaller; color: gray; }
    </style>
</head>
<body>
    <form id="form" runat="server">
        <telerik:RadStyleSheetManager ID="radStyleSheetManager" runat="server" />
        <telerik:RadScriptManager ID="radScriptManager" runat="server" />
        <telerik:RadScriptBlock ID="radScriptBlock" runat="server">
            <script>
                function requesting(sender, args) {
                    args.get_context().CustomParameter = document.getElementById("<%= customText.ClientID %>").value;
                }
            </script>
        </telerik:RadScriptBlock>
        <telerik:RadAjaxManager ID="radAjaxManager" runat="server" />
        <telerik:RadAutoCompleteBox ID="radAutoComplete" runat="server" OnClientRequesting="requesting">
            <WebServiceSettings Path="api/Data" Method="Search" />
            <ClientDropDownItemTemplate><img src="#= Attributes.LOGO_URL #" /> #= Attributes.RESULT_HTML #</ClientDropDownItemTemplate>
        </telerik:RadAutoCompleteBox>
        <telerik:RadTextBox ID="customText" runat="server" />
    </form>
</body>
</html>
