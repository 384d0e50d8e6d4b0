<%@ Page Language="C#" CodeFile="Login.aspx.cs" Inherits="Login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Caltavan - Ingreso</title>
</head>
<body>
    <form id="form1" runat="server">
        Usuario <asp:TextBox ID="txt_Usuario" runat="server" /><br />
        Clave <asp:TextBox ID="txt_Clave" runat="server" TextMode="Password" /><br />
        <asp:Button ID="btn_Ingresar" runat="server" Text="Ingresar" OnClick="btn_Ingresar_Click" />
        <asp:Label ID="lbl_Mensaje" runat="server" />
    </form>
</body>
</html>
