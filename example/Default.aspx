<%@ Page Language="C#" ValidateRequest="false" %>
<%@ Register TagPrefix="ew" Namespace="eWebEditorExt.UI" Assembly="eWebEditorExt" %>
<!DOCTYPE html>
<html>
<body>
<form runat="server">
<ew:eWebEditorExt ID="Body" runat="server" Text="Hello, edit me." />
<input type="submit" value="Save" />
</form>
</body>
</html>
