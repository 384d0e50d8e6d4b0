<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" CodeFile="Carteras_Form.aspx.cs" Inherits="Carteras_Form" %>
<%@ MasterType VirtualPath="~/MasterPage.master" %>
<asp:Content ContentPlaceHolderID="cph_Contenido" runat="server">
    <anthem:Panel ID="pnl_Grid" runat="server">
        <anthem:Button ID="btn_Nuevo" runat="server" Text="Nuevo" OnClick="btn_Nuevo_Click" />
        <anthem:Button ID="btn_Editar" runat="server" Text="Actualizar" OnClick="btn_Editar_Click" />
        <anthem:Button ID="btn_Delete" runat="server" Text="Eliminar seleccionados" OnClick="btn_Delete_Click" />
        <anthem:GridView ID="gvw_Datos" runat="server" AutoGenerateColumns="false" AllowPaging="true"
            OnPageIndexChanging="gvw_Datos_PageIndexChanging" OnSelectedIndexChanged="gvw_Datos_SelectedIndexChanged">
            <Columns>
                <asp:CommandField ShowSelectButton="true" SelectText="Seleccionar" />
                <asp:BoundField DataField="Id" HeaderText="Codigo" />
                <asp:BoundField DataField="Valor" HeaderText="Valor" />
                <asp:BoundField DataField="Descripcion" HeaderText="Descripcion" />
                <asp:TemplateField HeaderText="Eliminar">
                    <ItemTemplate>
                        <asp:CheckBox ID="chk_Eliminar" runat="server" />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </anthem:GridView>
    </anthem:Panel>
    <anthem:Panel ID="pnl_EditGrid" runat="server" Visible="false">
        Codigo <asp:TextBox ID="txt_Codigo" runat="server" /><br />
        Valor <asp:TextBox ID="txtValor" runat="server" /><br />
        Descripcion <asp:TextBox ID="txt_Descripcion" runat="server" /><br />
        <anthem:Button ID="btn_Aceptar" runat="server" Text="Aceptar" OnClick="btn_Aceptar_Click" />
        <anthem:Button ID="btn_cancelar" runat="server" Text="Cancelar" OnClick="btn_cancelar_Click" />
        <anthem:Button ID="btn_Eliminar" runat="server" Text="Eliminar" OnClick="btn_Eliminar_Click" />
    </anthem:Panel>
</asp:Content>
