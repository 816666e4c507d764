<%@ Application Inherits="RadAutoCompleteBoxWebAPIHighlight.Global" %>
